namespace Zalrilia.Apis.Data
{
    /// <summary>Column names of the goods cache, used by name (ToString()).</summary>
    public enum CacheColumnType { RelateCode, SectorCode }
}
