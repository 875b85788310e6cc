/*
 * The only member is Main, value 0, which is also the default.
 */
namespace Zalrilia.Apis.Data
{
    public enum RadaGoodsConfig { Main }
}
