/*
 * The only member is MovingAverage, value 0, which is also the default.
 */
namespace Zalrilia.Apis.Data
{
    public enum AveragePriceCalculateMode { MovingAverage }
}
