/*
 * Two modes: Auto is 0 and also the default, and Manual is 1.
 */
namespace Zalrilia.Apis.Data
{
    public enum UpdateMode { Auto, Manual }
}
