namespace Zalrilia.Apis.Data
{
    /// <summary>登录结果</summary>
    public enum LogOnState { Succeed, Refused }
}
