/*
 * Exposes two shared sector lists, each created once and never replaced, so all callers fill and
 * read the same instances; no locking is added here.
 */
namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 行业板块与官方板块，由 CacheManager 从缓存表 Sector、OfficialSector 填入
    /// </summary>
    public static class SectorManager
    {
        static readonly SectorCollection m_Sectors = new SectorCollection();
        static readonly SectorCollection m_OfficialSectors = new SectorCollection();

        public static SectorCollection Sectors
        {
            get { return m_Sectors; }
        }

        public static SectorCollection OfficialSectors
        {
            get { return m_OfficialSectors; }
        }
    }
}
