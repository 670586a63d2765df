// 替身：代替 Asterisk.NET 库的事件类（NuGet 上没有该库），只含 frmMain 读取的属性。
using System;
using System.Collections.Generic;

namespace Asterisk.NET.Manager.Event
{
    /// <summary>AMI 事件基类；没有同名属性的字段以小写键名存入 Attributes</summary>
    public class ManagerEvent
    {
        public string Privilege { get; set; }
        public string Server { get; set; }
        public string Source { get; set; }
        public string UniqueId { get; set; }
        public string Timestamp { get; set; }
        public DateTime DateReceived { get; set; } = DateTime.Now;
        public Dictionary<string, string> Attributes { get; } = new Dictionary<string, string>();

        public override string ToString()
        {
            return AmiPacket.m_ToString(this, Attributes);
        }
    }

    /// <summary>没有专门类的其他事件</summary>
    public class UnhandledEvent : ManagerEvent { }

    public class ConnectionStateEvent : ManagerEvent
    {
        public bool Reconnect { get; set; }
    }

    public class ConnectEvent : ConnectionStateEvent { }

    public class DisconnectEvent : ConnectionStateEvent { }

    public class CdrEvent : ManagerEvent
    {
        public string AccountCode { get; set; }
        public string AmaFlags { get; set; }
        public string AnswerTime { get; set; }
        public int BillableSeconds { get; set; }
        public string CallerId { get; set; }
        public string Channel { get; set; }
        public string Destination { get; set; }
        public string DestinationChannel { get; set; }
        public string DestinationContext { get; set; }
        public string Disposition { get; set; }
        public int Duration { get; set; }
        public string EndTime { get; set; }
        public string LastApplication { get; set; }
        public string LastData { get; set; }
        public string Src { get; set; }
        public string StartTime { get; set; }
        public string UserField { get; set; }
    }

    public class DialEvent : ManagerEvent
    {
        public string SubEvent { get; set; }
        public string Channel { get; set; }
        public string Destination { get; set; }
    }

    public class ExtensionStatusEvent : ManagerEvent
    {
        public string Exten { get; set; }
        public string Channel { get; set; }
        public int Status { get; set; }
        public string Context { get; set; }
        public string Hint { get; set; }
    }

    public class PeerEntryEvent : ManagerEvent
    {
        public string ObjectName { get; set; }
        public string Status { get; set; }
        public string IpAddress { get; set; }
        public int IpPort { get; set; }
    }

    public class PeerStatusEvent : ManagerEvent
    {
        public string Peer { get; set; }
        public string PeerStatus { get; set; }
    }

    public class NewStateEvent : ManagerEvent
    {
        public string Channel { get; set; }
        public string ChannelStateDesc { get; set; }
        public string CallerIdNum { get; set; }
    }

    public class BridgeEvent : ManagerEvent
    {
        public string BridgeState { get; set; }
        public string CallerId1 { get; set; }
        public string CallerId2 { get; set; }
        public string Channel1 { get; set; }
        public string Channel2 { get; set; }
    }

    public class NewExtenEvent : ManagerEvent
    {
        public string Channel { get; set; }
        public string Context { get; set; }
        public string Extension { get; set; }
        public string Application { get; set; }
        public string AppData { get; set; }
    }
}
