/*
 * Four directions, numbered 0 to 3 in declaration order.
 */
namespace Zalrilia.Apis.Data
{
    public enum WarrantsDirection { Call, Put, Bull, Bear }
}
