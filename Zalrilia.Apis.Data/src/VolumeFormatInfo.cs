namespace Zalrilia.Apis.Data
{
    /// <summary>成交量格式: the shared instance behind FormatHelper.VolumeFormatInfo.</summary>
    public class VolumeFormatInfo
    {
    }
}
