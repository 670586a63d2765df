// 替身：代替 Asterisk.NET 库的动作类（NuGet 上没有该库），只含 frmMain 设置的属性。
namespace Asterisk.NET.Manager.Action
{
    /// <summary>AMI 动作基类；动作名取类名去掉 Action，公有属性按 Name: Value 发送</summary>
    public abstract class ManagerAction
    {
        public string ActionId { get; set; }
    }

    public class SIPPeersAction : ManagerAction { }

    public class ExtensionStateAction : ManagerAction
    {
        public string Context { get; set; }
        public string Exten { get; set; }
    }

    public class OriginateAction : ManagerAction
    {
        public string Channel { get; set; }
        public string Context { get; set; }
        public string Exten { get; set; }
        public int Priority { get; set; }
        public string CallerId { get; set; }
        public int Timeout { get; set; }
        public bool Async { get; set; }
    }

    public class RedirectAction : ManagerAction
    {
        public string Channel { get; set; }
        public string Context { get; set; }
        public string Exten { get; set; }
        public int Priority { get; set; }
    }

    public class HangupAction : ManagerAction
    {
        public string Channel { get; set; }
    }

    public class CommandAction : ManagerAction
    {
        public string Command { get; set; }
    }

    public class GetVarAction : ManagerAction
    {
        public string Channel { get; set; }
        public string Variable { get; set; }
    }

    internal class LoginAction : ManagerAction
    {
        public string Username { get; set; }
        public string Secret { get; set; }
    }

    internal class LogoffAction : ManagerAction { }
}
