namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 全局资源。MainForm.Startup.cs 以别名 Resources 引入它，但不取其任何成员。
    /// </summary>
    public static class GlobalResource
    {
    }
}
