/*
 * Tests of the command tab. They cover running an AMI command and showing its output lines,
 * command history, the empty-command check, loading help, users and the dialplan tree, and
 * copying, saving and clearing results.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[Collection("app")]
public class CommandTests
{
    readonly App app;
    public CommandTests(App app) { this.app = app; }

    [Fact]
    public void Command_RunsShowsResultKeepsHistoryAndReusesLine()
    {
        app.Connect();
        app.Raise("btnCommandDispClear");
        // Choosing the first preset fills the command box with "core show help".
        app.Ui(() => app.Get<ComboBox>("cboCommand").SelectedIndex = 0);
        Assert.Equal("core show help", app.Ui(() => app.Get<TextBox>("txtCommand").Text));
        app.SetText("txtCommand", "sip show users");
        app.Raise("btnCommand");
        string[] lines = app.Items("lstCommandResult");
        // The header line starts with "***执行命令:", and the stub's user rows follow, with 6012 at
        // index 2.
        Assert.Equal("***执行命令:sip show users", lines[0]);
        Assert.StartsWith("6012", lines[2]);
        Assert.Equal(6, lines.Length);                       //--END COMMAND-- 不显示
        // The newest command goes to the top of the history.
        Assert.Equal("sip show users", app.Ui(() => app.Get<ComboBox>("cboCommandHistory").Items[0]));
        // Double-clicking a result line copies it into the command box.
        app.DoubleClick("lstCommandResult", 2);
        Assert.Equal(lines[2], app.Ui(() => app.Get<TextBox>("txtCommand").Text));
        app.Raise("btnCommandClear");
        Assert.Equal("", app.Ui(() => app.Get<TextBox>("txtCommand").Text));
    }

    [Fact]
    public void Command_EmptyIsRefused()
    {
        app.Raise("btnCommandDispClear");
        // A whitespace-only command counts as empty. It gets a message box and lists nothing.
        app.SetText("txtCommand", "  ");
        app.Boxes();
        app.Raise("btnCommand");
        Assert.Contains("执行的命令不能为空！", app.Boxes());
        Assert.Empty(app.Items("lstCommandResult"));
    }

    [Fact]
    public void HelpUsersAndDialplan_AreLoaded()
    {
        app.Connect();
        app.Raise("btnHelpLoad");
        Assert.Contains(app.Items("lstHelp"), s => s.StartsWith("dialplan show"));
        app.Raise("btnUsersLoad");
        Assert.Equal(5, app.Items("lstAmiUsers").Length);
        app.Raise("btnDialplanReload");
        TreeNode root = app.Ui(() => app.Get<TreeView>("tvDialplan").Nodes[0]);
        Assert.Equal(new[] { "1-[ Context 'default' created by 'pbx_config' ]", "2-[ Context 'dp_601-dialplan' created by 'pbx_config' ]" },
            app.Ui(() => root.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
        // The root's children are the numbered contexts. The first context, default, has four
        // children. "加载完毕" is the finished status.
        Assert.Equal(4, app.Ui(() => root.Nodes[0].Nodes.Count));
        Assert.Equal("加载完毕", app.Ui(() => app.Get<Label>("lblDialplanStatus").Text));
    }

    [Fact]
    public void CommandResults_CopiedSavedAndCleared()
    {
        app.Raise("btnCommandDispClear");
        app.Ui(() => { app.Get<ListBox>("lstCommandResult").Items.Add("line 1"); app.Get<ListBox>("lstCommandResult").Items.Add("line 2"); });
        app.Raise("btnCommandMsgCopy");
        // Every item is followed by CRLF, including the last one.
        Assert.Equal("line 1\r\nline 2\r\n", app.Ui(() => Clipboard.GetText()));
        // CloseModals types this unique path into the Save dialog.
        app.SaveFileName = Path.Combine(Path.GetTempPath(), "belvalor-result-" + System.Guid.NewGuid().ToString("N") + ".txt");
        app.Boxes();
        app.Raise("btnListCommandToFile");
        Assert.Contains("文件生成完毕", app.Boxes());
        // The file holds the same text plus one more NewLine.
        Assert.Equal("line 1\r\nline 2\r\n" + System.Environment.NewLine, File.ReadAllText(app.SaveFileName));
        app.Raise("btnCommandDispClear");
        Assert.Empty(app.Items("lstCommandResult"));
    }
}
