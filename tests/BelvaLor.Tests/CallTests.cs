/*
 * Tests of the call controls: originate, redirect, hangup, GetVar and CDR storage. Each test
 * starts a 6012→6052 call through app.Originate and hangs up with butHangup2 at the end, so the
 * next test starts with no live call. Results are read from lstCommandResult, whose lines have the
 * form "ok;status;message;…".
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[Collection("app")]
public class CallTests
{
    readonly App app;
    public CallTests(App app) { this.app = app; }

    [Fact]
    public void Originate_QueuesCallAndShowsAnswer()
    {
        app.Raise("btnCommandDispClear");
        string channel = app.Originate();
        // The last field is the time, as yyyy-MM-dd HH:mm:ss.
        Assert.Matches(@"^ok;Success;Originate successfully queued;\d{4}-\d\d-\d\d \d\d:\d\d:\d\d$", app.Items("lstCommandResult")[0]);
        Assert.Matches("^SIP/6012-[0-9a-f]{8}$", channel);          //自动捕获的 Dial SubEvent:Begin 主叫通道
        app.Raise("butHangup2");
    }

    [Fact]
    public void Redirect_CapturedChannelMovesToNewExten()
    {
        string channel = app.Originate();
        app.Raise("btnCommandDispClear");
        app.Raise("butRedirectAction");
        Assert.StartsWith("ok;Success;Redirect successful;", app.Items("lstCommandResult")[0]);
        // The call moves to extension 6022 in context dp_601-dialplan. The test restores 6022 to
        // the number box afterwards.
        Assert.True(app.Has("lstAmiMsg", "Event: NewExtenEvent,Channel:" + channel + ",Context:dp_601-dialplan,Extension:6022"));
        app.SetText("txtRedirectNumber", "9999");
        // Unknown extension 9999. Its error is the second result line, after the successful
        // redirect.
        app.Raise("butRedirectAction");
        Assert.StartsWith("ok;Error;No such extension or context;", app.Items("lstCommandResult")[1]);
        app.SetText("txtRedirectNumber", "6022");
        app.Raise("butHangup2");
    }

    [Fact]
    public void Hangup_ByExtensionAndCapturedChannelAndEmptyRefused()
    {
        app.Originate();
        app.Raise("btnCommandDispClear");
        // Hangs up by extension number rather than by channel.
        app.SetText("txtExtTel", "6012");
        app.Raise("butHangup");
        Assert.StartsWith("ok;Success;Channel Hungup;", app.Items("lstCommandResult")[0]);
        app.Originate();
        app.Raise("butHangup2");
        Assert.StartsWith("ok;Success;Channel Hungup;", app.Items("lstCommandResult").Last());
        // The captured channel is already gone, so the second hangup gets "No such channel".
        app.Raise("butHangup2");
        Assert.StartsWith("ok;Error;No such channel;", app.Items("lstCommandResult").Last());
        app.SetText("txtRedirectChannel", "");
        app.Boxes();
        app.Raise("butHangup2");
        Assert.Contains("strChannel 不能为空！", app.Boxes());
        // The empty channel only raised a message box. The four lines come from the extension
        // hangup, the second Originate, and the two butHangup2 clicks.
        Assert.Equal(4, app.Items("lstCommandResult").Length);
    }

    [Fact]
    public void GetVar_ReadsRecordingFileOfChannel()
    {
        string channel = app.Originate();
        app.Raise("btnCommandDispClear");
        app.Raise("butGetVar");
        // The value is the MixMonitor path, named 6012-6052-<digits>.wav.
        Assert.Matches(@"^ok;Success;ManagerResponse,Response:Success,.*,variable:MIXMONITOR_FILENAME,value:/var/spool/asterisk/monitor/6012-6052-\d+\.wav,", app.Items("lstCommandResult")[0]);
        app.Raise("butHangup2");
    }

    [Fact]
    public void Cdr_JoinedToRecordingFileAndStoredByScript()
    {
        string channel = app.Originate();
        // Takes the recording path and the UniqueId from the last MixMonitor event line of this
        // call.
        string record = Regex.Match(app.Items("lstAmiMsg").Last(s => s.Contains("Application:MixMonitor")), "AppData:\"([^\"]+)\"").Groups[1].Value;
        string uid = Regex.Match(app.Items("lstAmiMsg").Last(s => s.Contains("Application:MixMonitor")), @"UniqueId:([\d.]+)").Groups[1].Value;
        app.Raise("butHangup2");
        Assert.True(app.Has("lstAmiMsg", "Event: CdrEvent;"));
        // Exactly one cdr row must join this call's uniqueid, recording file and channel, with
        // ippbxid '1'.
        Assert.True(App.Until(() => Convert.ToInt64(App.Sql("SELECT COUNT(*) FROM cdr WHERE uniqueid = @p0 AND recordfile = @p1 AND channel = @p2 AND ippbxid = '1'", uid, record, channel)) == 1));
        // The remembered recording entry must be removed once its CDR has been stored.
        Assert.Empty(app.Get<System.Collections.Generic.Dictionary<string, string>>("_dictRecordFile"));
        Assert.Contains("Result -- cdr " + uid + " saved 1", File.ReadAllText(Path.Combine(app.OutDir, "Log", "Event_" + DateTime.Now.ToString("yyyyMMdd") + ".txt")));
    }
}
