/*
 * Keeps one TCP connection to a market-data or center server chosen from an ordered host list, and
 * turns incoming datagrams into typed callbacks. CreateConnect tries hosts in turn, rotating a
 * failed first host to the end, and registers the link in a static collection. Connect makes each
 * attempt on a background thread while the caller polls for up to about six seconds. A shared
 * static timer runs CheckAndRepairLink, which finds links whose TcpPoint is missing or not
 * connected and, for non-center hosts, reconnects them on a background thread through ReConnect.
 * ReConnect then resends the login and last-sent datagrams.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalrilia.Communication;
using Data = Zalrilia.Apis.Data;
using Zalrilia.Apis.Data;
using System.Threading;
using Zalrilia.Messages;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Proxy;
using Zalrilia.Diagnostics;
using System.Timers;

namespace Zalrilia.Apis.Communication
{
    public class TcpLink
    {
        /// <summary>
        /// The property is static, so one handler receives connection results from every TcpLink.
        /// It is called with true after a successful Open, and with false on a failed attempt, a
        /// timeout or a Faulted state.
        /// </summary>
        public delegate void ConnectingInfoEventHandler(Data.ServerInfo info, bool flag);
        /// <summary>获得更新状态</summary>
        public static ConnectingInfoEventHandler ConnectingInfo { get; set; }
        /// <summary>行情链路状态</summary>
        /// <param name="lFunCode">功能码</param>
        /// <param name="pRs">响应数据</param>
        public delegate void LinkStateMsgEventHandler(int lFunCode, Datagram pRs);
        /// <summary>
        /// CheckAndRepairLink also calls this with code -1 and a null datagram when a line is found
        /// down or a reconnect fails, and with 100 after a successful reconnect.
        /// </summary>
        public LinkStateMsgEventHandler LinkStateMsg { get; set; }
        /// <summary>更新历史行情</summary>
        /// <param name="aryData">行情数据</param>
        /// <param name="lSize">行情数据长度</param>
        public delegate void HistoryQuote2EventHandler( object aryData, int lSize);
        /// <summary>
        /// Receives the byte array decoded from a HistoryQuote2 datagram together with its length.
        /// </summary>
        public HistoryQuote2EventHandler HistoryQuote2 { get; set; }
        /// <summary>更新行情</summary>
        /// <param name="pRs">即时行情数据报文</param>
        public delegate void Quote2EventHandler(Datagram pRs);
        public Quote2EventHandler Quote2 { get; set; }
        //响应数据回调
        public delegate void ResponseEventHandler(int lFunCode, Datagram pRs);
        /// <summary>
        /// Raised for Login and HisQuote datagrams, with the datagram's Tag2 as the code.
        /// </summary>
        public ResponseEventHandler Response { get; set; }
        //获取行情机状态
        public delegate void HQControlMsgEventHandler(Byte[] pRs);
        public HQControlMsgEventHandler HQControlMsg { get; set; }
        //用于行情机计算行情机运行速度
        public delegate void HQControlReckonMsgEventHandler(Byte[] pRs);
        public HQControlReckonMsgEventHandler HQControlReckonMsg { get; set; }

        /// <summary>
        /// 中心记录多个主机信息
        /// </summary>
        public List<ServerInfo> HostList
        {
            // A null assigned through the setter is replaced by a new empty list on the next read,
            // so this getter never returns null.
            get
            {
                if (m_HostList == null)
                    m_HostList = new List<ServerInfo>();

                return m_HostList;

            }
            set { m_HostList = value; }
        }
        /// <summary>
        /// 获本主机信息
        /// </summary>
        public ServerInfo Host
        {
            // The first entry is the current host. CreateConnect rotates failed hosts to the end,
            // so after a successful connect this is the server that answered.
            get
            {
                if (HostList == null || HostList.Count <= 0)
                    return null;


                return HostList[0];

            }

        }

        /// <summary>
        /// 记录主机连接类型（0中心主机、1或  行情主机）
        /// </summary>
        public ServerType ServerType
        {
            get
            {
                // Falls back to the enum value 0 when there is no host.
                return Host == null ? 0 : Host.ServerType;

            }
        }

        /// <summary>
        /// 网络是否正常链接
        /// </summary>
        public bool IsEnable
        {
            // Set false at the start of Connect and by CheckAndRepairLink on a dead line, and set
            // true after Open succeeds. Send transmits only while it is true.
            get;
            set;
        }
        public int MaxReConnectCount = 3;
        /// <summary>
        /// The repair thread resets this to 1 after a successful reconnect and increments it after
        /// each failed one.
        /// </summary>
        public int CurrentConnectCount = 1;
        /// <summary>
        /// Dispose sets this and ReConnect clears it. CreateConnect, CreateConnectDisRepair and the
        /// connect thread stop early while it is true.
        /// </summary>
        private bool IsExit;
        /// <summary>
        /// Stops CheckAndRepairLink from starting a second reconnect thread for this link while one
        /// is still running.
        /// </summary>
        private bool IsConnecting;
        /// <summary>
        /// Holds the links registered by CreateConnect and removed by Dispose. Only these links are
        /// inspected by the repair timer, and every access goes through checkAndRepairLinkLock.
        /// </summary>
        static List<TcpLink> TcpLinkCollect = new List<TcpLink>();
        public static int CheckTime = 6000;       
        /// <summary>
        /// The interval is read from CheckTime once, when the type is initialised, so later changes
        /// to CheckTime do not alter the timer.
        /// </summary>
        static System.Timers.Timer CheckLinkTimer = new System.Timers.Timer(CheckTime);
        /// <summary>
        /// 网络通讯底层
        /// </summary>
        public TcpPoint TcpPoint
        {
            // Each connect attempt replaces this. It can be null after a timed-out Connect.
            get;
            set;
        }
        /// <summary>
        /// 是否开启测试延迟时间
        /// 开启后，每隔6秒发送报文进行延迟计算
        /// 返回报文包括：发送报文时刻的时间、接收到响应时刻的时间
        /// </summary>
        public bool EnableTestSpeed { get; set; }

        /// <summary>
        /// 行情方式
        /// 0：最新行情方式，1：历史K线方式，行情报文带本地时间
        /// </summary>
        public int QuoteMode { get; set; }
        /// <summary>
        /// 是否作为日志输出
        /// </summary>
        public Boolean Debug { get; set; }

        private int m_ReConnectCount = 1;
        /// <summary>
        /// Sets how many attempts the connect thread makes for one host. A value below 1 is stored
        /// as is. With 0, the thread makes no attempt and isFinish stays false, so Connect waits
        /// the full six seconds before reporting failure.
        /// </summary>
        public int ReConnectCount
        {
            get { return m_ReConnectCount; }
            set
            {
                if(value<1)
                {
                    m_ReConnectCount =value;
                    return;
                }
                m_ReConnectCount = value;
            }
        }

        /// <summary>
        /// 是否需要验证登录
        /// </summary>
        public bool IsLoginValid { get; set; }
        /// <summary>
        /// 登录验证时发送的报文
        /// </summary>
        public Datagram LoginValidDatagram { get; set; }

        /// <summary>
        /// Prefers the configured host's address. Without a host it reads the socket's remote
        /// endpoint, and any exception there yields an empty string.
        /// </summary>
        public string RemoteIP
        {
            get
            {
                string IP = string.Empty;
                try
                {
                    if (Host != null)
                        IP = Host.Address;
                    else
                        IP = TcpPoint.RemoteEndPoint.Address.ToString();
                }
                catch { }
                return IP;
            }

        }
        /// <summary>
        /// Follows the same order as RemoteIP. It returns 0 when there is neither a host nor a
        /// TcpPoint, or when reading the endpoint throws. The endpoint port is cast to short, so
        /// ports above 32767 come back negative.
        /// </summary>
        public short RemotePort
        {
            get
            {
                short port = 0;
                if (Host != null)
                    port = Host.Port;
                else
                {
                    try
                    {
                        return TcpPoint == null ? port : (short)TcpPoint.RemoteEndPoint.Port;

                    }
                    catch { }
                }
                return port;
            }

        }

       
        /// <summary>
        /// 記錄當前服務器地址信息
        /// </summary>
        public Data.ServerInfo RemoteServerInfo { get; set; }
        /// <summary>
        /// Holds the most recent datagram passed to Send, never the login datagram. ReConnect
        /// resends it for non-center hosts so the server receives it again on the new connection.
        /// </summary>
        public Datagram LastDatagram { get; set; }

        private static object checkAndRepairLinkLock = new object();
        private int m_HeartbeatInterval=3;
        private List<Data.ServerInfo> m_HostList = new List<Data.ServerInfo>();

        /// <summary>
        /// Values below 1 are clamped to 1, so setting 0 or -5 stores 1. Connect sets
        /// TcpPoint.HeartbeatInterval to a fixed 6 on its own, independent of this value.
        /// </summary>
        public int HeartbeatInterval
        {
            get { return m_HeartbeatInterval; }
            set
            {
                if (value < 1)
                {
                    m_HeartbeatInterval = 1;
                    return;
                }
                m_HeartbeatInterval = value;
            }
        }
        public bool HeartbeatEnabled
        {
            get;
            set;
        }


        /// <summary>
        /// Wires the shared timer to the repair handler. The timer stays stopped until
        /// StartLinkRepair is called.
        /// </summary>
        static TcpLink()
        {

            CheckLinkTimer.Elapsed += ElapsedEventHandler;
        }


        /// <summary>
        /// 重新连接
        /// </summary>
        /// <returns></returns>
        public bool ReConnect()
        {
            if (HostList == null || HostList.Count < 0)
            {
                return false;

            }
            // Dispose detaches the handlers from the old TcpPoint, disposes it, removes the link
            // from TcpLinkCollect and sets IsExit.
            Dispose();
          
                // Must come after Dispose: while IsExit is still true, CreateConnect and the
                // connect thread give up at once.
                IsExit = false;//初始化重连信号
                if (CreateConnect())
                {
                    // The login datagram goes out first, ahead of the resent LastDatagram. Send
                    // ignores either one if it is null.
                    if (IsLoginValid)
                        Send(LoginValidDatagram);
                    // Center links return here without resending LastDatagram; other links send it
                    // again.
                    if (Host != null && Host.ServerType == ServerType.Center)
                    {
                        return true;
                    }
                    else
                    {
                        Send(LastDatagram);
                    }

                    return true;
                }
                else
                {
                    return false;
                }
           

        }

        

        /// <summary>
        /// Insertion order matters, because CreateConnect tries the first host added first.
        /// </summary>
        internal void AddHost(ServerInfo info)
        {
            HostList.Add(info);
        }
        internal void AddHost(ServerType type, string ip, short port)
        {
            // The level defaults to ServerLevel.Normal.
            HostList.Add(new ServerInfo(type, ip, port, ServerLevel.Normal));
        }
        internal void AddHost(ServerType type, string ip, short port, ServerLevel level)
        {
            HostList.Add(new ServerInfo(type, ip, port, level));
        }

        /// <summary>
        /// 行情机链路
        /// </summary>
        public TcpLink()
        {
        }

        /// <summary>
        /// 建立连接
        /// </summary>
        public bool CreateConnect()
           {
               // The link is registered before any host is tried, so even if every host fails, the
               // repair timer will pick it up and retry later.
               lock (checkAndRepairLinkLock)
               {
                   if (!TcpLinkCollect.Contains(this))
                       TcpLinkCollect.Add(this);
               }
               //将要链接的主机逐一进行链接
               for (int hs = 0, ihslen = HostList.Count; hs < ihslen; hs++)
               {
                   // The loop always tries HostList[0] and relies on MoveLast to rotate. With
                   // hosts [A, B, C], a failure on A gives [B, C, A] and B is tried next; if B
                   // succeeds it stays first and becomes Host. The count is read once, so each
                   // host is tried at most once per call.
                   if (IsExit)
                        return false;
                   //链接成功
                   if (Connect(HostList[0]))
                   {
                       IsEnable = true;
                       AddinConsole.FileLog.Write(string.Format("Time:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "2网络连接{0}：{1}", HostList[0].Address, HostList[0].Port));
                       return true;
                   }
                   //失败移动位置
                   MoveLast(0);

               }
               // When all hosts fail, a full rotation brings the list back to its starting order:
               // [A, B, C] goes to [B, C, A], then [C, A, B], then [A, B, C].
               return false;
           }

        /// <summary>
        /// 网络修复
        /// </summary>
        public bool CreateConnectDisRepair()
        {
            //将要链接的主机逐一进行链接
            for (int hs = 0, ihslen = HostList.Count; hs < ihslen; hs++)
            {
                // Uses the same rotation as CreateConnect, but does not add the link to
                // TcpLinkCollect and logs nothing. The repair timer watches the link only if
                // CreateConnect registered it earlier.
                if (IsExit)
                    return false;
                //链接成功
                if (Connect(HostList[0]))
                {
                    IsEnable = true;
                    return true;
                }
                //失败移动位置
                MoveLast(0);

            }
            return false;
        }

        /// <summary>
        /// 下标地址移动到最后
        /// </summary>
        /// <param name="index"></param>
        public void MoveLast(int index)
        {
            // With one host, or an index on the last slot or beyond, there is nothing to rotate
            // and the list is left unchanged.
            if (HostList.Count <= index + 1)
                return;
            Data.ServerInfo old = HostList[index];
            HostList.Remove(old);
            HostList.Add(old);

        }


        /// <summary>
        /// 响应事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TcpPoint_StateChanged(object sender, CommunicationStateEventArgs e)
        {
            // Only the Faulted state is reported, and it is passed with flag false.
            if (e.State == CommunicationState.Faulted)
            {
                // Reports Host, the first list entry, rather than the endpoint that raised the
                // event.
                if (ConnectingInfo != null)
                    ConnectingInfo(Host, false);
            }

        }

        //行情服务器的行情响应
        private void TcpPoint_DatagramReceived(object sender, DatagramEventArgs e)
        {
            // Any exception from decoding or from a handler is swallowed here, so it never
            // propagates back into TcpPoint's event call.
            try
            {
                Datagram dtg = e.Datagram;
                // Tag selects the handler. Tag2 carries the code passed to LinkStateMsg and
                // Response.
                PrimaryFunction tag = (PrimaryFunction)dtg.Tag;
                int sessionId = dtg.Tag2;
                // pRs starts as the raw payload and is replaced only in the HistoryQuote2 case.
                Byte[] pRs = dtg.GetData();
                switch (tag)
                {

                    // Heartbeat, GetLinkStateResote and LogOutResote datagrams are consumed
                    // without any callback.
                    case PrimaryFunction.HeartBeat:
                        break;
                    case PrimaryFunction.LinkState:
                        if (LinkStateMsg != null)
                        {
                            LinkStateMsg(sessionId, dtg);
                        }
                        break;
                    case PrimaryFunction.GetLinkStateResote:
                        break;
                    case PrimaryFunction.Login:
                        //更新行情响应
                        if (Response != null)
                        {
                            Response(dtg.Tag2, dtg);
                        }
                        break;
                    case PrimaryFunction.LogOutResote:

                        break;
                    case PrimaryFunction.HisQuote://获得历史行情K线
                        //更新行情响应
                        if (Response != null)
                        {
                            Response(dtg.Tag2, dtg);
                        }
                        break;
                    case PrimaryFunction.QuoteMessage:
                        if (Quote2 != null)
                        {
                            Quote2(dtg);
                        }
                        break;
                    case PrimaryFunction.HistoryQuote2:
                        //接收历史行情
                        if (HistoryQuote2 != null)
                            pRs = MessageDataResolver.ByteArrayFromDatagram(dtg);
                        // When the handler is set, pRs holds the bytes decoded by
                        // MessageDataResolver. A null decode result ends the case without a
                        // callback.
                        if (pRs == null)
                            break;
                        HistoryQuote2(pRs, pRs.Length);                       
                        break;
                    case PrimaryFunction.HQControlMsg:
                        if (HQControlMsg != null)
                        {
                            // Both controller cases hand over the bytes produced by
                            // TcpPoint.Resolver, not the raw GetData payload.
                            HQControlMsg(TcpPoint.Resolver.ToByteArray(dtg));
                            
                        }
                        break;
                    case PrimaryFunction.HQControlReckonMsg:
                        if (HQControlReckonMsg != null)
                        {
                            HQControlReckonMsg(TcpPoint.Resolver.ToByteArray(dtg));
                            
                        }
                        break;
                    case PrimaryFunction.ProxyVerification:
                        //代理服务器登录验证成功
                        if (LinkStateMsg != null)
                        {
                            // Passes the ProxyVerification function code itself as the code, not
                            // Tag2.
                            LinkStateMsg((int)tag, dtg);
                        }
                        break;
                        
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 创建连接
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private bool Connect(ServerInfo info)
        {
            // Cleared first so Send refuses to transmit while a connection is being built.
            IsEnable = false;

            if (info == null)
            {
                return false;
            }

           
            // These three flags are shared with the worker thread. isFinish ends the caller's
            // wait, isSuccess is the result, and ExitThread tells a late worker that the caller
            // has already given up.
            bool isSuccess = false;
            bool isFinish = false;
            bool ExitThread = false;
            Thread t = new Thread(() =>
                {
                    // Tries up to ReConnectCount times and stops at the first success.
                    for (int i = 0; i < ReConnectCount; i++)
                    {
                        try
                        {
                            // Checked on each attempt, so a Dispose during retries stops further
                            // attempts.
                            if (IsExit)
                            {
                                isFinish = true;
                                break;
                            }
                            AddinConsole.FileLog.Write("尝试连接:"+(int)info.ServerType+" "+info.Address + ":" +info.Port);
                            // A configured proxy is used as SOCKS5 when its protocol is Sock5, and
                            // as SOCKS4 otherwise.
                            if (ApplicationParamater.ServerList.Proxy != null)
                            {
                                //新建代理
                                Zalrilia.Proxy.Proxy proxy1 = new Zalrilia.Proxy.Proxy();
                                //设置SOCKS代理服务器
                                proxy1.ProxyType = ApplicationParamater.ServerList.Proxy.Protocol == ProxyProtocol.Sock5 ? ProxyType.Socks5 : ProxyType.Socks4;
                                proxy1.ProxyAddress = ApplicationParamater.ServerList.Proxy.Address;
                                proxy1.ProxyPort    =(ushort)ApplicationParamater.ServerList.Proxy.Port;
                                proxy1.UserName = ApplicationParamater.ServerList.Proxy.UserName;
                                proxy1.Password = ApplicationParamater.ServerList.Proxy.Password;
                                
               
                                //连接服务器
                                TcpPoint = new TcpPoint(info.Address, info.Port, proxy1);
                                                          
                            }
                            else
                                TcpPoint = new TcpPoint(info.Address, info.Port, null);

                        
                           
                            TcpPoint.HeartbeatInterval = 6;
                            TcpPoint.HeartbeatEnabled = true;
                            // Handlers are attached only after Open returns, so an Open that
                            // throws leaves no subscriptions on the new point.
                            TcpPoint.Open();
                            TcpPoint.DatagramReceived += TcpPoint_DatagramReceived;
                            TcpPoint.StateChanged += TcpPoint_StateChanged;

                            isSuccess = true;
                            IsEnable = true;
                            // If the caller has already timed out, the success callback and log
                            // are skipped.
                            if (ExitThread)
                                break;
                            if (ConnectingInfo != null)
                                ConnectingInfo(info, true);
                            AddinConsole.FileLog.Write(((int)info.ServerType) + " " + info.Address + ":" + info.Port + ",连接成功");
                        }
                        catch (Exception )
                        {
                            // Failure is reported only while the caller is still waiting, because
                            // the timeout path below raises its own failure report.
                            if (ExitThread == false)
                            {
                                if (ConnectingInfo != null)
                                    ConnectingInfo(info, false);
                                AddinConsole.FileLog.Write(((int)info.ServerType) + " " + info.Address + ":" + info.Port + ",连接失败");
                            }
                            
                        }
                        // Set after the first attempt whatever its outcome. The caller then stops
                        // waiting and returns that attempt's isSuccess, while any remaining
                        // attempts carry on in this thread.
                        isFinish = true;
                        if (isSuccess)
                            break;
                    }
                });
            // A background thread, so a stuck attempt does not keep the process alive.
            t.IsBackground = true;
            t.Start();

            // Polls once a second for up to six seconds, ending early when the worker finishes or
            // the link is disposed.
            for (int i = 0; i < 6; i++)
            {
                Thread.Sleep(1000);
                if (isFinish || IsExit == true)
                    break;
            }
            // Reached on timeout, or when IsExit ended the wait before the worker finished. The
            // worker is aborted, failure is reported, and any half-built TcpPoint is disposed and
            // nulled, so CheckAndRepairLink will see the line as down.
            if (isFinish == false)
            {
                ExitThread = true;
                t.Abort();
                if (ConnectingInfo != null)
                    ConnectingInfo(info, false);
                if (TcpPoint != null)
                {
                    TcpPoint.Dispose();
                    TcpPoint = null;
                }
                AddinConsole.FileLog.Write(((int)info.ServerType) + " " + info.Address + ":" + info.Port + ",4s无响应，连接失败");
            }

            return isSuccess;
        }



        /// <summary>
        /// 启动检查线路
        /// </summary>
        public static void StartLinkRepair()
        {
            // Affects every registered link at once, because the timer is static.
            CheckLinkTimer.Start();
        }

        /// <summary>
        /// 停止检查并修复线路
        /// </summary>
        public static void StopLinkRepair()
        {
            CheckLinkTimer.Stop();
        }

        /// <summary>
        /// 清除HOST
        /// </summary>
        internal void ClearHost()
        {
            HostList.Clear();
        }

        public void Dispose()
        {
            try
            { 
                // This logs first, and only when a TcpPoint exists.
                if (TcpPoint != null)
                    AddinConsole.FileLog.Write(string.Format("Time:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "1网络断开{0}：{1}", TcpPoint.RemoteEndPoint.Address, TcpPoint.RemoteEndPoint.Port));

                // Set before teardown so a CreateConnect loop or connect thread still running for
                // this link stops at its next check.
                IsExit = true;
                //从容器中将数据删除
                lock (checkAndRepairLinkLock)
                {
                    if (TcpLinkCollect.Contains(this))
                        TcpLinkCollect.Remove(this);
                }
                // Handlers are detached before disposal, so this link's handlers are no longer
                // called by the old point. The TcpPoint reference itself is kept until a reconnect
                // replaces it.
                if (TcpPoint != null)
                {
                    TcpPoint.DatagramReceived -= TcpPoint_DatagramReceived;
                    TcpPoint.StateChanged -= TcpPoint_StateChanged;
                    TcpPoint.Dispose();
                }
            }
            catch { }
        }
        /// <summary>
        /// 发送数据包
        /// </summary>
        /// <param name="datagram"></param>
        public void Send(Datagram datagram)
        {
            // A null datagram is ignored, so ReConnect can pass an unset LastDatagram or login
            // datagram.
            if (datagram == null)
                return;
            //记录最后一次发送的报文，用于断线后重连
            if (LastDatagram == null || !LastDatagram.Equals(datagram))
            {
                // The login datagram never becomes LastDatagram, so ReConnect, which sends it
                // separately, does not send it twice.
                if (datagram != LoginValidDatagram)
                    LastDatagram = datagram;
            }

            //设置传输数据包会话标识
            if (TcpPoint != null)
                datagram.SessionId = (UInt32)TcpPoint.SocketId;
            try
            {
                //发送
                if (TcpPoint != null && IsEnable && TcpPoint.State != CommunicationState.Faulted && TcpPoint.State != CommunicationState.Offline)
                {
                    // With IsLoginValid set, nothing is sent until LoginValidDatagram has been
                    // assigned; without it, every datagram goes out. Datagrams dropped by these
                    // checks are not queued, though they may still have been recorded as
                    // LastDatagram above.
                    if (IsLoginValid && LoginValidDatagram != null)
                        TcpPoint.Send(datagram);
                    else if (IsLoginValid == false)
                        TcpPoint.Send(datagram);
                }
            }
            catch (Exception ex)
            {
                AddinConsole.FileLog.Write("报文发送失败：" + ex.Message);
            }

        }

        internal bool ProxyLogin(int port, string checkStr)
        {
            // Returns true for any arguments; no exchange with a proxy happens here.
            return true;
        }



        /// <summary>
        /// 检查重连
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void ElapsedEventHandler(object sender, ElapsedEventArgs e)
        {

            // System.Timers.Timer raises this on a thread-pool thread, not the UI thread.
            CheckAndRepairLink();


        }
        public static void CheckAndRepairLink()
        {
            // The timer is stopped during the scan and restarted at the end, after the catch.
            // Scans therefore never overlap, even if one runs longer than CheckTime.
            CheckLinkTimer.Stop();
            try
            {
                List<TcpLink> links;
                // Works on a snapshot, so Dispose or CreateConnect can change TcpLinkCollect under
                // the lock while the scan runs.
                lock (checkAndRepairLinkLock)
                    links = new List<TcpLink>(TcpLinkCollect);
                for (int i = 0; i < links.Count; i++)
                {

                    TcpLink link = links[i] as TcpLink;
                    if (link == null)
                        continue;

                    // Connecting counts as healthy, so a link in the middle of connecting is left
                    // alone. A null TcpPoint, as left by a timed-out Connect, counts as down.
                    if (link.TcpPoint == null || (link.TcpPoint.State != CommunicationState.Connected && link.TcpPoint.State != CommunicationState.Connecting))
                    {
                        //线路断开
                        link.IsEnable = false;
                        // Center links are only reported as down and are never reconnected by the
                        // timer.
                        if (link.Host.ServerType == ServerType.Center)
                        {
                            if (link.LinkStateMsg != null)
                                link.LinkStateMsg(-1, null);
                            continue;
                        }
                        if (link.LinkStateMsg != null)
                            link.LinkStateMsg(-1, null);
                        if (!link.IsConnecting)
                        {
                            // The reconnect runs on its own thread because ReConnect can block
                            // about six seconds per host in Connect's wait loop, so three
                            // unreachable hosts take roughly 18 seconds.
                            Thread t = new Thread(delegate()
                            {
                                link.IsConnecting = true;
                                if (link.ReConnect())
                                {
                                    // Code 100 signals a restored line; -1 below signals that this
                                    // round failed.
                                    link.CurrentConnectCount = 1;
                                    if (link.LinkStateMsg != null)
                                        link.LinkStateMsg(100, null);
                                }
                                else
                                {
                                    link.CurrentConnectCount++;
                                    if (link.LinkStateMsg != null)
                                        link.LinkStateMsg(-1, null);
                                }
                                link.IsConnecting = false;


                            });
                            t.IsBackground = true;
                            t.Start();
                        }





                    }

                }
            }

            catch (Exception) { }
            CheckLinkTimer.Start();

        }
        /// <summary>
        /// Returns the milliseconds spent constructing a TcpPoint for the address, directly or
        /// through the given SOCKS proxy, or -1 if construction or disposal throws. The point is
        /// disposed at once and never used for traffic.
        /// </summary>
        public static int TestSpeed(string ip, int port, ProxyServerInfo proxyInfo = null)
        {
            int speed = 0;
            try
            {
                DateTime now = DateTime.Now;

                TcpPoint tcpPoint = null;

                if (proxyInfo == null)
                {
                    tcpPoint = new TcpPoint(ip, port, null);
                }
                else
                {
                    //新建代理
                    Zalrilia.Proxy.Proxy proxy1 = new Zalrilia.Proxy.Proxy();
                    //设置SOCKS代理服务器
                    proxy1.ProxyType = proxyInfo.Protocol == ProxyProtocol.Sock5 ? ProxyType.Socks5 : ProxyType.Socks4;
                    proxy1.ProxyAddress = proxyInfo.Address;
                    proxy1.ProxyPort = (ushort)proxyInfo.Port;
                    proxy1.UserName = proxyInfo.UserName;
                    proxy1.Password = proxyInfo.Password;

                    //连接服务器
                    tcpPoint = new TcpPoint(ip, port, proxy1);
                }

                speed = (int)(DateTime.Now - now).TotalMilliseconds;

                tcpPoint.Dispose();
            }
            catch (Exception)
            {
                speed = -1;
            }


            return speed;

        }
    }
}
