/*
 * Checks how AMI events are forwarded: posted to the backend HTTP stub, or passed to the
 * AstEvent.py script. Each forward shows a "Request--" line with the event name and JSON, then a
 * "Result --" line with the reply. The script test also edits the script and reloads it.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[Collection("app")]
public class ForwardTests
{
    readonly App app;
    public ForwardTests(App app) { this.app = app; }

    [Fact]
    public void HttpForward_PostsListedEventToBackEnd()
    {
        app.Ui(() => app.Get<ListBox>("lstHttpAstEvent").Items.Clear());
        string channel = app.Originate();
        // "received" is the backend stub's reply to the posted DialEvent.
        Assert.True(app.Has("lstHttpAstEvent", "Result -- DialEvent received "));
        // Finds the Begin DialEvent for this call's channel among the request lines.
        int index = System.Array.FindIndex(app.Items("lstHttpAstEvent"), s => s.StartsWith("Request-- DialEvent {\"SubEvent\":\"Begin\",\"Channel\":\"" + channel + "\""));
        Assert.True(index >= 0);
        // The backend stub wrote the posted body to the fixture's events file.
        Assert.Contains("\"Channel\":\"" + channel + "\"", File.ReadAllText(app.EventsFile));
        Assert.DoesNotContain(app.Items("lstHttpAstEvent"), s => s.Contains("NewStateEvent"));   //未列出的事件不转发
        app.DoubleClick("lstHttpAstEvent", index);
        Assert.Equal(app.Items("lstHttpAstEvent")[index], app.Ui(() => app.Get<Form>("frmMessage").Controls[0].Text));
        app.Raise("butHangup2");
    }

    [Fact]
    public void PythonForward_RunsEventScriptAndReloadTakesEditedScript()
    {
        // The copy of the script that the fixture put under Application.StartupPath, which is
        // where the form reads it.
        string script = Path.Combine(Application.StartupPath, "Script", "AstEvent.py");
        string text = File.ReadAllText(script);
        try
        {
            app.Ui(() => app.Get<ListBox>("lstPythonAstEvent").Items.Clear());
            string channel = app.Originate();
            Assert.True(app.Has("lstPythonAstEvent", "Result -- DialEvent DialEvent " + channel));
            int index = System.Array.FindIndex(app.Items("lstPythonAstEvent"), s => s.StartsWith("Request-- DialEvent {\"SubEvent\":\"Begin\",\"Channel\":\"" + channel + "\""));
            app.DoubleClick("lstPythonAstEvent", index);
            Assert.Equal(app.Items("lstPythonAstEvent")[index], app.Ui(() => app.Get<Form>("frmMessage").Controls[0].Text));
            app.Raise("butHangup2");

            // Prefixes every returned value with "edited ", so the reloaded script can be told
            // apart in the result line.
            File.WriteAllText(script, text.Replace("return ", "return \"edited \" + "));
            app.Boxes();
            app.Raise("butResetScript");
            Assert.Contains("重新加载Script脚本完成！", app.Boxes());
            channel = app.Originate();
            Assert.True(app.Has("lstPythonAstEvent", "Result -- DialEvent edited DialEvent " + channel));
            app.Raise("butHangup2");
        }
        finally
        {
            // Restores and reloads the original even on failure, so later tests see the unedited
            // script.
            File.WriteAllText(script, text);
            app.Raise("butResetScript");
        }
    }
}
