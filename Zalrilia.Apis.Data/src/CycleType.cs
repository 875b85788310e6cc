/*
 * Values run from 0 in declaration order. Names that look alike are distinct values: OneMinute is
 * 7 and Min1 is 8.
 */
namespace Zalrilia.Apis.Data
{
    /// <summary>图表周期</summary>
    public enum CycleType
    {
        None, Unknow, Tick, Time, Line, LineDay, FiveDay, OneMinute, Min1, Min3, Min5, FiveMinute, Min10, Min15, Min30, HalfHour,
        Min60, OneHour, Min90, Min120, Min180, Min240, MINUTE, Minute, KLine, Day, DayLine, Week, Month, Quarter, HalfYear, Year
    }
}
