/*
 * Four warrant types, numbered 0 to 3 in declaration order.
 */
namespace Zalrilia.Apis.Data
{
    public enum WarrantsType { Equity, Derivative, Covered, Cbbc }
}
