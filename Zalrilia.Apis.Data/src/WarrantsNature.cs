/*
 * Declares no members, so a default WarrantsNature is the unnamed value 0.
 */
namespace Zalrilia.Apis.Data
{
    public enum WarrantsNature { }
}
