/*
 * A collection fixture shared by every test class marked [Collection("app")]. Its constructor
 * starts the AMI and backend Python stubs, copies the scripts, drops the cdr table and waits for
 * ports 5038 and 8080. Form starts the application on demand. Ui, Get, Call and Raise reach
 * private members of frmMain and its controls by reflection and always run on the UI thread
 * through Invoke. A UI-thread timer records and dismisses dialogs, which Boxes later hands out.
 * Dispose closes the form and then kills the stub processes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BelvaLor;
using MySqlConnector;
using Xunit;

/// <summary>
/// 测试夹具：启动 AMI 和后端替身，像 Program.Main 那样在 STA 线程上运行 frmMain，
/// 并用 UI 线程上的定时器关掉模态的 MessageBox（记下其文字）和保存对话框。
/// 窗口被“退出”测试关闭后，下一次使用时重新启动。
/// </summary>
public class App : IDisposable
{
    /// <summary>
    /// Public and private instance members, because the tests read private fields of frmMain and
    /// call the protected On* methods of controls.
    /// </summary>
    const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
    public readonly string Root, OutDir, EventsFile;
    /// <summary>
    /// The file name that CloseModals types into a Save dialog. A test sets it before clicking a
    /// save button.
    /// </summary>
    public string SaveFileName;
    /// <summary>
    /// Filled by the timer on the UI thread and drained by the test thread, so every access is
    /// locked.
    /// </summary>
    readonly List<string> _boxes = new List<string>();
    readonly List<Process> _stubs = new List<Process>();
    frmMain _form;

    public App()
    {
        OutDir = AppDomain.CurrentDomain.BaseDirectory;
        Root = OutDir;
        // Walks up from the output directory to the first folder that holds "stubs". The trailing
        // '/' is trimmed so that GetDirectoryName drops a whole folder each step.
        while (!Directory.Exists(Path.Combine(Root, "stubs")))
        {
            Root = Path.GetDirectoryName(Root.TrimEnd('/'));
        }
        // A unique temp file per run. The backend stub is handed this path, and ForwardTests read
        // it to see what was posted.
        EventsFile = Path.Combine(Path.GetTempPath(), "belvalor-events-" + Guid.NewGuid().ToString("N") + ".log");
        Stub("asterisk_ami.py");
        Stub("backend_http.py", "--events", EventsFile);
        //frmMain 从 Application.StartupPath（测试宿主的目录）读脚本
        CopyDir(Path.Combine(OutDir, "Script"), Path.Combine(Application.StartupPath, "Script"));
        // Dropping the table lets StartTests prove that the form's init script created it.
        Sql("DROP TABLE IF EXISTS cdr");
        // Waits up to 10 s for the AMI stub (5038) and the backend stub (8080). The result is not
        // checked here.
        Until(() => Port(5038) && Port(8080), 10000);
    }

    public void Stub(string script, params string[] args)
    {
        // Each argument is quoted, so a value with spaces such as "BelvaLor V2.0" stays one
        // argument. Each started process is kept so Dispose can kill it, including stubs started
        // later by tests.
        ProcessStartInfo psi = new ProcessStartInfo("python3", Path.Combine(Root, "stubs", script) + " " + string.Join(" ", args.Select(a => "\"" + a + "\"")));
        psi.UseShellExecute = false;
        _stubs.Add(Process.Start(psi));
    }

    public static void CopyDir(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string f in Directory.GetFiles(from))
        {
            // Copies only the top-level files and overwrites existing ones.
            File.Copy(f, Path.Combine(to, Path.GetFileName(f)), true);
        }
    }

    public static bool Port(int port)
    {
        // A connect attempt is the readiness probe, and the client is closed at once.
        try { using (new System.Net.Sockets.TcpClient("127.0.0.1", port)) return true; }
        catch (System.Net.Sockets.SocketException) { return false; }
    }

    /// <summary>运行中的主窗口；没有时像 Program.Main 一样启动并等到 http api 应答</summary>
    public frmMain Form
    {
        get
        {
            if (_form == null || _form.IsDisposed)
            {
                _form = null;
                // Runs the non-public static Program.Main on its own STA thread. Its message loop
                // keeps that thread alive until the form closes.
                Thread t = new Thread(() => typeof(frmMain).Assembly.GetType("BelvaLor.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
                t.SetApartmentState(ApartmentState.STA);
                t.Start();
                // Waits up to 60 s until the form is open and the API port 8086 answers.
                Assert.True(Until(() => (_form = Application.OpenForms.OfType<frmMain>().FirstOrDefault()) != null && Port(8086), 60000));
                System.Windows.Forms.Timer timer = null;
                // The timer is created on the UI thread. Its Tick then still fires while a modal
                // dialog runs its message loop there, so it can dismiss dialogs that would
                // otherwise block the test.
                _form.Invoke(new Action(() =>
                {
                    timer = new System.Windows.Forms.Timer();
                    timer.Interval = 100;
                    timer.Tick += CloseModals;
                    timer.Start();
                }));
            }
            return _form;
        }
    }

    void CloseModals(object sender, EventArgs e)
    {
        // Iterates over a snapshot, because clicking a button closes forms and changes OpenForms.
        // A form with a msgbox_text field has its text recorded and its OK/Yes button clicked. A
        // form with a Save button gets SaveFileName and is saved. Any other form is left open.
        foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
        {
            FieldInfo fi = f.GetType().GetField("msgbox_text", All);
            List<Control> ctls = f.Controls.Cast<Control>().ToList();
            Button ok = ctls.OfType<Button>().FirstOrDefault(b => b.Text == "OK" || b.Text == "Yes" || b.Text == "Save");
            if (fi != null)
            {
                lock (_boxes) { _boxes.Add((string)fi.GetValue(f)); }
            }
            else if (ok != null && ok.Text == "Save")
            {
                // The file-name box is the combo box in DropDown style.
                ctls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = SaveFileName;
            }
            else
            {
                continue;
            }
            ok.PerformClick();
        }
    }

    /// <summary>到目前为止关掉的 MessageBox 文字，并清空</summary>
    public string Boxes()
    {
        lock (_boxes)
        {
            string s = string.Join("\n", _boxes);
            _boxes.Clear();
            return s;
        }
    }

    /// <summary>
    /// Polls every 100 ms. The condition is checked before the deadline, so a condition that is
    /// already true returns at once. False comes back only once the deadline has passed while the
    /// condition is still false.
    /// </summary>
    public static bool Until(Func<bool> cond, int ms = 15000)
    {
        DateTime end = DateTime.Now.AddMilliseconds(ms);
        while (!cond())
        {
            if (DateTime.Now > end) return false;
            Thread.Sleep(100);
        }
        return true;
    }

    /// <summary>
    /// Invoke blocks until the delegate has run on the UI thread. Touching Form may first start the
    /// application.
    /// </summary>
    public T Ui<T>(Func<T> f) { return (T)Form.Invoke(f); }

    public void Ui(Action a) { Form.Invoke(a); }

    /// <summary>frmMain 的私有字段（控件等）</summary>
    public T Get<T>(string name) { return (T)typeof(frmMain).GetField(name, All).GetValue(Form); }

    /// <summary>在 UI 线程上调用 frmMain 的私有方法</summary>
    public object Call(string method, params object[] args)
    {
        return Ui(() => typeof(frmMain).GetMethod(method, All).Invoke(Form, args));
    }

    /// <summary>经控件自身的事件触发挂接的处理方法（OnClick、OnMouseDoubleClick …）</summary>
    public void Raise(string control, string on = "OnClick", EventArgs e = null)
    {
        object c = Get<object>(control);
        // Calling the control's own On* method runs every handler attached to that event, as a
        // real click would. A null e becomes EventArgs.Empty.
        Ui(() => c.GetType().GetMethod(on, All).Invoke(c, new object[] { e ?? EventArgs.Empty }));
    }

    public void DoubleClick(string list, int index)
    {
        // The selection is set first, because the double-click handlers read the selected item.
        Ui(() => Get<ListBox>(list).SelectedIndex = index);
        Raise(list, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
    }

    public void SetText(string control, string text) { Ui(() => Get<Control>(control).Text = text); }

    public string[] Items(string list) { return Ui(() => Get<ListBox>(list).Items.Cast<object>().Select(o => o.ToString()).ToArray()); }

    /// <summary>
    /// Waits up to the default 15 s for a matching item.
    /// </summary>
    public bool Has(string list, string text) { return Until(() => Items(list).Any(s => s.Contains(text))); }

    /// <summary>未连接时点 连接Ami，等到连接上</summary>
    public void Connect()
    {
        // Clicks only when disconnected, then waits until the label reads "已连接".
        if (!Get<Asterisk.NET.Manager.ManagerConnection>("manager").IsConnected())
        {
            Raise("butConnect");
        }
        Assert.True(Until(() => Ui(() => Get<Label>("lblAmiConnectState").Text) == "已连接"));
    }

    /// <summary>点 呼叫 发起 6012 → 6052 的通话，返回主叫通道名</summary>
    public string Originate()
    {
        Connect();
        // With the redirect test box checked, the form fills txtRedirectChannel with the caller's
        // channel. The box is cleared first, so the wait below sees only the channel from this
        // call.
        Ui(() => Get<CheckBox>("chkRedirectTest").Checked = true);
        SetText("txtRedirectChannel", "");
        Raise("butOriginateAction");
        Assert.True(Until(() => Ui(() => Get<TextBox>("txtRedirectChannel").Text) != ""));
        return Ui(() => Get<TextBox>("txtRedirectChannel").Text);
    }

    public string Http(string query, bool post = false)
    {
        using (WebClient wc = new WebClient())
        {
            wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            // Trim drops the trailing line break of the reply. POST sends the query as a form
            // body.
            return (post ? wc.UploadString("http://127.0.0.1:8086/", query) : wc.DownloadString("http://127.0.0.1:8086/?" + query)).Trim();
        }
    }

    public static object Sql(string sql, params object[] args)
    {
        // Uses the app's own MySqlConnStr setting. Arguments are bound in order as @p0, @p1 and so
        // on.
        using (MySqlConnection conn = new MySqlConnection(myClass.clsPubConstant.m_GetAppConfig("MySqlConnStr")))
        using (MySqlCommand cmd = new MySqlCommand(sql, conn))
        {
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
            conn.Open();
            return cmd.ExecuteScalar();
        }
    }

    public string ErrorLog()
    {
        // Today's error log. An empty string comes back if nothing has been logged yet today.
        string f = Path.Combine(OutDir, "Log", "Error_" + DateTime.Now.ToString("yyyyMMdd") + ".txt");
        return File.Exists(f) ? File.ReadAllText(f) : "";
    }

    public void Dispose()
    {
        if (_form != null && !_form.IsDisposed)
        {
            _form.BeginInvoke(new Action(() => _form.Close()));      //同“退出”：确认框由定时器点“是”
            // Waits up to 10 s for the close, then kills the stubs whether or not the form closed.
            Until(() => _form.IsDisposed, 10000);
        }
        foreach (Process p in _stubs) p.Kill();
    }
}

/// <summary>
/// xUnit builds one App for the whole collection, and runs the classes in it one after another
/// rather than in parallel.
/// </summary>
[CollectionDefinition("app")]
public class AppCollection : ICollectionFixture<App> { }
