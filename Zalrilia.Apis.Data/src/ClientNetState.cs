namespace Zalrilia.Apis.Data
{
    /// <summary>客户端链路状态.</summary>
    public enum ClientNetState { 已连接, 已断开, 连接失败 }
}
