/*
 * Tests of the main form's AMI connection panel, run through the shared App fixture. Each test
 * clicks buttons and reads controls by reflection on the UI thread. The form and its AMI session
 * are shared by every test in the "app" collection, so tests that need a fresh login first
 * disconnect any session left open by an earlier test. They check what the form shows, what it
 * saves to the config, and what it writes to the daily Error_ and Event_ logs.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Asterisk.NET.Manager.Event;
using Xunit;

[Collection("app")]
public class AmiTests
{
    readonly App app;
    public AmiTests(App app) { this.app = app; }

    /// <summary>
    /// Reads the connection label on the UI thread. The tests treat "已连接" as connected and "已断开" as
    /// disconnected.
    /// </summary>
    string State() { return app.Ui(() => app.Get<Label>("lblAmiConnectState").Text); }

    [Fact]
    public void Connect_ChangedFieldIsSavedAndDisconnect()
    {
        // Dropping a session left by an earlier test makes Connect really click the connect
        // button, so the changed IP goes through the save path.
        if (State() == "已连接") app.Raise("butDisconnect");
        app.SetText("txtAmiIP", "localhost");
        try
        {
            app.Connect();
            // The edited IP must reach both the app config file and the static clsConfig value.
            Assert.Equal("localhost", myClass.clsPubConstant.m_GetAppConfig("AmiIp"));
            Assert.Equal("localhost", myClass.clsConfig.AmiIp);
            app.Raise("butDisconnect");
            Assert.Equal("已断开", State());
            Assert.False(app.Get<Asterisk.NET.Manager.ManagerConnection>("manager").IsConnected());
        }
        finally
        {
            // The restore runs even if an assert fails, so later tests still reach the local AMI
            // stub. The assert after the finally block checks that the restore was saved too.
            app.SetText("txtAmiIP", "127.0.0.1");
            app.Connect();
        }
        Assert.Equal("127.0.0.1", myClass.clsPubConstant.m_GetAppConfig("AmiIp"));
    }

    [Fact]
    public void Connect_RefusedLoginStaysDisconnectedAndIsLogged()
    {
        if (State() == "已连接") app.Raise("butDisconnect");
        // The AMI stub refuses this password. The test expects the form to stay disconnected, log
        // the refusal, and keep amp111 as the saved password.
        app.SetText("txtAmiPwd", "wrong");
        try
        {
            app.Raise("butConnect");
            Assert.Equal("已断开", State());
            Assert.Contains("Login failed: Authentication failed", app.ErrorLog());
            Assert.Equal("amp111", myClass.clsPubConstant.m_GetAppConfig("AmiPwd"));
        }
        finally
        {
            app.SetText("txtAmiPwd", "amp111");
        }
    }

    [Fact]
    public void CheckConnection_TellsConnectedAndDisconnected()
    {
        app.Connect();
        // Discards message box texts captured earlier, so the Contains checks below see only the
        // boxes from these clicks.
        app.Boxes();
        app.Raise("butCheckAmiConnectStatus");
        Assert.Contains("已连接 this.manager.IsConnected() 返回 true", app.Boxes());
        app.Raise("butDisconnect");
        app.Raise("butCheckAmiConnectStatus");
        Assert.Contains("已断开 this.manager.IsConnected() 返回 false", app.Boxes());
    }

    [Fact]
    public void AmiMessages_ShownLoggedOpenedAndCleared()
    {
        if (State() == "已连接") app.Raise("butDisconnect");
        // Event logging is switched on so that the lines shown are also written to today's
        // Event_yyyyMMdd.txt.
        app.Ui(() => app.Get<CheckBox>("chkEventLog").Checked = true);
        app.Raise("btnAmiMsgClear");
        app.Connect();
        Assert.True(app.Has("lstAmiMsg", "Event--PeerStatusEvent"));
        // Reconnect:False marks the ConnectEvent of this fresh login.
        int index = Array.FindIndex(app.Items("lstAmiMsg"), s => s.StartsWith("Event--ConnectEvent,Reconnect:False"));
        string first = app.Items("lstAmiMsg")[index];
        Assert.Contains(first, File.ReadAllText(Path.Combine(app.OutDir, "Log", "Event_" + DateTime.Now.ToString("yyyyMMdd") + ".txt")));
        // The double-click opens frmMessage, and its first control holds the full list line.
        app.DoubleClick("lstAmiMsg", index);
        Assert.Equal(first, app.Ui(() => app.Get<Form>("frmMessage").Controls[0].Text));
        app.Ui(() => app.Get<CheckBox>("chkEventLog").Checked = false);
        // Each poll counts the items, sleeps one second and counts again. Until returns true once
        // a whole second passes with no new items, so late events can't refill the list after the
        // clear below.
        Assert.True(App.Until(() => { int n = app.Items("lstAmiMsg").Length; System.Threading.Thread.Sleep(1000); return app.Items("lstAmiMsg").Length == n; }));
        app.Raise("btnAmiMsgClear");
        Assert.Empty(app.Items("lstAmiMsg"));
    }

    [Fact]
    public void SipList_FilledFromPeersDropsNamesAndRemovesStatus4()
    {
        app.Connect();
        ListView lvw = app.Get<ListView>("lvwSipExtensionList");
        // Formats each row as "extension status ip:port" from subitems 1 to 4.
        Func<string[]> exts = () => app.Ui(() => lvw.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + " " + i.SubItems[2].Text + " " + i.SubItems[3].Text + ":" + i.SubItems[4].Text).ToArray());
        Assert.True(App.Until(() => exts().Length == 4));
        Assert.Contains(exts(), s => s.StartsWith("6012 ") && s.EndsWith(" 127.0.0.1:5061"));
        // Calls the private handler directly. The non-numeric ObjectName "trunk" must add no row
        // and must log "strExtTel不是数字".
        app.Call("AmiEvent_PeerEntry", null, new PeerEntryEvent { ObjectName = "trunk", Status = "OK", IpAddress = "127.0.0.1", IpPort = 5060 });
        app.Call("AmiEvent_ExtensionStatus", null, new ExtensionStatusEvent { Exten = "6052", Status = 1, Hint = "SIP/6052" });
        app.Call("AmiEvent_ExtensionStatus", null, new ExtensionStatusEvent { Exten = "6012", Status = 4, Hint = "SIP/6012" });
        Assert.Equal(new[] { "6022", "6042", "6052 Talk 127.0.0.1:5064" }, exts().Select(s => s.StartsWith("6052") ? s : s.Substring(0, 4)));
        Assert.Contains("trunk OK 127.0.0.1 5060  strExtTel不是数字", app.ErrorLog());
        // Reloading the list brings 6012 back from the stub with status "OK (1 ms)".
        app.Raise("butShowSipList");
        Assert.True(App.Until(() => exts().Contains("6012 OK (1 ms) 127.0.0.1:5061")));
    }
}
