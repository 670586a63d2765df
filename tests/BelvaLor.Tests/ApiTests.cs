/*
 * Tests the form's HTTP API on port 8086, sending each request either as a GET query or as a
 * form-encoded POST body. Callout and hangup are passed on to the AMI stub, and the reply text
 * comes back in the response body. Missing parameters and unknown actions are answered without
 * reaching the PBX.
 */
using Xunit;

[Collection("app")]
public class ApiTests
{
    readonly App app;
    public ApiTests(App app) { this.app = app; }

    [Fact]
    public void Api_CalloutAndHangupReachPbxByGetAndPost()
    {
        app.Connect();
        Assert.Matches(@"^Originate successfully queued .+ Success$", app.Http("action=callout&callerid=6022&exten=6042&context=default"));
        // The stub's ExtensionStatus event for the called extension must also appear in the AMI
        // message list.
        Assert.True(app.Has("lstAmiMsg", "Exten:6042,Channel:,Status:1"));
        Assert.StartsWith("ManagerResponse,Response:Error,Message:No such channel,", app.Http("action=hangup&channel=60.2"));   //分机号按字面匹配
        Assert.StartsWith("ManagerResponse,Response:Success,Message:Channel Hungup,", app.Http("action=hangup&channel=6022", true));
        Assert.Matches(@"^Originate successfully queued .+ Success$", app.Http("action=callout&callerid=6022&exten=6042&context=default", true));
        // Hanging up 6022 a second time gives "No such channel", because the first hangup already
        // ended that call.
        Assert.StartsWith("ManagerResponse,Response:Success,Message:Channel Hungup,", app.Http("action=hangup&channel=6022"));
        Assert.StartsWith("ManagerResponse,Response:Error,Message:No such channel,", app.Http("action=hangup&channel=6022"));
        // An unknown context makes the stub refuse the originate, and the error is passed back as
        // text.
        Assert.Matches(@"^Originate failed: no such extension or context .+ Error$", app.Http("action=callout&callerid=6022&exten=6042&context=nowhere", true));
    }

    [Fact]
    public void Api_MissingParametersAndUnknownActionAnsweredByGetAndPost()
    {
        // Each check runs once by GET and once by POST. Every missing parameter is named in the
        // reply. An unknown action is echoed back before " action is Invalid".
        foreach (bool post in new[] { false, true })
        {
            Assert.Equal("url no action", app.Http("x=1", post));
            Assert.Equal("url no callerid", app.Http("action=callout&exten=6042&context=default", post));
            Assert.Equal("url no exten", app.Http("action=callout&callerid=6022&context=default", post));
            Assert.Equal("url no context", app.Http("action=callout&callerid=6022&exten=6042", post));
            Assert.Equal("url no channel", app.Http("action=hangup", post));
            Assert.Equal("dance action is Invalid", app.Http("action=dance", post));
        }
    }
}
