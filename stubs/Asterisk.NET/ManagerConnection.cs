// 替身：代替 Asterisk.NET 库的 ManagerConnection（NuGet 上没有该库）。
// 只含 frmMain 调用的成员，经 TCP 说真实的 AMI 1.1 协议。
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Asterisk.NET.Manager.Action;
using Asterisk.NET.Manager.Event;
using Asterisk.NET.Manager.Response;

namespace Asterisk.NET.Manager
{
    public delegate void ManagerEventHandler(object sender, ManagerEvent e);
    public delegate void CdrEventHandler(object sender, CdrEvent e);
    public delegate void ConnectionStateEventHandler(object sender, ConnectionStateEvent e);
    public delegate void DialEventHandler(object sender, DialEvent e);
    public delegate void ExtensionStatusEventHandler(object sender, ExtensionStatusEvent e);
    public delegate void BridgeEventHandler(object sender, BridgeEvent e);
    public delegate void NewExtenEventHandler(object sender, NewExtenEvent e);
    public delegate void NewStateEventHandler(object sender, NewStateEvent e);
    public delegate void PeerEntryEventHandler(object sender, PeerEntryEvent e);
    public delegate void PeerStatusEventHandler(object sender, PeerStatusEvent e);

    public class ManagerConnection
    {
        static readonly Type[] _arrEventType = { typeof(CdrEvent), typeof(DialEvent), typeof(ExtensionStatusEvent), typeof(BridgeEvent),
            typeof(NewExtenEvent), typeof(NewStateEvent), typeof(PeerEntryEvent), typeof(PeerStatusEvent) };

        public bool FireAllEvents { get; set; }
        public string Hostname { get; set; }
        public int Port { get; set; } = 5038;
        public string Username { get; set; }
        public string Password { get; set; }

        public event CdrEventHandler Cdr;
        public event ConnectionStateEventHandler ConnectionState;
        public event DialEventHandler Dial;
        public event ExtensionStatusEventHandler ExtensionStatus;
        public event BridgeEventHandler Bridge;
        public event NewExtenEventHandler NewExten;
        public event NewStateEventHandler NewState;
        public event PeerEntryEventHandler PeerEntry;
        public event PeerStatusEventHandler PeerStatus;
        public event ManagerEventHandler UnhandledEvent;

        TcpClient _tcp;
        StreamWriter _sw;
        volatile bool _blConnected;
        volatile bool _blLogoff;
        int _intActionId;
        readonly Dictionary<string, List<KeyValuePair<string, string>>> _dictAnswer = new Dictionary<string, List<KeyValuePair<string, string>>>();
        readonly BlockingCollection<ManagerEvent> _queueEvent = new BlockingCollection<ManagerEvent>();

        public ManagerConnection()
        {
            //事件在单独的线程上按到达顺序发出，读取 socket 的线程不会被事件处理阻塞
            Thread _thread = new Thread(m_DispatchEvents);
            _thread.IsBackground = true;
            _thread.Start();
        }

        public void Login()
        {
            m_Close();
            _tcp = new TcpClient(Hostname, Port);
            NetworkStream _stream = _tcp.GetStream();
            StreamReader _sr = new StreamReader(_stream, new UTF8Encoding(false));
            _sw = new StreamWriter(_stream, new UTF8Encoding(false));
            _sw.AutoFlush = true;
            _sr.ReadLine();                                   //Asterisk Call Manager/1.1
            _blLogoff = true;                                 //登录成功之前断开不发 DisconnectEvent
            _blConnected = true;
            TcpClient _tcpRead = _tcp;
            Thread _thread = new Thread(() => m_ReadPackets(_sr, _tcpRead));
            _thread.IsBackground = true;
            _thread.Start();

            ManagerResponse _res = SendAction(new LoginAction { Username = Username, Secret = Password });
            if (_res.Response != "Success")
            {
                m_Close();
                throw new Exception("Login failed: " + _res.Message);
            }
            _blLogoff = false;
            m_Fire(new ConnectEvent());
        }

        public void Logoff()
        {
            _blLogoff = true;
            SendAction(new LogoffAction());
            m_Close();
            m_Fire(new DisconnectEvent());
        }

        public bool IsConnected()
        {
            return _blConnected;
        }

        public ManagerResponse SendAction(ManagerAction action)
        {
            return SendAction(action, 5000);
        }

        /// <summary>发送动作并等待带同一 ActionID 的应答，超时抛出异常</summary>
        public ManagerResponse SendAction(ManagerAction action, int timeout)
        {
            if (!_blConnected)
            {
                throw new InvalidOperationException("Not connected");
            }
            string _strId = Interlocked.Increment(ref _intActionId).ToString();
            string _strName = action.GetType().Name;
            StringBuilder _sb = new StringBuilder("Action: " + _strName.Substring(0, _strName.Length - 6) + "\r\nActionID: " + _strId + "\r\n");
            foreach (PropertyInfo pi in action.GetType().GetProperties())
            {
                object _value = pi.GetValue(action, null);
                if (pi.Name != "ActionId" && _value != null)
                {
                    _sb.Append(pi.Name + ": " + Convert.ToString(_value, CultureInfo.InvariantCulture) + "\r\n");
                }
            }
            lock (_dictAnswer)
            {
                _dictAnswer[_strId] = null;
                _sw.Write(_sb.Append("\r\n").ToString());
                DateTime _dtEnd = DateTime.Now.AddMilliseconds(timeout);
                while (_dictAnswer[_strId] == null)
                {
                    TimeSpan _ts = _dtEnd - DateTime.Now;
                    if (!_blConnected || _ts <= TimeSpan.Zero)
                    {
                        _dictAnswer.Remove(_strId);
                        throw new TimeoutException("No response to " + _strName + (_blConnected ? "" : ": connection closed"));
                    }
                    Monitor.Wait(_dictAnswer, _ts);
                }
                ManagerResponse _res = action is CommandAction ? new CommandResponse()
                    : action is ExtensionStateAction ? new ExtensionStateResponse() : new ManagerResponse();
                AmiPacket.m_Fill(_res, _dictAnswer[_strId], _res.Attributes);
                _dictAnswer.Remove(_strId);
                return _res;
            }
        }

        void m_Close()
        {
            _blConnected = false;
            if (_tcp != null)
            {
                _tcp.Close();
                _tcp = null;
            }
        }

        /// <summary>读取 AMI 报文：空行结束一个报文；Response: Follows 的输出读到 --END COMMAND-- 为止</summary>
        void m_ReadPackets(StreamReader sr, TcpClient tcp)
        {
            List<KeyValuePair<string, string>> _packet = new List<KeyValuePair<string, string>>();
            bool _blFollows = false;
            try
            {
                string _strLine;
                while ((_strLine = sr.ReadLine()) != null)
                {
                    int _iPos = _strLine.IndexOf(':');
                    string _strKey = _iPos > 0 ? _strLine.Substring(0, _iPos) : "";
                    if (_blFollows && _strKey != "Privilege" && _strKey != "ActionID")
                    {
                        _packet.Add(new KeyValuePair<string, string>(null, _strLine));
                        _blFollows = _strLine != "--END COMMAND--";
                    }
                    else if (_strLine == "")
                    {
                        if (_packet.Count > 0)
                        {
                            m_Dispatch(_packet);
                        }
                        _packet = new List<KeyValuePair<string, string>>();
                    }
                    else if (_iPos > 0)
                    {
                        string _strValue = _strLine.Substring(_iPos + 1).Trim();
                        _packet.Add(new KeyValuePair<string, string>(_strKey, _strValue));
                        _blFollows = _blFollows || (_strKey == "Response" && _strValue == "Follows");
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            bool _blCurrent = tcp == _tcp;                    //被 Logoff 或新的 Login 关掉的旧连接不再改连接状态
            bool _blWasConnected = _blConnected && _blCurrent;
            if (_blCurrent) { _blConnected = false; }
            lock (_dictAnswer)
            {
                Monitor.PulseAll(_dictAnswer);
            }
            if (_blWasConnected && !_blLogoff)
            {
                _queueEvent.Add(new DisconnectEvent());
            }
        }

        void m_Dispatch(List<KeyValuePair<string, string>> packet)
        {
            string _strId = AmiPacket.m_Value(packet, "ActionID");
            if (AmiPacket.m_Value(packet, "Response") != null)
            {
                lock (_dictAnswer)
                {
                    if (_strId != null && _dictAnswer.ContainsKey(_strId))
                    {
                        _dictAnswer[_strId] = packet;
                        Monitor.PulseAll(_dictAnswer);
                    }
                }
                return;
            }
            string _strEvent = AmiPacket.m_Value(packet, "Event");
            if (_strEvent == null)
            {
                return;
            }
            // In this stub only the eight types in _arrEventType get their own class. Any other
            // AMI event, Hangup for example, becomes an UnhandledEvent and reaches handlers only
            // when FireAllEvents is set. The Asterisk.NET library, by contrast, has its own event
            // classes and events for many more of these, Hangup among them.
            Type _type = Array.Find(_arrEventType, t => string.Equals(t.Name, _strEvent + "Event", StringComparison.OrdinalIgnoreCase));
            ManagerEvent _event = (ManagerEvent)Activator.CreateInstance(_type ?? typeof(UnhandledEvent));
            AmiPacket.m_Fill(_event, packet, _event.Attributes);
            _queueEvent.Add(_event);
        }

        void m_DispatchEvents()
        {
            foreach (ManagerEvent e in _queueEvent.GetConsumingEnumerable())
            {
                try
                {
                    m_Fire(e);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("Asterisk.NET event handler: " + ex);
                }
            }
        }

        void m_Fire(ManagerEvent e)
        {
            if (e is ConnectionStateEvent) { ConnectionState?.Invoke(this, (ConnectionStateEvent)e); }
            else if (e is CdrEvent) { Cdr?.Invoke(this, (CdrEvent)e); }
            else if (e is DialEvent) { Dial?.Invoke(this, (DialEvent)e); }
            else if (e is ExtensionStatusEvent) { ExtensionStatus?.Invoke(this, (ExtensionStatusEvent)e); }
            else if (e is BridgeEvent) { Bridge?.Invoke(this, (BridgeEvent)e); }
            else if (e is NewExtenEvent) { NewExten?.Invoke(this, (NewExtenEvent)e); }
            else if (e is NewStateEvent) { NewState?.Invoke(this, (NewStateEvent)e); }
            else if (e is PeerEntryEvent) { PeerEntry?.Invoke(this, (PeerEntryEvent)e); }
            else if (e is PeerStatusEvent) { PeerStatus?.Invoke(this, (PeerStatusEvent)e); }
            else if (FireAllEvents) { UnhandledEvent?.Invoke(this, e); }
        }
    }

    /// <summary>AMI 报文字段与对象属性之间的转换</summary>
    internal static class AmiPacket
    {
        internal static string m_Value(List<KeyValuePair<string, string>> packet, string key)
        {
            foreach (KeyValuePair<string, string> kv in packet)
            {
                if (kv.Key != null && string.Equals(kv.Key, key, StringComparison.OrdinalIgnoreCase))
                {
                    return kv.Value;
                }
            }
            return null;
        }

        /// <summary>字段填入同名属性（不分大小写），其余以小写键名放入 attributes；无键的行是命令输出</summary>
        internal static void m_Fill(object obj, List<KeyValuePair<string, string>> packet, Dictionary<string, string> attributes)
        {
            foreach (KeyValuePair<string, string> kv in packet)
            {
                if (kv.Key == null)
                {
                    ((CommandResponse)obj).Result.Add(kv.Value);
                    continue;
                }
                PropertyInfo pi = obj.GetType().GetProperty(kv.Key, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                int _iValue;
                if (pi != null && pi.CanWrite && pi.PropertyType == typeof(string))
                {
                    pi.SetValue(obj, kv.Value, null);
                }
                else if (pi != null && pi.CanWrite && pi.PropertyType == typeof(int) && int.TryParse(kv.Value, out _iValue))
                {
                    pi.SetValue(obj, _iValue, null);
                }
                else
                {
                    attributes[kv.Key.ToLower()] = kv.Value;
                }
            }
        }

        /// <summary>类名加上 Name:Value 形式的字段，逗号分隔</summary>
        internal static string m_ToString(object obj, Dictionary<string, string> attributes)
        {
            StringBuilder _sb = new StringBuilder(obj.GetType().Name);
            foreach (PropertyInfo pi in obj.GetType().GetProperties())
            {
                if (pi.PropertyType.IsValueType || pi.PropertyType == typeof(string))
                {
                    _sb.Append("," + pi.Name + ":" + pi.GetValue(obj, null));
                }
            }
            foreach (KeyValuePair<string, string> kv in attributes)
            {
                _sb.Append("," + kv.Key + ":" + kv.Value);
            }
            return _sb.ToString();
        }
    }
}
