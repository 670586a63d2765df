/*
 * Tests of startup, config display, the clock, the version check, the help window and exit. The
 * exit test closes the shared form. The next test that touches App.Form starts a fresh one.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[Collection("app")]
public class StartTests
{
    readonly App app;
    public StartTests(App app) { this.app = app; }

    [Fact]
    public void Start_ReadsConfigRunsInitScriptAndServesApi()
    {
        Assert.Equal("BelvaLor V1.0", app.Ui(() => app.Form.Text));
        // The AMI fields are filled from config: IP, port, user and password.
        Assert.Equal(new[] { "127.0.0.1", "5038", "admin", "amp111" },
            new[] { "txtAmiIP", "txtAmiPost", "txtAmiUser", "txtAmiPwd" }.Select(n => app.Ui(() => app.Get<TextBox>(n).Text)));
        Assert.Equal(1L, Convert.ToInt64(App.Sql("SELECT COUNT(*) FROM information_schema.tables WHERE table_name = 'cdr'")));     //初始化脚本建了 cdr 表
        // The API listening line must appear in the web API list.
        Assert.Contains("HttpServer StartListen  127.0.0.1  8086", app.Items("lstWebApi"));
        Assert.Equal("nothing action is Invalid", app.Http("action=nothing"));
    }

    [Fact]
    public void VersionCheck_NewVersionAnswerOpensVersionTab()
    {
        // A second backend stub on 8081 reports "BelvaLor V2.0" as the latest version. It joins
        // the fixture's process list, so Dispose kills it.
        app.Stub("backend_http.py", "--port", "8081", "--latest", "BelvaLor V2.0");
        App.Until(() => App.Port(8081));
        string url = myClass.clsConfig.CheckVersionNumberUrl;
        // The URL is static and shared, so the finally block restores it for other tests.
        myClass.clsConfig.CheckVersionNumberUrl = url.Replace("8080", "8081");
        try
        {
            app.Boxes();
            app.Call("m_CheckVersionNumber", "BelvaLor V1.0");
            // The check runs off the UI thread, so both effects are polled. "已经有新版本发布" is the
            // new-version message box.
            Assert.True(App.Until(() => app.Boxes().Contains("已经有新版本发布")));
            Assert.True(App.Until(() => app.Ui(() => app.Get<TabControl>("lstHttpEvent").SelectedTab.Name) == "tabVersion"));
            myClass.clsConfig.CheckVersionNumberUrl = url.Replace("8080", "8081").Replace("CheckVersionNumber", "version.html");    //版本服务器回答错误时只记日志
            // Only log text written after this point is searched.
            int n = app.ErrorLog().Length;
            app.Call("m_CheckVersionNumber", "BelvaLor V1.0");
            Assert.True(App.Until(() => app.ErrorLog().Substring(n).Contains("m_Thread_CheckVersionNumber")));
        }
        finally
        {
            myClass.clsConfig.CheckVersionNumberUrl = url;
        }
    }

    [Fact]
    public void ShowConfig_ListsEveryProperty()
    {
        app.Boxes();
        app.Raise("butShowConfig");
        string box = app.Boxes();
        foreach (PropertyInfo p in typeof(myClass.clsConfig).GetProperties())
        {
            // Every public property of clsConfig must appear as "Name = value".
            Assert.Contains(p.Name + " = " + p.GetValue(null), box);
        }
        Assert.Contains("AmiPort = 5038", box);
    }

    [Fact]
    public void Clock_ShowsTimeAndRunTimeAndResetsRecordMapDaily()
    {
        var map = app.Get<System.Collections.Generic.Dictionary<string, string>>("_dictRecordFile");
        // Adds a fake recording entry and blanks _strResetDate, so the daily reset counts as not
        // yet done today.
        app.Ui(() => { map["1.1"] = "/tmp/x.wav"; typeof(BelvaLor.frmMain).GetField("_strResetDate", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(app.Form, ""); });
        // ResetTime is set again on each poll, so it still matches the current minute if the
        // minute rolls over during the 5 s wait.
        Assert.True(App.Until(() => { myClass.clsConfig.ResetTime = DateTime.Now.ToString("HH:mm"); return app.Ui(() => map.Count) == 0; }, 5000));
        // The reset records today's date.
        Assert.Equal(DateTime.Now.ToString("yyyyMMdd"), app.Get<string>("_strResetDate"));
        Assert.Contains("定时复归清空_dictRecordFile", app.ErrorLog());
        // The run time reads as days, then hh:mm:ss.
        Assert.Matches(@"^\d+天 \d\d:\d\d:\d\d$", app.Ui(() => app.Get<Label>("lblRunTime").Text));
        Assert.Equal(DateTime.Now.ToString("yy-MM-dd"), app.Ui(() => app.Get<Label>("lblDate").Text));
    }

    [Fact]
    public void KnowledgeBase_OpensHelpWindowWithItsUrl()
    {
        app.Raise("butAstHelp");
        BelvaLor.frmHelp help = app.Ui(() => Application.OpenForms.OfType<BelvaLor.frmHelp>().Last());
        Assert.Equal("www.asthelp.example/astHelp", help.p_WebUrl);
        app.Ui(() => help.Close());
    }

    [Fact]
    public void Exit_ConfirmedLogsOffClosesApiAndLogs()
    {
        // Connects first, so the test can check that exit logs off.
        app.Connect();
        var manager = app.Get<Asterisk.NET.Manager.ManagerConnection>("manager");
        BelvaLor.frmMain form = app.Form;
        app.Boxes();
        app.Raise("butExit");
        // "是否退出系统?" is the exit confirmation, which the fixture's timer answers with Yes.
        Assert.Contains("是否退出系统?", app.Boxes());
        Assert.True(App.Until(() => form.IsDisposed));
        Assert.False(manager.IsConnected());
        // Once the form is gone, the API on 8086 must refuse connections.
        Assert.Throws<System.Net.WebException>(() => new System.Net.WebClient().DownloadString("http://127.0.0.1:8086/?action=x"));
        Assert.Contains("BelvaLor  成功退出", app.ErrorLog());
    }
}
