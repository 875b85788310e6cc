/*
 * Runs a named-pipe server on a background thread that receives framed commands from another
 * process. StartInternal creates a read pipe and a write pipe, waits for a client on the read pipe
 * and passes it to ReadMessage. ReadMessage loops over length-prefixed messages, answers Bounds
 * commands through SendCommand on the write pipe, and resolves Quote commands to a cached goods
 * entry before raising Received. The started flag guards Start and keeps the accept loop running.
 */
using Zalrilia.Net;
using Zalrilia.Diagnostics;
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using System.Data;
using System.Drawing;

namespace Zalrilia.Apis.Management
{
    public static class TradePipeManager
    {
        /// <summary>
        /// A public delegate field rather than an event, invoked with a null sender on the pipe
        /// thread, so handlers that touch controls must marshal to the UI thread.
        /// </summary>
        public static EventHandler<PipeCommandEventArgs> Received;

        private static Thread thread;

        /// <summary>
        /// Set before the thread runs, so a second Start returns at once; only the thread's
        /// exception handler sets it back to false.
        /// </summary>
        private static bool started;

        /// <summary>
        /// Pipe named ApisR, which this side reads commands from.
        /// </summary>
        private static Zalrilia.Net.PipeHandle handle;

        /// <summary>
        /// Pipe named ApisW, which SendCommand writes replies to.
        /// </summary>
        private static Zalrilia.Net.PipeHandle handleW;

        private const uint tradeNamedPipeReadBufferSize = 1024;

        private const uint tradeNamedPipeWriteBufferSize = 1024;

      
        public static void Start()
        {
            if (started)
                return;
            // A pipe failure (no kernel32 pipes, e.g. under Mono) is only logged; Start may then be tried again.
            thread = new Thread(() => { try { StartInternal(); } catch (Exception ex) { AddinConsole.FileLog.Write(ex); started = false; } });
            // Set after the thread is created but before it starts, so the handler's reset to
            // false cannot be overwritten by this line.
            started = true;
            // A background thread does not keep the process alive on exit.
            thread.IsBackground = true;
            thread.Start();
        }

        private static void StartInternal()
        {
            handle = NamedPipeWrapper.Create("ApisR", tradeNamedPipeReadBufferSize, tradeNamedPipeWriteBufferSize);
            handleW = NamedPipeWrapper.Create("ApisW", tradeNamedPipeReadBufferSize, tradeNamedPipeWriteBufferSize);
            while (started)
            {
                // An invalid handle is only logged, with a one-second pause; the connect below
                // then fails and the pipes are recreated.
                if (handle.Handle == NamedPipeNative.InvalidHandle)
                {
                    // 创建命名管道失败
                    Zalrilia.Diagnostics.AddinConsole.FileLog.Write("创建管道失败:LastError:" + NamedPipeNative.GetLastError());
                    Thread.Sleep(1000);
                }

                // ERROR_PIPE_CONNECTED means a client connected before ConnectNamedPipe was
                // called, which counts as connected.
                bool ret = NamedPipeNative.ConnectNamedPipe(handle.Handle, null) || NamedPipeNative.GetLastError() == NamedPipeNative.ERROR_PIPE_CONNECTED;
                if (ret)
                {
                    ReadMessage(handle);
                }
                else
                {
                    // After a failed connect, both pipes are recreated after a 50 ms pause.
                    handle.Close();
                    Thread.Sleep(50);
                    handle = NamedPipeWrapper.Create("ApisR", tradeNamedPipeReadBufferSize, tradeNamedPipeWriteBufferSize);
                    handleW = NamedPipeWrapper.Create("ApisW", tradeNamedPipeReadBufferSize, tradeNamedPipeWriteBufferSize);
                }
            }
        }

        static void ReadMessage(PipeHandle handle)
        {
            byte[] buf = new byte[100];
            byte[] prefix = new byte[4];
            IntPtr ptrHandle = handle.Handle;
            while (true)
            {
                // Reads only the 4-byte prefix; a longer message makes ReadFile report
                // ERROR_MORE_DATA (234), which is the expected case for a command.
                NamedPipeNative.ReadFile(ptrHandle, prefix, 4u, buf, 0u);
            
                // 客户端正常连接但没有发送命令过来也会出问题, 此时 ERROR_MORE_DATA = 234
                if (NamedPipeNative.GetLastError() == 234)
                {
                    // 读取数据长度
                    int dataLength = BitConverter.ToInt32(prefix, 0);
                    // 减去已经读过的3个字节
                    dataLength -= 3;
                    // A prefix of 4 or less leaves dataLength at 1 or below, and the message is
                    // skipped; for example, a prefix of 10 reads 7 more bytes.
                    if (dataLength > 1)
                    {
                        byte[] data = new byte[dataLength];
                        // 读取数据
                        if (NamedPipeNative.ReadFile(ptrHandle, data, (uint)dataLength, buf, 0u))
                        {
                            // 读取命令
                            Int16 command = BitConverter.ToInt16(data, 0);
                            // Text is taken from byte 2 and excludes the final byte; for 7 data
                            // bytes, bytes 0–1 are the command and bytes 2–5 the text.
                            string cmdData = string.Empty;
                            // 命令后可能有数据
                            if (data.Length > 2)
                            {
                                // 读取命令数据
                                cmdData = Encoding.UTF8.GetString(data, 2, data.Length - 3);
                            }
                            // Any Int16 is cast without checks; only Bounds and Quote have cases,
                            // so other commands are read and ignored.
                            PipeCommandEventArgs pipeCmdEventArgs = new PipeCommandEventArgs((TradeNamedPipeCommand)command, cmdData);
                            switch (pipeCmdEventArgs.Command)
                            {
                                case TradeNamedPipeCommand.Bounds://调整Bounds方法
                                    // Splits the primary screen's work area 69/31: for a height of
                                    // 1000, the top part is 690 and the bottom part is 310,
                                    // starting at Y + 690.
                                    Rectangle rectangle = Screen.PrimaryScreen.WorkingArea;
                                    double height = rectangle.Height * 0.69;
                                    double CLheight = rectangle.Height - height;//下方height
                                    Rectangle newbounds = new Rectangle(rectangle.X, rectangle.Y + (int)height, rectangle.Width, (int)CLheight);
                                    pipeCmdEventArgs.Data = string.Empty + newbounds.X + ',' + newbounds.Y + ',' + newbounds.Width + ',' + newbounds.Height;
                                    // The peer gets the bottom rectangle as "X,Y,Width,Height"
                                    // before Received sees the top rectangle in Tag; both reuse
                                    // the same args object.
                                    SendCommand(pipeCmdEventArgs);
                                    if (Received != null)
                                    {
                                        Rectangle upbounds = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, (int)height);
                                        pipeCmdEventArgs.Tag = upbounds;
                                        Received(null, pipeCmdEventArgs);
                                    }

                                    break;
                                case TradeNamedPipeCommand.Quote:
                                    // 行情命令
                                    string code = pipeCmdEventArgs.Data;
                                    DataRow dr = null;
                                    if (!string.IsNullOrEmpty(code) && code.Length > 0)
                                    {
                                        int index = 0;
                                        // Data is either "code" or "code,n", and only one
                                        // character after the comma is parsed; for example,
                                        // "ABC,1" gives code "ABC" and index 1, and a non-digit
                                        // gives 0.
                                        if (pipeCmdEventArgs.Data.Contains(','.ToString()))
                                        {
                                            int separatorIndex = pipeCmdEventArgs.Data.IndexOf(',');
                                            string indexString = pipeCmdEventArgs.Data.Substring(separatorIndex + 1, Math.Min(1, pipeCmdEventArgs.Data.Length - separatorIndex - 1));
                                            if (!int.TryParse(indexString, out index))
                                            {
                                                index = 0;
                                            }
                                            code = pipeCmdEventArgs.Data.Substring(0, separatorIndex);
                                        }
                                        switch (index)
                                        {
                                            case 1:
                                                // Index 1 looks the code up under the nominal
                                                // exchange and finds nothing when that code is
                                                // empty.
                                                if (!string.IsNullOrEmpty(QuoteCategoryManager.NominalExchangeCode))
                                                {
                                                    dr = Caches.Find(MemoryCacheType.Goods, QuoteCategoryManager.NominalExchangeCode, code);
                                                }
                                                break;
                                            default:
                                                // Other indexes search every exchange by SecCode and
                                                // take the first match; single quotes are doubled to
                                                // escape them in the DataTable filter.
                                                DataRow[] drs = Caches.Select(MemoryCacheType.Goods, "SecCode='" + code.Replace("'", "''") + "'");
                                                if (drs.Length > 0)
                                                {
                                                    dr = drs[0];
                                                }
                                                break;
                                        }
                                    }
                                    // Received fires only when a goods row was found, with the
                                    // FindGoods result in Tag.
                                    if (Received != null && dr!=null)
                                    {
                                        pipeCmdEventArgs.Tag = QuoteCategoryManager.FindGoods("" + dr["exchange"], "" + dr["seccode"]);
                                        Received(null, pipeCmdEventArgs);
                                    }
                               
                                    break;
                            }
                        }
                        else
                        {
                            // A failed data read closes the handle, but the loop keeps running.
                            handle.Close();
                        }
                    }
                }
                else
                {
                    // Any other outcome of the prefix read closes the handle and returns control
                    // to the accept loop.
                    handle.Close();
                    return;
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Frames as a 4-byte total length, which counts itself, then a 2-byte command and UTF-8
        /// data, with no trailing byte; data of 14 bytes gives a length of 20. Nothing is sent
        /// unless the write pipe is open.
        /// </summary>
        static void SendCommand(PipeCommandEventArgs e)
        {
            if (handleW != null
                && handleW.Handle != NamedPipeNative.InvalidHandle
                && handleW.State != InterProcessConnectionState.Closed)
            {
                short command = (short)e.Command;
                string data = e.Data;
                // Encoding.GetBytes throws on null, so Data must be set; the Bounds path fills it
                // just before calling.
                byte[] dataBytes = Encoding.UTF8.GetBytes(data);
                int length = dataBytes.Length + 2 + 4;
                byte[] buffer = new byte[length];
                // 开头写入整个数据包长度
                byte[] prefix = BitConverter.GetBytes(length);
                int index = 0;
                System.Buffer.BlockCopy(prefix, 0, buffer, index, prefix.Length);
                index += prefix.Length;
                // 然后再写入命令
                prefix = BitConverter.GetBytes(command);
                System.Buffer.BlockCopy(prefix, 0, buffer, index, prefix.Length);
                index += prefix.Length;
                // 然后再写入数据
                System.Buffer.BlockCopy(dataBytes, 0, buffer, index, dataBytes.Length);

                handleW.WriteByte(buffer);
            }
        }

    }

    /// <summary>
    /// 管道命令事件
    /// </summary>
    public class PipeCommandEventArgs : EventArgs
    {
        /// <summary>
        /// Command is fixed at construction, while Data and Tag can be changed, which lets one
        /// instance carry both the reply and the Received payload.
        /// </summary>
        TradeNamedPipeCommand m_Command;
        string m_Data;
        object m_Tag;
        public TradeNamedPipeCommand Command
        {
            get { return m_Command; }
        }

        public string Data
        {
            get { return m_Data; }
            set { m_Data = value; }
        }

        public object Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }

        public PipeCommandEventArgs(TradeNamedPipeCommand command, string data)
        {
            this.m_Command = command;
            this.m_Data = data;
        }
    }

    /// <summary>
    /// Values 0–3 are the Int16 command codes carried in each pipe frame.
    /// </summary>
    public enum TradeNamedPipeCommand
    {
        None,
        Bounds,
        Quote,
        Order,
    }
}
