using System;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommBiz
{
    /// <summary>
    /// A server reply: the type of the link it came on, its function code (a CacheType, QuoteHistoryRequestType or
    /// AppFunction value) and the object it was turned into.
    /// </summary>
    public class ResponseEventArgs : EventArgs
    {
        public ResponseEventArgs(ServerType serverType, int funCode, object data)
        {
            ServerType = serverType;
            FunCode = funCode;
            Data = data;
        }

        public ServerType ServerType { get; private set; }
        public int FunCode { get; private set; }
        public object Data { get; private set; }
    }
}
