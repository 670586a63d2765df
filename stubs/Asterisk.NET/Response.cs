// 替身：代替 Asterisk.NET 库的应答类（NuGet 上没有该库），只含 frmMain 读取的属性。
using System;
using System.Collections.Generic;

namespace Asterisk.NET.Manager.Response
{
    public class ManagerResponse
    {
        public string Response { get; set; }
        public string Message { get; set; }
        public DateTime DateReceived { get; set; } = DateTime.Now;
        public Dictionary<string, string> Attributes { get; } = new Dictionary<string, string>();

        public override string ToString()
        {
            return AmiPacket.m_ToString(this, Attributes);
        }
    }

    /// <summary>Command 的应答：Result 为输出行，最后一行是 --END COMMAND--</summary>
    public class CommandResponse : ManagerResponse
    {
        public List<string> Result { get; } = new List<string>();
    }

    public class ExtensionStateResponse : ManagerResponse
    {
        public int Status { get; set; }
    }
}
