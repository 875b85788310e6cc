/*
 * The only member is None, value 0, which is also the default.
 */
namespace Zalrilia.Apis.Data
{
    public enum LayoutItemType { None }
}
