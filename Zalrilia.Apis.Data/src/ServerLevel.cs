/*
 * The only member is Normal, value 0, which is also the default.
 */
namespace Zalrilia.Apis.Data
{
    public enum ServerLevel { Normal }
}
