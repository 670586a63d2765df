/*
 * A desktop window that links an Asterisk Manager Interface (AMI) connection to three other
 * things: a local HTTP command endpoint, an HTTP event hook and Python event hooks. Load reads the
 * configuration, wires the AMI handlers, loads three Python scripts and starts the HTTP listener;
 * the AMI login happens only when the Connect button is pressed. AMI events arrive on the
 * library's thread and are moved to the UI thread with Invoke. There they are shown in list boxes,
 * applied to the SIP extension list and passed to m_AstEvent, which starts one worker thread per
 * matching hook. A dictionary keyed by UniqueId carries MixMonitor recording names from NewExten
 * events to the matching CDR.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using Asterisk.NET.Manager;
using Asterisk.NET.Manager.Action;
using Asterisk.NET.Manager.Event;
using Asterisk.NET.Manager.Response;
using System.IO;     //写文件操作必须引用此类库定义
using myClass;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace BelvaLor
{
    /// <summary>
    /// 系统主窗体模块
    /// </summary>
    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// 该构造函数为系统主窗体模块的构造函数
        /// </summary>
        public frmMain()
        {
            // Only the designer controls are built here; everything else is set up in
            // frmMain_Load, which needs these controls to exist already.
            InitializeComponent();

        }

        #region 变量定义
        /// <summary>
        /// These delegate shapes are used with Control.Invoke to move each AMI event from the
        /// library's thread onto the UI thread; the object-typed one serves the unhandled-event
        /// path, where the event type varies.
        /// </summary>
        delegate void Ami_Manager_AstEvent(object sender, object e);                                        //定义Asterisk Manager unhandledEvent 的delegate
        delegate void Ami_Manager_Cdr(object sender, CdrEvent e);                                           //定义Asterisk Manager cdrEvent 的delegate
        delegate void Ami_Manager_ConnectionState(object sender, ConnectionStateEvent e);                   //定义Asterisk Manager ConnectionState 的delegate
        delegate void Ami_Manager_DialEvent(object sender, DialEvent e);                                    //定义Asterisk Manager DialEvent 的delegate        
        delegate void Ami_Manager_ExtensionStatus(object sender, ExtensionStatusEvent e);                   //定义Asterisk Manager ExtensionStatus 的delegate
        delegate void Ami_Manager_PeerEntry(object sender, PeerEntryEvent e);                               //定义Asterisk Manager PeerEntry 的delegate
        delegate void Ami_Manager_PeerStatus(object sender, PeerStatusEvent e);                             //定义Asterisk Manager PeerStatus 的delegate
        /// <summary>
        /// One detail window is reused for double-clicked list entries; m_ShowMsg creates a new one
        /// after the user has closed it.
        /// </summary>
        private frmMsg frmMessage;                                                                          //消息框Form
        /// <summary>
        /// Used by each text display method to call itself again on the UI thread, and by the
        /// version check callback for the same purpose.
        /// </summary>
        delegate void ReceiveMsgModel(string TcpMsg);                                                       //定义ReceiveMsgModel 的delegate
        delegate void ReceiveMsgErrorModel(string TcpMsgError);                                             //定义ReceiveMsgError 的delegate
        /// <summary>
        /// Created in m_AsteriskInit and used by every AMI action; it stays null until then, which
        /// the closing and timer code check for.
        /// </summary>
        ManagerConnection manager = null;                                                                   //与Asterisk通讯的manager
        /// <summary>
        /// These shapes carry unpacked NewState and Bridge fields to the UI thread through
        /// Invoke_Event_NewState and Invoke_Event_Bridge.
        /// </summary>
        delegate void ReceiveAsteriskEvent(string strAgentName, string strAgentStatus);
        delegate void ReceiveAsteriskNewStateEvent(string strChannel, string strChannelState, string strAgentStatus, string strCallerId);
        delegate void ReceiveAsteriskBridgeEvent(string strBridgeState, string strCallerId1, string strCallerId2, string strChannel1, string strChannel2);
        delegate void ListenPostModel(string strData);
        /// <summary>
        /// Set once in Load; on each clock tick lblRunTime shows the time elapsed since this value.
        /// </summary>
        DateTime StartRunTime;
        /// <summary>
        /// Script texts filled by m_InitPythonScript; the reload button replaces them in place, so
        /// later events run the new text.
        /// </summary>
        string _strInitPython_PythonScript;                                                                 //初始化Python脚本
        string _strCdrEvent_PythonScript;                                                                   //注册cdrEvent Python脚本
        string _strAstEvent_PythonScript;                                                                   //Asterisk事件通知Python脚本
        /// <summary>
        /// Date (yyyyMMdd) of the last daily clear of _dictRecordFile; it is empty until the first
        /// clear, so the first tick in the ResetTime minute always clears.
        /// </summary>
        string _strResetDate = "";
        /// <summary>
        /// Number of seconds between AMI checks. Load overwrites it from App.config, and a value of
        /// 0 or less disables the check timer; _intCheckAmiConnectCurrentValue counts ticks toward
        /// it.
        /// </summary>
        int _intCheckAmiConnectTimeLen = 300;
        int _intCheckAmiConnectCurrentValue = 0;
        /// <summary>
        /// Written by NewExten on the AMI thread and read, removed and cleared on the UI thread, so
        /// every access locks on the dictionary itself. An entry whose CDR never arrives stays
        /// until the daily clear.
        /// </summary>
        Dictionary<string, string> _dictRecordFile = new Dictionary<string, string>();                      //保存录音文件名称对应UicqueId的对照表
        /// <summary>
        /// Created and started in m_HttpServerStart and closed when the form closes.
        /// </summary>
        myClass.clsHttpServer myHttpServer;                                                                 //http api 服务器
        #endregion

        #region 控件定义
        private System.Windows.Forms.Label lblAmiConnectState;
        private System.Windows.Forms.Timer timerAmiConnectStatus;
        private System.Windows.Forms.Label lblTcpPort2;
        private System.Windows.Forms.Label lblRunTime;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Timer timerDateTime;
        private System.Windows.Forms.Button butResetScript;
        private System.Windows.Forms.Button butExit;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListView lvwSipExtensionList;
        private System.Windows.Forms.TabControl lstHttpEvent;
        private System.Windows.Forms.TabPage tabAmiMsg;
        private System.Windows.Forms.GroupBox gbxAmiMsg;
        private System.Windows.Forms.ListBox lstAmiMsg;
        private System.Windows.Forms.TabPage tabAmiTest;
        private System.Windows.Forms.GroupBox grbAmiTest;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtCommand;
        private System.Windows.Forms.Button btnCommand;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cboCommand;
        private System.Windows.Forms.Button butOriginateAction;
        private System.Windows.Forms.TextBox txtExten;
        private System.Windows.Forms.TextBox txtCallerid;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDialContext;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox cboCommandHistory;
        private System.Windows.Forms.Button btnCommandClear;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button butDisconnect;
        private System.Windows.Forms.Button butConnect;
        private System.Windows.Forms.TextBox txtAmiPwd;
        private System.Windows.Forms.TextBox txtAmiUser;
        private System.Windows.Forms.TextBox txtAmiPost;
        private System.Windows.Forms.TextBox txtAmiIP;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TabPage tabSipExtTelList;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button butShowSipList;
        private System.Windows.Forms.Button butCheckAmiConnectStatus;
        private System.Windows.Forms.CheckBox chkRedirectTest;
        private System.Windows.Forms.TextBox txtRedirectNumber;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtRdrtDialplan;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtRedirect;
        private System.Windows.Forms.TextBox txtRedirectChannel;
        private System.Windows.Forms.Button butRedirectAction;
        private System.Windows.Forms.Button butAstHelp;
        private System.Windows.Forms.Button btnAmiMsgClear;
        private System.Windows.Forms.CheckBox chkEventLog;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TabControl tabAmiList;
        private System.Windows.Forms.TabPage tpCommandRst;
        private System.Windows.Forms.Button btnCommandMsgCopy;
        private System.Windows.Forms.Button btnListCommandToFile;
        private System.Windows.Forms.Button btnCommandDispClear;
        private System.Windows.Forms.ListBox lstCommandResult;
        private System.Windows.Forms.TabPage tpDialplan;
        private System.Windows.Forms.Button btnDialplanReload;
        private System.Windows.Forms.TreeView tvDialplan;
        private System.Windows.Forms.Label lblDialplanStatus;
        private System.Windows.Forms.TabPage tpHelp;
        private System.Windows.Forms.Button btnHelpLoad;
        private System.Windows.Forms.ListBox lstHelp;
        private System.Windows.Forms.TabPage tpUsers;
        private System.Windows.Forms.Button btnUsersLoad;
        private System.Windows.Forms.ListBox lstAmiUsers;
        private System.Windows.Forms.Button butShowConfig;
        private System.Windows.Forms.ListBox lstHttpAstEvent;
        private System.Windows.Forms.ListBox lstPythonAstEvent;
        private System.Windows.Forms.ComboBox cboRedirectParam;
        private System.Windows.Forms.Button butHangup2;
        private System.Windows.Forms.Button butHangup;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtExtTel;
        private System.Windows.Forms.Button butGetVar;
        private System.Windows.Forms.TabPage tabVersion;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.ListBox lstWebApi;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region 加载
        /// <summary>
        /// The startup order matters: config is read before the AMI fields are filled, handlers are
        /// wired before any login, and the scripts are loaded before the init script runs. An
        /// exception at any step jumps to the catch, so the later steps (check timer, HTTP server,
        /// closing the welcome window) do not run.
        /// </summary>
        private void frmMain_Load(object sender, System.EventArgs e)
        {
            try
            {
                //加载欢迎界面
                frmWelcom frm = new frmWelcom();
                // The welcome window shows progress lines and is closed at the end of a successful
                // load.
                frm.Show();
                frm.m_WriteMsg("Application Initing...    \n");

                //为ListView添加自定义列标题
                System.Windows.Forms.ImageList imageListSmall = new System.Windows.Forms.ImageList();  //定义ListView背景颜色
                // An image list of 1x15 images only sets the row height; no images are drawn.
                imageListSmall.ImageSize = new System.Drawing.Size(1, 15);
                lvwSipExtensionList.SmallImageList = imageListSmall;                                   //设置图片大小
                lvwSipExtensionList.GridLines = false;                                                 //设置格子线，设为true会出现格子线
                lvwSipExtensionList.FullRowSelect = true;
                lvwSipExtensionList.View = System.Windows.Forms.View.Details;
                lvwSipExtensionList.Scrollable = true;
                lvwSipExtensionList.MultiSelect = false;
                lvwSipExtensionList.HeaderStyle = ColumnHeaderStyle.Clickable;
                lvwSipExtensionList.BackColor = Color.FromArgb(58, 153, 102);                          //ListView背景颜色
                lvwSipExtensionList.ForeColor = Color.FromArgb(250, 235, 215);                         //ListView字体颜色

                // Clear also removes the columns, so all five are added again. Column 0 is a
                // narrow spacer, and m_ShowSipExtensionStatus reads ExtTel, Status, IpAddress and
                // IpPort by subitem index 1 to 4.
                lvwSipExtensionList.Clear();                                                           //清空ListView
                lvwSipExtensionList.Columns.Add("  ", 10, HorizontalAlignment.Center);
                lvwSipExtensionList.Columns.Add("ExtTel", 120, HorizontalAlignment.Center);
                lvwSipExtensionList.Columns.Add("Status", 160, HorizontalAlignment.Center);
                lvwSipExtensionList.Columns.Add("IpAddress", 160, HorizontalAlignment.Center);
                lvwSipExtensionList.Columns.Add("IpPort", 100, HorizontalAlignment.Center);
                lvwSipExtensionList.Visible = true;                                                    //设置ListView中列的标题可见
                lvwSipExtensionList.Columns[0].TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                lvwSipExtensionList.Columns[1].TextAlign = System.Windows.Forms.HorizontalAlignment.Center;


                // Preset commands; picking one copies it into txtCommand through
                // cboCommand_SelectedIndexChanged.
                cboCommand.Items.Add("core show help");
                cboCommand.Items.Add("dialplan show");
                cboCommand.Items.Add("dialplan add include <context> into <context>");
                cboCommand.Items.Add("dialplan remove extension 12345@dp_602-dialplan 2");

                // Loads clsConfig's static values, which the following lines and the later
                // handlers read.
                myClass.clsConfig.Init();

                txtAmiIP.Text = myClass.clsConfig.AmiIp;
                txtAmiPost.Text = myClass.clsConfig.AmiPort.ToString();
                txtAmiUser.Text = myClass.clsConfig.AmiUser;
                txtAmiPwd.Text = myClass.clsConfig.AmiPwd;

                // The window title comes from App.config and also serves as the version string
                // sent to the version check.
                this.Text = myClass.clsPubConstant.m_GetAppConfig("AppName");

                StartRunTime = DateTime.Now;
                // Fills the clock labels now instead of waiting for the first timer tick.
                timerDateTime_Tick(sender, e);

                frm.m_WriteMsg("Init App.config                 [Ok]\n");

                // Starts a background thread; its result arrives later through
                // Thread_CheckVersionNumber_CallBack.
                m_CheckVersionNumber(this.Text);

                // The version page is a configured URL shown in the version tab, the same tab the
                // version callback switches to.
                Uri url = new Uri(myClass.clsConfig.BelvaLorHtmlUrl);
                this.webBrowser1.Url = url;

                frm.m_WriteMsg("Init CheckVersionNumber         [Ok]\n");

                //初始化Asterisk连接
                m_AsteriskInit();
                frm.m_WriteMsg("Init Asterisk AMI               [Ok]\n");

                //初始化执行python脚本
                m_InitPythonScript();
                // The init script runs right after m_InitPythonScript has filled
                // _strInitPython_PythonScript; the text it returns is shown as the status in
                // brackets.
                myClass.clsRunPythonScript iPython = new myClass.clsRunPythonScript(this._strInitPython_PythonScript);
                string strRlt = iPython.m_Run_InitPython();
                frm.m_WriteMsg("Init PythonScript               [" + strRlt + "]\n");

                // int.Parse throws on a missing or non-numeric value, and the catch then skips the
                // rest of Load.
                this._intCheckAmiConnectTimeLen = int.Parse(myClass.clsPubConstant.m_GetAppConfig("CheckAmiConnectTimeLen"));
                if (this._intCheckAmiConnectTimeLen > 0)
                {
                    // The timer ticks once a second and timerAmiConnectStatus_Tick counts ticks
                    // against _intCheckAmiConnectTimeLen; a value of 300, for example, gives one
                    // check every five minutes.
                    this.timerAmiConnectStatus.Enabled = true;
                    this.timerAmiConnectStatus.Interval = 1000;
                    this._intCheckAmiConnectCurrentValue = 0;
                }
                else
                {
                    this.timerAmiConnectStatus.Enabled = false;
                }

                //启动HttpServer
                m_HttpServerStart();

                frm.m_WriteMsg("Initialization              [Ok]\n");
                frm.m_WriteMsg("...\n");
                frm.Close();


            }
            catch (System.Exception ex)
            {
                // Startup failures are reported and logged, but the main window stays open.
                MessageBox.Show("BelvaLor启动时发生异常,请确认连接参数正确后，重新启动！ " + ex.Message.ToString());
                myClass.clsLogHelper.m_CreateErrorLogTxt("frmMain_Load frmMain加载 时出错！",
                    "BelvaLor 启动失败",
                    ex.Message.ToString());

            }
        }
        #endregion

        #region 退出
        /// <summary>
        /// Asks for confirmation first. Only on Yes does it log off AMI (when connected), stop the
        /// HTTP listener and let the form close.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult dr = MessageBox.Show("是否退出系统?", "消息", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.No)
            {
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;


                // Logoff is sent only on a live connection; the other cases are just logged.
                if (this.manager != null)
                {
                    if (this.manager.IsConnected() == true)
                    {
                        this.m_AsteriskLogoff();
                    }
                    else
                    {
                        myClass.clsLogHelper.m_CreateErrorLogTxt("frmMain,frmMain_FormClosing", " this.manager.IsConnected() 返回 false ", "");
                    }
                }
                else
                {
                    myClass.clsLogHelper.m_CreateErrorLogTxt("frmMain,frmMain_FormClosing", " this.manager == null ", "");
                }



                //关闭Http服务
                m_HttpServerStop();

                myClass.clsLogHelper.m_CreateErrorLogTxt("BelvaLor", "成功退出", "");
            }

        }
        #endregion



        #region Asterisk初始化

        /// <summary>
        /// 初始化Asterisk设置。
        /// </summary>
        /// ----------------------------------------------------------------
        public void m_AsteriskInit()
        {
            // Creates the connection object and subscribes the handlers without connecting. Login
            // happens later in m_AsteriskLogin, so every handler is in place before the first
            // event arrives.
            try
            {
                manager = new ManagerConnection();
                manager.FireAllEvents = true;

                //创建事件处理方法   
                manager.Cdr += new CdrEventHandler(manager_Cdr);
                manager.ConnectionState += new ConnectionStateEventHandler(manager_ConnectionState);
                manager.Dial += new DialEventHandler(manager_Dial);
                manager.ExtensionStatus += new ExtensionStatusEventHandler(manager_ExtensionStatus);

                // The Bridge, NewExten and NewState handlers display and forward their events;
                // NewExten also captures recording file names.
                manager.Bridge += new BridgeEventHandler(manager_Bridge);
                manager.NewExten += new NewExtenEventHandler(manager_NewExten);
                manager.NewState += new NewStateEventHandler(manager_NewState_Events);

                manager.PeerEntry += new PeerEntryEventHandler(manager_PeerEntry);
                manager.PeerStatus += new PeerStatusEventHandler(manager_PeerStatus);
                
                // Events that have no specific handler arrive here and still reach m_AstEvent, so
                // the HTTP and Python hooks can match them by type name.
                manager.UnhandledEvent += new ManagerEventHandler(manager_UnhandledEvent);

            }
            catch (Exception ex)
            {
                MessageBox.Show("m_AsteriskInit初始化出错！ " + ex.Message);
                myClass.clsLogHelper.m_CreateErrorLogTxt("frMain m_AsteriskInit",
                    "Asterisk 初始化时发生异常",
                    ex.Message);

            }


        }
        #endregion

        #region 登入到Asterisk
        /// <summary>
        /// 登入到Asterisk
        /// </summary>
        /// ----------------------------------------------------------------
        public void m_AsteriskLogin()
        {
            // The connection settings come from the text boxes, not from clsConfig; they are saved
            // to config only after a ConnectEvent confirms them. A non-numeric port makes
            // int.Parse throw, and that is only logged, with no message to the user.
            try
            {

                manager.Hostname = this.txtAmiIP.Text;
                manager.Port = int.Parse(this.txtAmiPost.Text);
                manager.Username = this.txtAmiUser.Text;
                manager.Password = this.txtAmiPwd.Text;

                manager.Login();

            }
            catch (Exception ex)
            {
                myClass.clsLogHelper.m_CreateErrorLogTxt("frmMain m_AsteriskLogin", ex.Message, "");
            }
        }

        /// <summary>
        /// 退出Asterisk
        /// </summary>
        /// ----------------------------------------------------------------
        public void m_AsteriskLogoff()
        {
            try
            {
                // Any exception is only logged.
                manager.Logoff();
            }
            catch (Exception ex)
            {
                myClass.clsLogHelper.m_CreateErrorLogTxt("frmMain m_AsteriskLogoff", ex.Message, "");
            }
        }

        /// <summary>
        /// Runs on the AMI library's thread; Invoke is synchronous, so that thread waits until
        /// AmiEvent_ConnectionState finishes on the UI thread.
        /// </summary>
        private void manager_ConnectionState(object sender, ConnectionStateEvent e)
        {

            Ami_Manager_ConnectionState _Ami_Manager_ConnectionState = new Ami_Manager_ConnectionState(AmiEvent_ConnectionState);
            this.Invoke(_Ami_Manager_ConnectionState, new object[] { sender, e });


        }

        /// <summary>
        /// Same marshalling for peer list entries, which answer the SIPpeers request.
        /// </summary>
        private void manager_PeerEntry(object sender, PeerEntryEvent e)
        {
            Ami_Manager_PeerEntry _Ami_Manager_PeerEntry = new Ami_Manager_PeerEntry(AmiEvent_PeerEntry);
            this.Invoke(_Ami_Manager_PeerEntry, new object[] { sender, e });
        }

        private void manager_PeerStatus(object sender, PeerStatusEvent e)
        {
            Ami_Manager_PeerStatus _Ami_Manager_PeerStatus = new Ami_Manager_PeerStatus(AmiEvent_PeerStatus);
            this.Invoke(_Ami_Manager_PeerStatus, new object[] { sender, e });
        }

        /// <summary>
        /// Shows the raw event first (m_DisplayAmiMsg does its own marshalling), then hands the
        /// event to m_AstEvent on the UI thread.
        /// </summary>
        private void manager_UnhandledEvent(object sender, ManagerEvent e)
        {

            string str = "uEvent--" + e.ToString();
            m_DisplayAmiMsg(str);


            Ami_Manager_AstEvent _Ami_Manager_AstEvent = new Ami_Manager_AstEvent(AmiEvent_UnhandledEvent);
            this.Invoke(_Ami_Manager_AstEvent, new object[] { sender, e });
        }

        /// <summary>
        /// The CDR is displayed here as received; AmiEvent_Cdr shows it again after the recording
        /// file name has been attached.
        /// </summary>
        private void manager_Cdr(object sender, CdrEvent e)
        {
            string str = "Event--" + e.ToString();
            m_DisplayAmiMsg(str);
            Ami_Manager_Cdr _Ami_Manager_Cdr = new Ami_Manager_Cdr(AmiEvent_Cdr);
            this.Invoke(_Ami_Manager_Cdr, new object[] { sender, e });

        }

        private void manager_ExtensionStatus(object sender, ExtensionStatusEvent e)
        {

            string str = "Event--" + e.ToString();
            m_DisplayAmiMsg(str);

            Ami_Manager_ExtensionStatus _Ami_Manager_ExtensionStatus = new Ami_Manager_ExtensionStatus(AmiEvent_ExtensionStatus);
            this.Invoke(_Ami_Manager_ExtensionStatus, new object[] { sender, e });
        }

        private void manager_Dial(object sender, DialEvent e)
        {
            Ami_Manager_DialEvent _Ami_Manager_DialEvent = new Ami_Manager_DialEvent(AmiEvent_DialEvent);
            this.Invoke(_Ami_Manager_DialEvent, new object[] { sender, e });
        }

        /// <summary>
        /// NewState and Bridge events are unpacked into strings here and sent to the UI thread
        /// through Invoke_Event_NewState and Invoke_Event_Bridge.
        /// </summary>
        private void manager_NewState_Events(object sender, NewStateEvent e)
        {
            string str = "Event--" + e.ToString();
            m_DisplayAmiMsg(str);
            this.Invoke_Event_NewState(e.Channel, e.ChannelStateDesc, e.Privilege, e.CallerIdNum);
        }

        private void manager_Bridge(object sender, BridgeEvent e)
        {
            string str = "Event--" + e.ToString();
            m_DisplayAmiMsg(str);
            this.Invoke_Event_Bridge(e.BridgeState.ToString(), e.CallerId1, e.CallerId2, e.Channel1, e.Channel2);
        }

        /// <summary>
        /// Only NewExten events whose dialplan application is MixMonitor are used; their AppData
        /// begins with the recording file name.
        /// </summary>
        private void manager_NewExten(object sender, NewExtenEvent e)
        {
            string str = "Event: " + e.ToString();
            m_DisplayAmiMsg(str);

            if (e.Application == "MixMonitor")
            {
                // Example: AppData "/rec/123.wav",b finds wav, and Substring up to three
                // characters past it gives "/rec/123.wav with the opening quote, which Replace
                // then removes. For rec.gsm,b there is no wav, so the part before the first comma,
                // rec.gsm, is taken.
                int _iPos = e.AppData.IndexOf("wav");
                string _strRecordFile = _iPos < 0 ? e.AppData.Split(',')[0] : e.AppData.Substring(0, _iPos + 3);    //非 wav 格式时取第一个参数
                _strRecordFile = _strRecordFile.Replace("\"", "");

                lock (this._dictRecordFile)                 //本事件在 AMI 线程上，Cdr 事件和每日复归在界面线程上
                {
                    // A repeated UniqueId overwrites the earlier name and is logged, so the CDR
                    // receives the latest file name.
                    if (this._dictRecordFile.ContainsKey(e.UniqueId) == false)
                    {
                        this._dictRecordFile.Add(e.UniqueId, _strRecordFile);
                    }
                    else
                    {
                        this._dictRecordFile[e.UniqueId] = _strRecordFile;
                        myClass.clsLogHelper.m_CreateErrorLogTxt("manager_NewExten 赋录音文件时发现_dictRecordFile字典中已有此UniqueId，此时赋新的录音文件", e.UniqueId, _strRecordFile);
                    }
                }


            }

        }

        /// <summary>
        /// Passes the NewState fields to Event_NewState on the UI thread, with Privilege as the
        /// third argument.
        /// </summary>
        void Invoke_Event_NewState(string strChannel, string strChannelStateDesc, string strPrivilege, string strCallerId)
        {
            ReceiveAsteriskNewStateEvent _ReceiveAsteriskNewStateEvent = new ReceiveAsteriskNewStateEvent(Event_NewState);
            this.Invoke(_ReceiveAsteriskNewStateEvent, new object[] { strChannel, strChannelStateDesc, strPrivilege, strCallerId });
        }

        /// <summary>
        /// Passes the Bridge state, both caller IDs and both channels to Event_Bridge on the UI
        /// thread.
        /// </summary>
        void Invoke_Event_Bridge(string strBridgeState, string strCallerId1, string strCallerId2, string strChannel1, string strChannel2)
        {
            ReceiveAsteriskBridgeEvent _ReceiveAsteriskBridgeEvent = new ReceiveAsteriskBridgeEvent(Event_Bridge);
            this.Invoke(_ReceiveAsteriskBridgeEvent, new object[] { strBridgeState, strCallerId1, strCallerId2, strChannel1, strChannel2 });
        }


        /// <summary>
        /// Sets the connection label from the event's runtime type name and its Reconnect flag.
        /// With Reconnect true, both ConnectEvent and DisconnectEvent show connected. Otherwise a
        /// ConnectEvent shows connected, requests the SIP peer list and saves every connection
        /// field that differs from the stored value to clsConfig and App.config; a DisconnectEvent
        /// shows disconnected and is logged.
        /// </summary>
        private void AmiEvent_ConnectionState(object sender, ConnectionStateEvent e)
        {
            try
            {
                m_DisplayAmiMsg("Event--" + e.ToString());
                m_AstEvent(e);

                // The branch is chosen by comparing type names; connection events with any other
                // type name leave the label unchanged.
                string _strConnectionType = e.GetType().Name;
                string _strReconnect = e.Reconnect.ToString();
                if (_strConnectionType == "ConnectEvent" || _strConnectionType == "DisconnectEvent")
                {
                    if (_strReconnect == "True")
                    {
                        this.lblAmiConnectState.Text = "已连接";
                        this.lblAmiConnectState.ForeColor = Color.LimeGreen;

                    }
                    else
                    {
                        if (_strConnectionType == "ConnectEvent")
                        {
                            this.lblAmiConnectState.Text = "已连接";
                            this.lblAmiConnectState.ForeColor = Color.LimeGreen;

                            // SIPPeersAction is answered with PeerEntry events, which
                            // AmiEvent_PeerEntry turns into rows, so the list is refilled after
                            // every fresh connection.
                            m_AMI_ShowSipList();

                            if (this.txtAmiIP.Text != myClass.clsConfig.AmiIp)
                            {
                                myClass.clsConfig.AmiIp = this.txtAmiIP.Text;
                                myClass.clsPubConstant.m_SetAppConfig("AmiIp", this.txtAmiIP.Text);
                            }
                            if (this.txtAmiPost.Text != myClass.clsConfig.AmiPort.ToString())
                            {
                                myClass.clsConfig.AmiPort = int.Parse(this.txtAmiPost.Text);
                                myClass.clsPubConstant.m_SetAppConfig("AmiPort", this.txtAmiPost.Text);
                            }
                            if (this.txtAmiUser.Text != myClass.clsConfig.AmiUser)
                            {
                                myClass.clsConfig.AmiUser = this.txtAmiUser.Text;
                                myClass.clsPubConstant.m_SetAppConfig("AmiUser", this.txtAmiUser.Text);
                            }
                            if (this.txtAmiPwd.Text != myClass.clsConfig.AmiPwd)
                            {
                                myClass.clsConfig.AmiPwd = this.txtAmiPwd.Text;
                                myClass.clsPubConstant.m_SetAppConfig("AmiPwd", this.txtAmiPwd.Text);
                            }


                        }
                        else
                        {
                            this.lblAmiConnectState.Text = "已断开";
                            this.lblAmiConnectState.ForeColor = Color.Red;

                            myClass.clsLogHelper.m_CreateErrorLogTxt(
                                "AmiEvent_ConnectionState ( ConnectionType:" + _strConnectionType + " ConnectionState:" + _strReconnect + " )",
                                "连接状态事件 发出 已断开事件",
                                "");
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                myClass.clsLogHelper.m_CreateErrorLogTxt("frmMain m_DisplayAmiMsg Asterisk 收到 AMI 消息事件 时出错！ ",
                    ex.Message.ToString(),
                    "");
            }
        }


        /// <summary>
        /// Sends events that have no dedicated handler to the shared hook dispatcher.
        /// </summary>
        private void AmiEvent_UnhandledEvent(object sender, object e)
        {

            m_AstEvent(e);

        }

        /// <summary>
        /// Shared dispatcher, run on the UI thread for every displayed event. When redirect capture
        /// is on, it first copies a channel name into txtRedirectChannel. It then starts a worker
        /// thread for the HTTP post and another for the Python hook whenever the event's type name
        /// appears in the matching config string. Both checks are substring matches: http_AstEvents
        /// "DialEvent,CdrEvent", for example, matches DialEvent and CdrEvent.
        /// </summary>
        private void m_AstEvent(object e)
        {
            //类似 获取字符串  例如  Event:  UnhandledEvent,SubEvent:Begin,Channel:SIP/6042-0000001f,CallerId:6042,CallerIdNum:<unknown>,CallerIdName:<unknown>,ConnectedLineNum:6002,ConnectedLineName:<unknown>,Language:,AccountCode:,Context:dp_601-dialplan,Exten:6002,Priority:1,Uniqueid:1404783883.32,Type:Unknown,CoreUniqueid:,Linkedid:1404783883.32

            //AmiEvent Redirect转移拨打
            if (this.chkRedirectTest.Checked)
            {
                string _strEventMsg = e.ToString();

                // The event's ToString text must contain the filter; the default SubEvent:Begin
                // matches a begin event like the sample above, and an empty filter matches every
                // event.
                if (_strEventMsg.Contains(this.txtRedirect.Text) == true)
                {
                    // Channel mode takes the calling channel from Dial, NewExten or CDR events,
                    // while Destination mode takes the dialled channel from Dial events only;
                    // other event types leave the text box unchanged.
                    if (this.cboRedirectParam.Text == "Channel")
                    {
                        if (e.GetType().Name == "DialEvent")
                        {
                            DialEvent _de = (DialEvent)e;
                            this.txtRedirectChannel.Text = _de.Channel;

                        }
                        else if (e.GetType().Name == "NewExtenEvent")
                        {
                            NewExtenEvent _NewExtenEvent = (NewExtenEvent)e;
                            this.txtRedirectChannel.Text = _NewExtenEvent.Channel;

                        }
                        else if (e.GetType().Name == "CdrEvent")
                        {
                            CdrEvent _CdrEvent = (CdrEvent)e;
                            this.txtRedirectChannel.Text = _CdrEvent.Channel;

                        }
                    }
                    if (this.cboRedirectParam.Text == "Destination")
                    {
                        if (e.GetType().Name == "DialEvent")
                        {
                            DialEvent _de = (DialEvent)e;
                            this.txtRedirectChannel.Text = _de.Destination;

                        }
                    }

                }


            }

            //事件通知PHP ##################################################################################
            {
                string str_AstEvents = myClass.clsConfig.http_AstEvents;
                // An empty setting turns the HTTP hook off. Each matching event gets its own
                // thread, which is not waited on, so several posts can run at once and finish in
                // any order.
                if (str_AstEvents != "")
                {
                    if (str_AstEvents.Contains(e.GetType().Name) == true)
                    {
                        System.Threading.Thread thrAstEventHandler
                            = new System.Threading.Thread(this.m_Http_AstEvent);
                        thrAstEventHandler.Start(e);
                    }
                }
            }
            //事件通知PHP ##################################################################################


            //通知python ##################################################################################
            {
                string str_AstEvents = myClass.clsConfig.py_AstEvents;
                // The Python hook follows the same rule, using py_AstEvents.
                if (str_AstEvents != "")
                {
                    if (str_AstEvents.Contains(e.GetType().Name) == true)
                    {

                        System.Threading.Thread thrAstEventHandler
                            = new System.Threading.Thread(this.m_Python_AstEvent);
                        thrAstEventHandler.Start(e);
                    }
                }
            }
            //通知python ##################################################################################
        }

        /// <summary>
        /// Worker-thread body for the HTTP hook. It serializes the whole event object to JSON with
        /// Json.NET, posts it as the form field EventParam to http_AstEventUrl, and shows the
        /// request and reply in the http tab. The JSON is appended to the body as is, without URL
        /// encoding, and failures are only logged.
        /// </summary>
        private void m_Http_AstEvent(object objParam)
        {
            try
            {
                string _strParam = JsonConvert.SerializeObject(objParam);
                // m_DisplayHttpAstEvent does the marshalling, because this code runs on a worker
                // thread.
                m_DisplayHttpAstEvent("Request-- " + objParam.GetType().Name + " " + _strParam);


                _strParam = "EventParam=" + _strParam;
                myClass.clsWebSubmit iWebSubmit = new clsWebSubmit();                                    //申明一个网页提交类的实例对像

                string strUrl = myClass.clsConfig.http_AstEventUrl;                                   //AstEvents 的 后端url
                string _strRet = iWebSubmit.m_PostSubmit(strUrl, _strParam.ToString());             //Post url

                m_DisplayHttpAstEvent("Result -- " + objParam.GetType().Name +" " + _strRet);
            }
            catch (System.Exception ex)
            {
                myClass.clsLogHelper.m_CreateErrorLogTxt("frmMain m_Http_AstEvent()",
    "",
    ex.Message.ToString());
            }
        }

        /// <summary>
        /// Worker-thread body for the Python hook. Each call builds a fresh IronPython engine and
        /// scope, runs the whole _strAstEvent_PythonScript to define its functions, then looks up
        /// py_AstEvent and calls it with a MySQL helper, a web-submit helper and the event object.
        /// Nothing is shared between calls, so script state does not persist, and a reloaded script
        /// applies from the next event on.
        /// </summary>
        private void m_Python_AstEvent(object objParam)
        {
            try
            {

                string _strParam = JsonConvert.SerializeObject(objParam);
                m_DisplayPythonAstEvent("Request-- " + objParam.GetType().Name + " " + _strParam);


                myClass.clsWebSubmit iClsWebSubmit = new clsWebSubmit();
                myClass.clsDBHelperMySQL iClsDBhelper = new clsDBHelperMySQL();
                Microsoft.Scripting.Hosting.ScriptEngine pythonEngine = IronPython.Hosting.Python.CreateEngine();
                Microsoft.Scripting.Hosting.ScriptScope pythonScope = pythonEngine.CreateScope();

                //动态解析函数脚本
                //从脚本文件中读出的脚本内容的解释执行
                Microsoft.Scripting.Hosting.ScriptSource pythonSource = pythonEngine.CreateScriptSourceFromString(this._strAstEvent_PythonScript);
                pythonSource.Execute(pythonScope);

                //执行脚本函数 py_AstEvent(数据库帮助类, 网页提交类, 事件对象)
                System.Func<object, object, object, object> pyAstEvent = pythonScope.GetVariable<System.Func<object, object, object, object>>("py_AstEvent");
                string _strRet = pyAstEvent(iClsDBhelper, iClsWebSubmit, objParam).ToString();

                m_DisplayPythonAstEvent("Result -- " + objParam.GetType().Name +" " + _strRet);
            }
            catch (Exception ex)
            {
                myClass.clsLogHelper.m_CreateErrorLogTxt("frmMain m_Python_AstEvent()",
                    "",
                    ex.Message.ToString());
            }

        }


        /// <summary>
        /// PeerEntry rows come from a SIPpeers request. Entries whose address is -none- or whose
        /// port is 0 are skipped, so only peers that have a registration address are listed.
        /// </summary>
        private void AmiEvent_PeerEntry(object sender, PeerEntryEvent e)
        {

            try
            {
                m_DisplayAmiMsg("Event--" + e.ToString());
                m_AstEvent(e);

                string _strExtTel = e.ObjectName;
                string _strExtStatus = e.Status;
                string _strIpAddress = e.IpAddress;
                int _iIpPort = e.IpPort;

                if (_strIpAddress != "-none-" && _iIpPort != 0)
                {
                    this.m_ShowSipExtensionStatus(_strExtTel, _strExtStatus, _strIpAddress, _iIpPort.ToString());
                }

            }
            catch (Exception ex)
            {
                myClass.clsLogHelper.m_CreateErrorLogTxt("frmMain AmiEvent_PeerEntry 获取 SIP用户列表 时出错！ ",
                    ex.Message.ToString(),
                    "");
            }
        }

        /// <summary>
        /// 当SIP分机在线状态改变时候AM所收到的消息事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AmiEvent_PeerStatus(object sender, PeerStatusEvent e)
        {

            try
            {
                m_DisplayAmiMsg("Event--" + e.ToString());
                m_AstEvent(e);
                
                string _strExtPeer = e.Peer;
                if (_strExtPeer.Contains("/") == true)
                {
                    string[] _arrExtPeerParm = _strExtPeer.Split('/');

                    _strExtPeer = _arrExtPeerParm[1];
                }

                string _strExtStatus = e.PeerStatus;
                // The address is read from the event's raw attribute map under the lowercase key
                // address.
                string _strAddress = e.Attributes["address"];
                string _strIpPort = "";
                if (_strAddress.Contains(":") == true)
                {
                    string[] _arrExtPeerParm = _strAddress.Split(':');

                    _strAddress = _arrExtPeerParm[0];
                    _strIpPort = _arrExtPeerParm[1];
                }
                if (e.PeerStatus == "Registered")
                {
                    this.m_ShowSipExtensionStatus(_strExtPeer, _strExtStatus, _strAddress, _strIpPort);
                }

            }
            catch (Exception ex)
            {
                myClass.clsLogHelper.m_CreateErrorLogTxt("frmMain AmiEvent_PeerEntry 获取 SIP用户列表 时出错！ ",
                    ex.Message.ToString(),
                    "");
            }
        }

        /// <summary>
        /// 当SIP分机在线状态改变时候AM所收到的消息事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AmiEvent_ExtensionStatus(object sender, ExtensionStatusEvent e)
        {
            //Event: ExtensionStatusEvent,Exten:6012,Channel:,State:0,Status:0,Context:default,StatusText:Idle,Hint:SIP/6012,...
            //Event: ExtensionStatusEvent,Exten:6052,Channel:,State:1,Status:1,Context:default,StatusText:InUse,Hint:SIP/6052,...
            //Event: ExtensionStatusEvent,Exten:6090,Channel:,State:2,Status:2,Context:default,StatusText:Busy,Hint:SIP/6090&Custom:DND6090,...

            string str = "Event: " + e.GetType().Name + "," + e.Exten + "," + e.Channel + "," + e.Status
                + "," + e.Context + "," + e.Hint + "," + e.Server
                + "," + e.Source + "," + e.UniqueId
                + "," + e.Attributes + "," + e.Privilege + "," + e.Timestamp;
            // The event is displayed and forwarded before the Custom filter below, so the hooks
            // also receive events with custom hints.
            m_DisplayAmiMsg(str);
            m_AstEvent(e);

            //当用户状态为自定义（Hint以Custom开头）时过滤掉
            if (e.Hint.Length >= 6)
            {
                // The length check before this keeps Substring from throwing on short hints. A
                // hint such as Custom:DND6090 is skipped, while SIP/6090&Custom:DND6090 starts
                // with SIP and is still shown.
                if (e.Hint.Substring(0, 6) == "Custom")
                {
                    return;
                }
            }

            //注意，队列字段E.StatusText不准确，此处应该改为e.status
            this.m_ShowSipExtensionStatus(e.Exten, e.Status.ToString(), "", "");


        }
        /// <summary>
        /// 显示Asterisk中Sip在线分机状态
        /// </summary>
        /// <param name="strExtTel">分机号码</param>
        /// <param name="strExtStatus">分机状态 Asterisk定义0 空闲、1 通话、2 忙碌、3 未知、4 分机不存在、8 响铃</param>
        /// <param name="strIpAddress">注册IP地址</param>
        /// <param name="strIpPort">注册端口</param>
        void m_ShowSipExtensionStatus(string strExtTel, string strExtStatus, string strIpAddress, string strIpPort)
        {
            // Maps the status to a display word: Registered and 0 give Free, 1 gives Talk, 2 Busy
            // and 8 Ring; any other value, such as 4 or Unmonitored, passes through unchanged. For
            // a listed extension, Unmonitored leaves the status cell alone, an empty IP cell is
            // filled once, and status 4 then removes the row. An unlisted extension gets a new row
            // unless its status is 4.
            try
            {
                bool _blIsExistExtTel = false;
                string _strExtStausNote = strExtStatus;
                switch (strExtStatus)
                {
                    case "Registered":
                        _strExtStausNote = "Free";
                        break;
                    case "0":
                        _strExtStausNote = "Free";
                        break;

                    case "1":
                        _strExtStausNote = "Talk";
                        break;
                    case "2":
                        _strExtStausNote = "Busy";
                        break;
                    case "8":
                        _strExtStausNote = "Ring";
                        break;

                }
                // Extensions that are not numeric (for example trunk peer names) are logged and
                // ignored before the list is touched.
                if (myClass.clsStringHelper.m_IsNumberic(strExtTel) == false)
                {

                    myClass.clsLogHelper.m_CreateErrorLogTxt("frmMain m_ShowSipExtensionStatus  显示 Sip分机状态发生改变！ ",
                        strExtTel + " " + strExtStatus + " " + strIpAddress + " " + strIpPort
                        , "strExtTel不是数字");
                    return;
                }

                //遍历分机状态集合（ListView中分机号、状态、物理地址、端口集合）
                foreach (ListViewItem lvi in lvwSipExtensionList.Items)
                {
                    //判断分机状态发生改变的分机是否存在于在线分机状态集合ListView中
                    if (lvi.SubItems[1].Text == strExtTel)
                    {
                        //如果是注销状态（由Realtime动态注销命令发出）则不修改分机状态本信息

                        if (_strExtStausNote != "Unmonitored")
                        {
                            lvi.SubItems[2].Text = _strExtStausNote;
                        }


                        //如果Ip字段为空并且接收到的分机状态参数中IP地址不为空则修改它
                        if (lvi.SubItems[3].Text == "" && strIpAddress != "")
                        {
                            // The address from the first report that carries one is kept;
                            // ExtensionStatus calls pass empty strings and so never overwrite it.
                            lvi.SubItems[3].Text = strIpAddress;
                            lvi.SubItems[4].Text = strIpPort;
                        }
                        
                        _blIsExistExtTel = true;
                    }
                }

                if (_blIsExistExtTel == true)
                {
                    //我是以动态实时方式在线分机集合，如果收到分机注销状态消息，则将由状态集合ListView中移除它
                    if (_strExtStausNote == "4")
                    {
                        //注意lst是下标从0开始，Items.Count是个数是下标从1开始
                        for (int i = 0; i < lvwSipExtensionList.Items.Count; i++)
                        {
                            if (lvwSipExtensionList.Items[i].SubItems[1].Text == strExtTel)
                            {
                                // Only the first matching row is removed, and break stops the loop
                                // before it can index into the shortened collection.
                                lvwSipExtensionList.Items.RemoveAt(i);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    if (_strExtStausNote != "4")
                    {
                        // The ListView key is K plus the number and the first column shows blank
                        // text; the number itself goes into subitem 1, which the lookups compare
                        // against.
                        ListViewItem _item = lvwSipExtensionList.Items.Add("K" + strExtTel, "  ", "I" + strExtTel);       //为图片取个Key
                        _item.SubItems.Add(strExtTel);
                        _item.SubItems.Add(_strExtStausNote);
                        _item.SubItems.Add(strIpAddress);
                        _item.SubItems.Add(strIpPort);
                    }
                }
            }
            catch (Exception ex)
            {
                myClass.clsLogHelper.m_CreateErrorLogTxt("frmMain m_ShowSipExtensionStatus 显示 Sip分机状态发生改变！ ",
                    strExtTel + " " + strExtStatus + " " + strIpAddress + " " + strIpPort
                    , ex.Message.ToString());
            }

        }


        /// <summary>
        /// Attaches the recording name stored for this UniqueId to e.UserField and removes that
        /// entry, so the dictionary does not keep finished calls. It then displays the CDR,
        /// forwards it through m_AstEvent and runs the CDR Python script with a semicolon-joined
        /// record. Because UserField is set first, the HTTP and Python hooks receive the recording
        /// name too.
        /// </summary>
        void AmiEvent_Cdr(object sender, Asterisk.NET.Manager.Event.CdrEvent e)
        {


            lock (this._dictRecordFile)
            {
                foreach (KeyValuePair<string, string> kvp in this._dictRecordFile)
                {
                    Console.WriteLine("Key = {0}, Value = {1}", kvp.Key, kvp.Value);

                    // A linear scan over all pending recordings; the break right after Remove is
                    // required, because continuing to enumerate a Dictionary after removing from
                    // it throws.
                    if (e.UniqueId == kvp.Key)
                    {
                        e.UserField = kvp.Value;
                        this._dictRecordFile.Remove(kvp.Key);
                        break;
                    }
                }
            }

            string _msg = "";
            // The display line has a comma after CallerId, while the record sent to Python below
            // uses semicolons throughout.
            _msg = "Event: " + e.GetType().Name + ";" + e.AccountCode + ";" + e.AmaFlags + ";" + e.AnswerTime + ";" + e.Attributes + ";" + e.BillableSeconds + ";" + e.CallerId + ","
                + e.Channel + ";" + e.DateReceived + ";" + e.Destination + ";" + e.DestinationChannel + ";" + e.DestinationContext + ";" + e.Disposition + ";" + e.Duration + ";" + e.EndTime + ";"
                + e.LastApplication + ";" + e.LastData + ";" + e.Privilege + ";" + e.Server + ";" + e.Source + ";" + e.Src + ";"
                + e.StartTime + ";" + e.Timestamp + ";" + e.UniqueId + ";" + e.UserField;

            m_DisplayAmiMsg(_msg);
            m_AstEvent(e);

            //将Cdr消息发布给python脚本
            string _strCdrEvent = e.AccountCode + ";" + e.AmaFlags + ";" + e.AnswerTime + ";" + e.Attributes + ";" + e.BillableSeconds + ";" + e.CallerId + ";"
                    + e.Channel + ";" + e.DateReceived + ";" + e.Destination + ";" + e.DestinationChannel + ";" + e.DestinationContext + ";" + e.Disposition + ";" + e.Duration + ";" + e.EndTime + ";"
                    + e.LastApplication + ";" + e.LastData + ";" + e.Privilege + ";" + e.Server + ";" + e.Source + ";" + e.Src + ";"
                    + e.StartTime + ";" + e.Timestamp + ";" + e.UniqueId + ";" + e.UserField;

            // The record holds 24 event fields, with UserField as the 24th, followed by IpPbxId,
            // an empty reserve field, the recording file again and an empty hotline result: 28
            // fields in all. Positions are fixed, so a reader that splits on ';' depends on this
            // order, and a field that itself contains ';' shifts every later position.
            string _strIpPbxID = myClass.clsConfig.IpPbxId;
            string _strReserve = "";
            string _strRecordfile = e.UserField;
            string _strHotlineResult = "";
            _strCdrEvent += ";" + _strIpPbxID + ";" + _strReserve + ";" + _strRecordfile + ";" + _strHotlineResult;
            // The script text, the record and the IsCdrEventLog flag are given to a new runner for
            // each CDR, so a reloaded CDR script applies from the next record on.
            myClass.clsRunPythonScript iPython = new myClass.clsRunPythonScript(this._strCdrEvent_PythonScript
                , _strCdrEvent
                , myClass.clsConfig.IsCdrEventLog);
            iPython.m_RunScript_CdrEvent();


        }



        /// <summary>
        /// Dial events get no special handling beyond display and forwarding; they are the events
        /// the redirect capture's Channel and Destination modes read from.
        /// </summary>
        private void AmiEvent_DialEvent(object sender, DialEvent e)
        {
            string str = "Event--" + e.ToString();
            m_DisplayAmiMsg(str);

            m_AstEvent(e);
        }
        #endregion


        public void Event_NewState(string strChannel, string strChannelStateDesc, string strPrivilege, string strCallerId)
        {
        }

        public void Event_Bridge(string strBridgeState, string strCallerId1, string strCallerId2, string strChannel1, string strChannel2)
        {
        }

        #region 显示AMI消息

        /// <summary>
        /// 显示Asterisk消息
        /// </summary>
        /// <param name="strMsg">用于展示的String对象</param>
        /// ----------------------------------------------------------------
        private void m_DisplayAmiMsg(string strMsg)
        {
            // Can be called from any thread; off the UI thread it calls itself again synchronously
            // through Invoke. On the UI thread it optionally writes to the log file, then clears
            // the whole list once it holds 300 entries before adding the new one. The list
            // therefore holds 1 to 300 lines; the 301st message, for example, leaves a list of
            // one.
            try
            {
                if (lstAmiMsg.InvokeRequired == true)
                {
                    ReceiveMsgModel _ReceiveMsgModel = new ReceiveMsgModel(m_DisplayAmiMsg);
                    this.Invoke(_ReceiveMsgModel, new object[] { strMsg });
                }
                else
                {
                    if (chkEventLog.Checked == true)
                    {
                        myClass.clsLogHelper.m_log(strMsg);
                    }

                    if (lstAmiMsg.Items.Count >= 300)
                    {
                        this.lstAmiMsg.Items.Clear();
                    }
                    lstAmiMsg.Items.Add(strMsg);
                }


            }
            catch (Exception ex)
            {
                myClass.clsLogHelper.m_CreateErrorLogTxt("frmMain m_DisplayAmiMsg Asterisk 收到 AMI 消息事件 时出错！ ",
                    ex.Message.ToString(),
                    "");
            }
        }

        private void lstAmiMsg_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Opens the full text of the selected line in the shared message window, so long
            // events cut off in the list can be read.
            if (this.lstAmiMsg.SelectedItem != null)
            {
                this.m_ShowMsg(lstAmiMsg.SelectedItem.ToString());
            }
        }



        #endregion

        #region 显示Asterisk http事件
        /// <summary>
        /// 显示Http事件
        /// </summary>
        /// <param name="strMsg">用于展示的String对象</param>
        /// ----------------------------------------------------------------
        private void m_DisplayHttpAstEvent(string strMsg)
        {
            // Same marshal-then-append pattern as m_DisplayAmiMsg, with the same clear at 300
            // entries, for the HTTP hook log.
            try
            {
                if (lstHttpAstEvent.InvokeRequired == true)
                {
                    ReceiveMsgModel _ReceiveMsgModel = new ReceiveMsgModel(m_DisplayHttpAstEvent);
                    this.Invoke(_ReceiveMsgModel, new object[] { strMsg });
                }
                else
                {
                    if (lstHttpAstEvent.Items.Count >= 300)
                    {
                        this.lstHttpAstEvent.Items.Clear();
                    }
                    lstHttpAstEvent.Items.Add(strMsg);
                }
            }
            catch (Exception ex)
            {
                myClass.clsLogHelper.m_CreateErrorLogTxt("frmMain m_DisplayHttpAstEvent 显示 Http AstEvent 事件 时出错！ ",
                    ex.Message.ToString(),
                    "");
            }
        }


        private void lstHttpAstEvent_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.lstHttpAstEvent.SelectedItem != null)
            {
                this.m_ShowMsg(lstHttpAstEvent.SelectedItem.ToString());
            }
        }
        #endregion

        #region 显示Asterisk python ast事件
        /// <summary>
        /// 显示Python事件
        /// </summary>
        /// <param name="strMsg">用于展示的String对象</param>
        /// ----------------------------------------------------------------
        private void m_DisplayPythonAstEvent(string strMsg)
        {
            // Same pattern and limit for the Python hook log, which worker threads write to.
            try
            {
                if (lstPythonAstEvent.InvokeRequired == true)
                {
                    ReceiveMsgModel _ReceiveMsgModel = new ReceiveMsgModel(m_DisplayPythonAstEvent);
                    this.Invoke(_ReceiveMsgModel, new object[] { strMsg });
                }
                else
                {
                    if (lstPythonAstEvent.Items.Count >= 300)
                    {
                        this.lstPythonAstEvent.Items.Clear();
                    }
                    lstPythonAstEvent.Items.Add(strMsg);
                }
            }
            catch (Exception ex)
            {
                myClass.clsLogHelper.m_CreateErrorLogTxt("frmMain m_DisplayPythonAstEvent 显示 Python AstEvent 事件 时出错！ ",
                    ex.Message.ToString(),
                    "");
            }
        }


        private void lstPythonAstEvent_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.lstPythonAstEvent.SelectedItem != null)
            {
                this.m_ShowMsg(lstPythonAstEvent.SelectedItem.ToString());
            }
        }
        #endregion

        #region 查看Asterisk Sip分机在线状态

        /// <summary>
        /// 显示&复归Sip分机列表，中途会发出多种类型消息，目前以消息PeerEntryEvent为时间终结标志
        /// </summary>
        private void m_AMI_ShowSipList()
        {
            // Sends SIPpeers without waiting for the answers, which come back as PeerEntry events
            // handled by AmiEvent_PeerEntry. Existing rows are not cleared first, so known peers
            // are updated in place.
            try
            {
                SIPPeersAction act = new SIPPeersAction();

                this.manager.SendAction(act);
            }
            catch (Exception ex)
            {
                myClass.clsLogHelper.m_CreateErrorLogTxt("m_ShowSipList,显示Sip用户列表时出错。 this.manager.SendAction(act) ",
                    ex.Message.ToString(),
                    "");

            }

        }




        #endregion

        #region 从Asterisk获取分机状态

        /// <summary>
        /// 获取Sip分机在线状态
        /// </summary>
        /// <param name="strExtTel">SIP分机号</param>
        /// <returns></returns>
        public string m_GetSipExtTelStatus(string strExtTel)
        {
            // Asks Asterisk for the state of the extension in the fixed context default, with the
            // fixed ActionId 1. It returns the numeric state as text (see the codes on
            // m_ShowSipExtensionStatus), or -1 when the action fails or when the response is not
            // an ExtensionStateResponse and the cast throws.
            try
            {

                ExtensionStateAction act = new ExtensionStateAction();
                act.Context = "default";
                act.Exten = strExtTel;
                act.ActionId = "1";

                ManagerResponse m_res = this.manager.SendAction(act);
                ExtensionStateResponse m_result = (ExtensionStateResponse)m_res;
                return m_result.Status.ToString();

            }
            catch (Exception ex)
            {
                myClass.clsLogHelper.m_CreateErrorLogTxt("m_GetExtTelStatus", "获取分机状态 this.manager.SendAction(act)", ex.Message.ToString());
                return "-1";
            }

        }


        #endregion


        #region AMI发送事件

        /// <summary>
        /// 发送动作 OriginateAction 通话
        /// </summary>
        /// <returns></returns>
        public string m_AMI_OriginateAction(string strContext, string strCallerId, string strExten)
        {
            // Sends an asynchronous Originate: Asterisk first rings SIP/<caller>, then connects it
            // to strExten in strContext at priority 1, and with Async the response only says
            // whether the call was queued. It returns ok;Response;Message;received-time, or error
            // after showing a message box.
            try
            {
                Asterisk.NET.Manager.Action.OriginateAction originate = new Asterisk.NET.Manager.Action.OriginateAction();
                originate.Context = strContext;
                originate.Priority = 1;                     // 这里要使用数字1，如果使用字符串经常会发生无法接通的问题
                originate.Channel = "SIP/" + strCallerId;   // 第一个是主叫
                originate.CallerId = strCallerId;
                originate.Exten = strExten;                 // 被叫
                originate.Timeout = 15000;
                originate.Async = true;

                // The same 15000 ms serves as the ring timeout and as the wait for the manager's
                // response.
                ManagerResponse manresp = manager.SendAction(originate, originate.Timeout);

                string _strData;
                _strData = "ok;" + manresp.Response
                        + ";" + manresp.Message
                        + ";" + manresp.DateReceived.ToString("yyyy-MM-dd HH:mm:ss");

                this.lstCommandResult.Items.Add(_strData);
                return _strData;
            }
            catch (Exception ex)
            {
                MessageBox.Show("m_AMI_OriginateAction 电话时线路暂时不通,请稍后再拨。 " + ex.Message.ToString());
                return "error";
            }
        }


        /// <summary>
        /// 发送动作 RedirectAction
        /// </summary>
        /// <param name="strRedirectChannel"></param>
        /// <returns></returns>
        public void m_AMI_RedirectAction(string strContext, string strRedirectChannel, string strRedirectNumber)
        {
            try
            {
                // A bare extension such as 6042 is rewritten to /^SIP/6042-.*$/, while a name that
                // already contains a dash, such as SIP/6042-00000018, is used unchanged.
                if (strRedirectChannel.Contains("-") == false)
                {
                    strRedirectChannel = "/^SIP/" + strRedirectChannel + "-.*$/";
                }
                Asterisk.NET.Manager.Action.RedirectAction redirect = new Asterisk.NET.Manager.Action.RedirectAction();
                redirect.Channel = strRedirectChannel;
                // A null number becomes an empty Exten.
                redirect.Exten = strRedirectNumber == null ? "" : strRedirectNumber;
                redirect.Context = strContext;
                redirect.Priority = 1;

                ManagerResponse manresp = manager.SendAction(redirect);
                string _strData;
                _strData = "ok;" + manresp.Response
                        + ";" + manresp.Message
                        + ";" + manresp.DateReceived.ToString("yyyy-MM-dd HH:mm:ss");
                this.lstCommandResult.Items.Add(_strData);
            }
            catch (Exception ex)
            {
                MessageBox.Show("m_AMI_RedirectAction 电话时线路暂时不通,请稍后再拨。 " + ex.Message.ToString());
            }
        }





        /// <summary>
        /// 发送动作 HangupAction
        /// </summary>
        /// <returns></returns>
        public void m_AMI_Hangup(string strChannel)
        {
            try
            {
                // An empty channel is rejected with a message box before any action is sent.
                // Otherwise the same bare-extension rewrite as for redirect applies, with the text
                // used exactly as typed.
                if (strChannel != "")
                {
                    if (strChannel.Contains("-") == false)
                    {
                        strChannel = "/^SIP/" + strChannel + "-.*$/";
                    }

                    Asterisk.NET.Manager.Action.HangupAction hangup = new Asterisk.NET.Manager.Action.HangupAction();
                    hangup.Channel = strChannel;
                    ManagerResponse manresp = manager.SendAction(hangup);
                    string _strData = "ok;" + manresp.Response
                        + ";" + manresp.Message
                        + ";" + manresp.DateReceived.ToString("yyyy-MM-dd HH:mm:ss");
                    this.lstCommandResult.Items.Add(_strData);
                }
                else
                {
                    MessageBox.Show("strChannel 不能为空！");
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show("m_AMI_Hangup " + strChannel + " " + ex.Message.ToString());
            }

        }

        #endregion





        #region 连接Ami按钮
        private void butConnect_Click(object sender, System.EventArgs e)
        {
            // This button is the only path that logs in to AMI; the tab switch shows the event
            // list, where the ConnectEvent will appear.
            m_AsteriskLogin();
            this.lstHttpEvent.SelectTab("tabAmiMsg");

        }
        #endregion

        #region 断开Ami按钮
        private void butDisconnect_Click(object sender, System.EventArgs e)
        {
            m_AsteriskLogoff();
            // The label turns red at once, without waiting for a DisconnectEvent.
            this.lblAmiConnectState.Text = "已断开";
            this.lblAmiConnectState.ForeColor = Color.Red;
        }
        #endregion



        #region 绘制服务状态

        private void butCheckAmiConnectStatus_Click(object sender, System.EventArgs e)
        {
            // Shows the connection flag the library reports, in a message box.
            Boolean _blState = this.manager.IsConnected();
            if (_blState == true)
            {
                MessageBox.Show("  已连接 this.manager.IsConnected() 返回 true ");
            }
            else
            {
                MessageBox.Show("  已断开 this.manager.IsConnected() 返回 false ");
            }


        }
        #endregion

        #region 执行按钮
        private void butShowSipList_Click(object sender, System.EventArgs e)
        {
            // Index 0 is the event message tab, where the PeerEntry replies are displayed.
            this.m_AMI_ShowSipList();
            this.lstHttpEvent.SelectedIndex = 0;
        }
        #endregion

        #region 执行按钮
        private void btnCommand_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Whitespace-only commands are rejected. Otherwise the command is sent as a CLI
                // Command action with a 60 s timeout, and its output lines are added below a
                // marker line. The history keeps duplicates.
                if (this.txtCommand.Text.Trim() == "")
                {
                    MessageBox.Show("执行的命令不能为空！");
                    return;
                }
                cboCommandHistory.Items.Add(this.txtCommand.Text);

                this.lstCommandResult.Items.Add("***执行命令:" + this.txtCommand.Text);
                this.lstCommandResult.SelectedIndex = this.lstCommandResult.Items.Count - 1;

                Asterisk.NET.Manager.Action.CommandAction act = new CommandAction();
                act.Command = txtCommand.Text;
                ManagerResponse m_res = manager.SendAction(act, 60000);
                // If the response is not a CommandResponse the cast throws, and the catch shows
                // the message.
                CommandResponse m_result = (CommandResponse)m_res;
                for (int i = 0; i < m_result.Result.Count - 1; i++)
                {
                    this.lstCommandResult.Items.Add(m_result.Result[i].ToString());
                }
                this.lstCommandResult.SelectedIndex = this.lstCommandResult.Items.Count - 1;

                // Switches to the results page so the new output is visible.
                this.tabAmiList.SelectTab("tpCommandRst");
            }
            catch (Exception ex)
            {

                MessageBox.Show("AMI执行-按钮 执行时出错 btnCommand_Click " + ex.Message.ToString());
            }
        }
        #endregion

        #region 常用命令选择
        private void cboCommand_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Picking a preset only fills the command box; sending still needs the AMI execute
            // button.
            txtCommand.Text = cboCommand.Items[cboCommand.SelectedIndex].ToString();
        }
        #endregion

        #region 选择命令历史项
        private void cboCommandHistory_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Picking a history entry also only fills the command box.
            txtCommand.Text = cboCommandHistory.Items[cboCommandHistory.SelectedIndex].ToString();
        }
        #endregion

        #region 执行返回消息鼠标双击选择
        private void lstCommandResult_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking a result line loads it into the command box, for example to run a
            // listed command again.
            txtCommand.Text = lstCommandResult.SelectedItem.ToString();
        }

        #endregion

        #region 清空执行命令区域
        private void btnCommandClear_Click(object sender, System.EventArgs e)
        {
            this.txtCommand.Text = "";
        }
        #endregion





        #region 发送呼叫命令
        private void butOriginateAction_Click(object sender, System.EventArgs e)
        {

            // The caller is the SIP peer that is rung first; see m_AMI_OriginateAction.
            string _strCallerId = this.txtCallerid.Text;//主叫
            string _strExten = this.txtExten.Text;//被叫
            string _strContext = this.txtDialContext.Text;

            this.m_AMI_OriginateAction(_strContext, _strCallerId, _strExten);

        }
        #endregion

        #region 发送转接命令 redirect
        private void butRedirectAction_Click(object sender, System.EventArgs e)
        {
            // The channel may be a full channel name or a bare extension, which
            // m_AMI_RedirectAction rewrites.
            string _strRedirectNumber = this.txtRedirectNumber.Text;//转接到
            string _strRedirectChannel = this.txtRedirectChannel.Text;//通道地址
            string _strContext = this.txtRdrtDialplan.Text;//拨号表

            this.m_AMI_RedirectAction(_strContext, _strRedirectChannel, _strRedirectNumber);
            
        }
        #endregion

        #region 发送挂机请求
        private void butHangup_Click(object sender, System.EventArgs e)
        {
            // Hangs up by bare extension, which is rewritten to a SIP channel pattern, or by full
            // channel name.
            string _strExtTel = this.txtExtTel.Text;//主叫

            m_AMI_Hangup(_strExtTel);
        }

        private void butHangup2_Click(object sender, System.EventArgs e)
        {
            // Uses the channel captured by the redirect test, so the captured call can be ended
            // directly.
            string _strRedirectChannel = this.txtRedirectChannel.Text;//转接查找的通道地址

            m_AMI_Hangup(_strRedirectChannel);
        }
        #endregion

        #region 获取AMI变量 butGetVar
        private void butGetVar_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Reads MIXMONITOR_FILENAME from the channel in txtRedirectChannel, a way to check
                // the recording name that manager_NewExten parses from AppData. The response's
                // ToString is listed next to its Response and Message.
                GetVarAction _act = new GetVarAction();
                _act.Variable = "MIXMONITOR_FILENAME";//录音 
                _act.Channel = this.txtRedirectChannel.Text;
                ManagerResponse manresp = manager.SendAction(_act);

                string _strData = "ok;" + manresp.Response
                    + ";" + manresp.ToString()
                    + ";" + manresp.Message
                    + ";" + manresp.DateReceived.ToString("yyyy-MM-dd HH:mm:ss");
                this.lstCommandResult.Items.Add(_strData);

            }
            catch (Exception ex)
            {
                myClass.clsLogHelper.m_CreateErrorLogTxt("frmMain butGetVar_Click 取AMI参数Variable时出错！ ",
                    ex.Message.ToString(),
                    "");
            }
        }

        #endregion

        #region Asterisk知识库按钮
        private void butAstHelp_Click(object sender, System.EventArgs e)
        {
            // The help window is given a fixed address through p_WebUrl and shown without blocking
            // this form.
            frmHelp _frmHelp = new frmHelp();
            _frmHelp.p_WebUrl = "www.asthelp.example/astHelp";
            _frmHelp.Show();
        }
        #endregion



        #region 复归Ami消息列表
        private void butAmiMsgClear_Click(object sender, System.EventArgs e)
        {
            this.lstAmiMsg.Items.Clear();
        }
        #endregion


        #region 清空命令结果
        private void btnCommandDispClear_Click(object sender, System.EventArgs e)
        {
            lstCommandResult.Items.Clear();
        }
        #endregion

        #region 拷贝并复制命令结果
        private void btnCommandMsgCopy_Click(object sender, System.EventArgs e)
        {
            // Joins all result lines, each ending in CRLF, into one text for the clipboard.
            string _strData = "";
            for (int i = 0; i < lstCommandResult.Items.Count; i++)
            {
                _strData = _strData + lstCommandResult.Items[i].ToString() + "\r\n";
            }
            System.Windows.Forms.Clipboard.SetText(_strData);
            System.Windows.Forms.MessageBox.Show("复制完成!");
        }
        #endregion

        #region 生成命令结果数据文
        private void btnListCommandToFile_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog _saveFileDialog;
            //打开对话框
            _saveFileDialog = new SaveFileDialog();
            //恢复默认目录
            _saveFileDialog.RestoreDirectory = true;
            //默认路径
            _saveFileDialog.InitialDirectory = Application.StartupPath;
            if (_saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                String _strFilename = _saveFileDialog.FileName;
                string _strData = "";
                for (int i = 0; i < lstCommandResult.Items.Count; i++)
                {
                    _strData = _strData + lstCommandResult.Items[i].ToString() + "\r\n";
                }

                // The file is opened in append mode, so choosing an existing file adds to its end,
                // and WriteLine adds one more line break after the last CRLF.
                StreamWriter _sw = new StreamWriter(_strFilename, true);
                _sw.WriteLine(_strData);
                _sw.Close();
                MessageBox.Show("文件生成完毕");

            }

        }
        #endregion

        #region 加载Asterisk dialplan
        private void btnDialplanReload_Click(object sender, System.EventArgs e)
        {
            // The tree is cleared before the command runs, so a failure leaves only the root node.
            this.tvDialplan.Nodes.Clear();
            TreeNode _rootNode = new TreeNode("dialplan列表");
            _rootNode.Name = "区域名";
            this.tvDialplan.Nodes.Add(_rootNode);
            // The modal notice must be dismissed before the command is sent.
            MessageBox.Show("正在刷新dialplan,可能需要等待几秒钟，请耐心等待！");
            try
            {
                this.lblDialplanStatus.Text = "开始执行dialplan show命令";
                Asterisk.NET.Manager.Action.CommandAction act = new CommandAction();
                act.Command = "dialplan show";
                ManagerResponse m_res = manager.SendAction(act, 60000);
                CommandResponse m_result = (CommandResponse)m_res;
                this.lblDialplanStatus.Text = "命令执行完毕，正在加载数据";

                // Builds a two-level tree: a line containing [ Context starts a new numbered
                // context node, the lines after it become its children, and lines before the first
                // context are dropped. DoEvents keeps the window repainting while a large output
                // loads.
                TreeNode _contextNode = null;
                int _intContextNo = 1;
                for (int i = 0; i < m_result.Result.Count - 1; i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    string _strData = m_result.Result[i].ToString();
                    if (_strData.IndexOf("[ Context") > -1)
                    {
                        //新的Context节点
                        _contextNode = new TreeNode();
                        _contextNode.Name = _strData;
                        // The text is the running number, a dash and the raw line, for example
                        // 3-<line> for the third context.
                        _contextNode.Text = _intContextNo.ToString() + "-" + _strData;
                        _rootNode.Nodes.Add(_contextNode);
                        _intContextNo++;
                    }
                    else if (_contextNode != null)
                    {
                        //Context下的明细行
                        TreeNode _lineNode = new TreeNode();
                        _lineNode.Name = _strData;
                        _lineNode.Text = _strData;
                        _contextNode.Nodes.Add(_lineNode);
                    }
                }
                this.lblDialplanStatus.Text = "加载完毕";
            }
            catch (Exception ex)
            {

                MessageBox.Show("AMI执行-按钮 执行时出错 btnCommand_Click " + ex.Message.ToString());
            }
        }
        #endregion

        #region 加载Asterisk Help命令集合
        private void btnHelpLoad_Click(object sender, System.EventArgs e)
        {
            // Loads the output of core show help into lstHelp; double-clicking an entry copies it
            // into the command box.
            MessageBox.Show("正在刷新命令列表,可能需要等待几秒钟，请耐心等待！");
            this.lstHelp.Items.Clear();
            try
            {
                Asterisk.NET.Manager.Action.CommandAction act = new CommandAction();
                act.Command = "core show help";
                ManagerResponse m_res = manager.SendAction(act, 60000);
                CommandResponse m_result = (CommandResponse)m_res;

                for (int i = 0; i < m_result.Result.Count - 1; i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    string _strData = m_result.Result[i].ToString();
                    lstHelp.Items.Add(_strData);
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show("AMI执行-按钮 执行时出错 btnCommand_Click " + ex.Message.ToString());
            }
        }

        private void lstHelp_DoubleClick(object sender, System.EventArgs e)
        {
            if (this.lstHelp.SelectedIndex >= 0)
            {
                this.txtCommand.Text = this.lstHelp.Items[this.lstHelp.SelectedIndex].ToString();
            }
        }
        #endregion

        #region 加载Asterisk User命令集合
        private void btnUsersLoad_Click(object sender, System.EventArgs e)
        {
            // Same as the help list, but for sip show users.
            MessageBox.Show("正在刷新命令列表,可能需要等待几秒钟，请耐心等待！");
            this.lstAmiUsers.Items.Clear();
            try
            {
                Asterisk.NET.Manager.Action.CommandAction act = new CommandAction();
                act.Command = "sip show users";
                ManagerResponse m_res = manager.SendAction(act, 60000);
                CommandResponse m_result = (CommandResponse)m_res;

                for (int i = 0; i < m_result.Result.Count - 1; i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    string _strData = m_result.Result[i].ToString();
                    lstAmiUsers.Items.Add(_strData);
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show("AMI执行-按钮 执行时出错 btnCommand_Click " + ex.Message.ToString());
            }
        }


        #endregion

        #region Ami连接状态检测

        /// <summary>
        /// 自动检测TimeLen秒后检测在线状态正常状态是已连接，如果捕获服务主备都挂后则状态为已断开
        /// </summary>
        private void timerAmiConnectStatus_Tick(object sender, System.EventArgs e)
        {
            // Counts one-second ticks. When the count reaches _intCheckAmiConnectTimeLen it starts
            // again at zero, and a null manager is reported by message box and log.
            if (this._intCheckAmiConnectTimeLen > 0)
            {
                this._intCheckAmiConnectCurrentValue++;
                if (this._intCheckAmiConnectCurrentValue >= this._intCheckAmiConnectTimeLen)
                {
                    if (this.manager != null)
                    {
                        Boolean _blState = this.manager.IsConnected();
                    }
                    else
                    {
                        MessageBox.Show("timer自动检测AMI连接状态时this.manager == null,请重新启动服务器");
                        myClass.clsLogHelper.m_CreateErrorLogTxt("frmMain timerAmiConnectStatus_Tick timer自动检测AMI连接状态时this.manager == null ", "请重新启动服务器", "");
                    }
                    this._intCheckAmiConnectCurrentValue = 0;
                }
            }
        }



        #endregion



        #region 绘制当前时间
        private void timerDateTime_Tick(object sender, System.EventArgs e)
        {
            try
            {
                // Runs every second (interval 1000 in the designer): refreshes the date, time and
                // uptime labels, then does the daily clear.
                this.lblDate.Text = System.DateTime.Now.ToString("yy-MM-dd");
                this.lblTime.Text = System.DateTime.Now.ToString("HH:mm:ss");
                this.lblRunTime.Text = myClass.clsDateHelper.m_DateDiff(System.DateTime.Now, this.StartRunTime);

                //每日复归字典
                if (this._strResetDate != System.DateTime.Now.ToString("yyyyMMdd"))
                {
                    if (myClass.clsConfig.ResetTime == System.DateTime.Now.ToString("HH:mm"))
                    {
                        lock (this._dictRecordFile) { this._dictRecordFile.Clear(); }
                        this._strResetDate = System.DateTime.Now.ToString("yyyyMMdd");
                        myClass.clsLogHelper.m_CreateErrorLogTxt("timerDateTime_Tick()",
                            "定时复归清空_dictRecordFile",
                            "完成");
                    }
                }



            }
            catch (System.Exception ex)
            {
                myClass.clsLogHelper.m_CreateErrorLogTxt("frmMain timerDateTime_Tick 显示时间 时出错！ ",
                    ex.Message.ToString(),
                    "");
            }
        }
        #endregion

        #region 初始化Python脚本
        /// <summary>
        /// 初始化Python脚本
        /// </summary>
        /// <returns></returns>
        private bool m_InitPythonScript()
        {

            string _strPath = ""; //文件路径
            string _strData = ""; //文件内容


            // Reads the three script files named in App.config (init, CDR and event), each
            // relative to the application folder with / turned into \, and stores their text.
            // Lines are joined with CRLF followed by tabs and spaces, so each line after the first
            // carries that extra leading whitespace. On the first failure it shows the path and
            // returns false; scripts already read stay replaced, and those after the failure keep
            // their old text.
            try
            {
                //加载 py_InitPythonScript 文件内容
                _strPath = myClass.clsPubConstant.m_GetAppConfig("py_InitPythonScript");
                _strPath = _strPath.Replace(@"/", @"\");
                _strPath = System.Windows.Forms.Application.StartupPath + "\\" + _strPath;
                StreamReader _sr = new StreamReader(_strPath, System.Text.Encoding.Default);
                // For an empty file ReadLine returns null and EndOfStream is already true, so the
                // stored script becomes null.
                _strData = _sr.ReadLine();
                while (!_sr.EndOfStream)
                {
                    _strData = _strData + "  \r\n\t\t\t\t\t\t\t  " + _sr.ReadLine();
                }
                this._strInitPython_PythonScript = _strData;
                _sr.Close();


                //加载 py_CdrEventScript 文件内容
                _strPath = myClass.clsPubConstant.m_GetAppConfig("py_CdrEventScript");
                _strPath = _strPath.Replace(@"/", @"\");
                _strPath = System.Windows.Forms.Application.StartupPath + "\\" + _strPath;
                _sr = new StreamReader(_strPath, System.Text.Encoding.Default);
                _strData = _sr.ReadLine();
                while (!_sr.EndOfStream)
                {
                    _strData = _strData + "  \r\n\t\t\t\t\t\t\t  " + _sr.ReadLine();
                }
                this._strCdrEvent_PythonScript = _strData;
                _sr.Close();


                //加载 py_AstEventScript 文件内容
                _strPath = myClass.clsPubConstant.m_GetAppConfig("py_AstEventScript");
                _strPath = _strPath.Replace(@"/", @"\");
                _strPath = System.Windows.Forms.Application.StartupPath + "\\" + _strPath;
                _sr = new StreamReader(_strPath, System.Text.Encoding.Default);
                _strData = _sr.ReadLine();
                while (!_sr.EndOfStream)
                {
                    _strData = _strData + "  \r\n\t\t\t\t\t\t\t  " + _sr.ReadLine();
                }
                this._strAstEvent_PythonScript = _strData;
                _sr.Close();


                _sr = null;


                return true;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("m_InitPythonScript() " + _strPath + " " + ex.Message.ToString());
                myClass.clsLogHelper.m_CreateErrorLogTxt("m_InitPythonScript", _strPath, ex.Message.ToString());
                return false;

            }


        }

        #endregion

        #region 重载Script脚本

        private void butResetScript_Click(object sender, System.EventArgs e)
        {
            // Runs the init script again with whatever text is stored, whatever m_InitPythonScript
            // returned; the CDR and event scripts take effect on their next use, since each use
            // reads its field.
            this.m_InitPythonScript();


            myClass.clsRunPythonScript iPython = new myClass.clsRunPythonScript(this._strInitPython_PythonScript);
            iPython.m_Run_InitPython();
            MessageBox.Show("重新加载Script脚本完成！");
        }

        #endregion


        #region 退出
        private void butExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region httpServer控制
        void m_HttpServerStart()
        {
            // Address and port are fixed here and not read from config.
            string _strIp = "127.0.0.1";
            int port = 8086;
            this.myHttpServer = new myClass.clsHttpServer(_strIp, port);
            this.myHttpServer.GetRequest += new myClass.clsHttpServer.GetRequestEventHandler(myHttpServer_GetRequest);
            this.myHttpServer.PostRequest += new myClass.clsHttpServer.PostRequestEventHandler(myHttpServer_PostRequest);

            // StartListen runs on its own thread; requests reach the form through the two event
            // handlers subscribed above.
            System.Threading.Thread _thread = new System.Threading.Thread(new System.Threading.ThreadStart(myHttpServer.StartListen));
            _thread.Start();
            this.lstWebApi.Items.Add("HttpServer StartListen  " + _strIp + "  " + port.ToString());
        }

        void m_HttpServerStop()
        {
            // Needs m_HttpServerStart to have run first; before that myHttpServer is null.
            this.myHttpServer.CloseListen();
        }

        delegate void GetRequestEvent(myClass.HttpProcessor p);

        /// <summary>
        /// Request handler for the local API. Off the UI thread it calls itself again through
        /// Invoke, so the server thread waits while the request is parsed, the AMI action is sent
        /// and the reply is written. The supported actions are callout and hangup; any other action
        /// gets an "is Invalid" reply.
        /// </summary>
        private void myHttpServer_GetRequest(myClass.HttpProcessor p)
        {
            try
            {
                //监听web请求
                if (this.InvokeRequired == true)
                {

                    GetRequestEvent _GetRequestEvent = new GetRequestEvent(myHttpServer_GetRequest);
                    this.Invoke(_GetRequestEvent, new object[] { p });
                }
                else
                {
                    this.lstWebApi.Items.Add(p.http_url);
                    string _strUrl = p.http_url;
                    this.lstAmiMsg.Items.Add(_strUrl);

                    // Every / and ? in the URL is removed, not only the leading /?, so they also
                    // disappear from values. For example,
                    // /?action=callout&callerid=6012&exten=6052&context=dp becomes
                    // action=callout&callerid=6012&exten=6052&context=dp.
                    _strUrl = _strUrl.Replace("/", "");
                    _strUrl = _strUrl.Replace("?", "");
                    //解析内容
                    // 输出结果为　key:value   
                    Dictionary<string, string> _dictResult = new Dictionary<string, string>();
                    string[] myresult = _strUrl.Split('&');
                    foreach (string _strKeyvalue in myresult)
                    {
                        // Keys are trimmed and lowercased, values are kept as given; a pair
                        // without = is skipped, the first of repeated keys wins, and only the text
                        // between the first and second = becomes the value.
                        string[] _arrKeyvalue = _strKeyvalue.Split('=');
                        if (_arrKeyvalue.Length > 1)
                        {
                            //动态添加key/value到dictBuffers中 
                            if (_dictResult.ContainsKey(_arrKeyvalue[0].ToString().Trim().ToLower()) == false)
                            {
                                _dictResult.Add(_arrKeyvalue[0].ToString().Trim().ToLower(), _arrKeyvalue[1].ToString());
                            }


                        }
                    }

                    // Each missing required parameter gets its own reply line and ends the
                    // request.
                    if (_dictResult.ContainsKey("action") == false)
                    {
                        p.outputStream.WriteLine("url no action");
                        this.lstWebApi.Items.Add("no action");
                        return;
                    }

                    //分机回拨
                    if (_dictResult["action"] == "callout")
                    {

                        if (_dictResult.ContainsKey("callerid") == false)
                        {
                            p.outputStream.WriteLine("url no callerid");
                            this.lstWebApi.Items.Add("no callerid");
                            return;
                        }
                        if (_dictResult.ContainsKey("exten") == false)
                        {
                            p.outputStream.WriteLine("url no exten");
                            this.lstWebApi.Items.Add("no exten");
                            return;
                        }
                        if (_dictResult.ContainsKey("context") == false)
                        {
                            p.outputStream.WriteLine("url no context");
                            this.lstWebApi.Items.Add("no context");
                            return;
                        }

                        try
                        {
                            Asterisk.NET.Manager.Action.OriginateAction originate = new Asterisk.NET.Manager.Action.OriginateAction();
                            originate.Context = _dictResult["context"];
                            originate.Priority = 1;                     // 这里要使用数字1，如果使用字符串经常会发生无法接通的问题
                            originate.Channel = "SIP/" + _dictResult["callerid"];   // 第一个是主叫
                            // Here CallerId is set to exten, whereas m_AMI_OriginateAction sets it
                            // to the caller.
                            originate.CallerId = _dictResult["exten"];
                            originate.Exten = _dictResult["exten"];                 // 被叫
                            originate.Timeout = 15000;
                            originate.Async = true;

                            ManagerResponse manresp = manager.SendAction(originate, originate.Timeout);
                            string _strResult = manresp.Message + " " + manresp.DateReceived + " " + manresp.Response;
                            p.outputStream.WriteLine(_strResult);
                            this.lstWebApi.Items.Add(_strResult);
                        }
                        catch (Exception ex)
                        {
                            p.outputStream.WriteLine("m_Redirect 电话时线路暂时不通,请稍后再拨。 " + ex.Message.ToString());
                            this.lstWebApi.Items.Add("m_Redirect 电话时线路暂时不通,请稍后再拨。 " + ex.Message.ToString());
                        }
                        return;
                    }

                    //挂断分机通话
                    if (_dictResult["action"] == "hangup")
                    {

                        // Hangup needs channel, given as a bare extension.
                        if (_dictResult.ContainsKey("channel") == false)
                        {
                            p.outputStream.WriteLine("url no channel");
                            this.lstWebApi.Items.Add("no channel");
                            return;
                        }

                        try
                        {
                            Asterisk.NET.Manager.Action.HangupAction hangup = new Asterisk.NET.Manager.Action.HangupAction();
                            hangup.Channel = "/^SIP/" + System.Text.RegularExpressions.Regex.Escape(_dictResult["channel"]) + "-.*$/";   //分机号按字面匹配
                            ManagerResponse manresp = manager.SendAction(hangup);
                            p.outputStream.WriteLine(manresp.ToString());
                            this.lstWebApi.Items.Add(manresp.ToString());
                        }
                        catch (Exception ex)
                        {
                            p.outputStream.WriteLine("m_Asterisk hangup出错。 " + ex.Message.ToString());
                            this.lstWebApi.Items.Add("m_Asterisk hangup出错。 " + ex.Message.ToString());
                        }
                        return;
                    }

                    // Reached only when action is present but is not one of those handled above.
                    p.outputStream.WriteLine(_dictResult["action"] + " action is Invalid");
                    this.lstWebApi.Items.Add(_dictResult["action"] + "action is Invalid");


                }
            }
            catch (Exception ex)
            {

                // Errors are shown in the AMI message list; no reply is written to the client in
                // this case.
                this.lstAmiMsg.Items.Add("myHttpServer_GetRequest " + ex.Message.ToString());

            }




        }





        /// <summary>
        /// POST 的表单正文（action=callout&callerid=…）与 GET 的查询串走同样的处理
        /// </summary>
        private void myHttpServer_PostRequest(myClass.HttpProcessor p, string inputData)
        {
            // The /? prefix makes the form body look like a query URL so the GET parser handles
            // it; for example, action=hangup&channel=6042 becomes /?action=hangup&channel=6042.
            p.http_url = "/?" + inputData;
            myHttpServer_GetRequest(p);
        }

        #endregion

        #region 显示配置App.config
        private void butShowConfig_Click(object sender, System.EventArgs e)
        {
            // Lists every public property of clsConfig through reflection; the properties are
            // static, so the target passed to GetValue is ignored.
            Type myType = typeof(myClass.clsConfig);
            System.Reflection.PropertyInfo[] Attributes = myType.GetProperties();
            string _strMsg = "";
            foreach (System.Reflection.PropertyInfo info in Attributes)//遍历所有属性
            {
                string _strPropertyName = info.Name;
                string _strProperty = info.GetValue(typeof(myClass.clsConfig), null).ToString();

                _strMsg = _strMsg + _strPropertyName + " = " + _strProperty + " \r\n";
            }
            MessageBox.Show(_strMsg);
        }

        #endregion



        #region m_ShowMsg

        /// <summary>
        /// 显示窗口
        /// </summary>
        /// <param name="strMsg"></param>
        private void m_ShowMsg(string strMsg)
        {
            // Keeps a single message window: it is created on first use or after the user has
            // closed (disposed) it, and otherwise reused and brought forward with the new text.
            if (frmMessage == null)
            {
                frmMessage = new frmMsg();
            }
            else
            {
                if (frmMessage.IsDisposed == true)
                {
                    frmMessage = new frmMsg();
                }
            }
            frmMessage.m_SetMsg(strMsg);
            frmMessage.Show();
            frmMessage.Focus();
        }

        #endregion

        #region 线上版本检查

        /// <summary>
        ///  启动后台线程检测线上版本
        /// </summary>
        /// <param name="strVersionNumber"></param>
        private void m_CheckVersionNumber(string strVersionNumber)
        {
            // Runs the check on a background thread so a slow server cannot hold up startup, and
            // IsBackground lets the process exit without waiting for it. The callback is passed in
            // as the thread's start argument.
            try
            {
                CheckVersionNumber_CallBack iCheckVersionNumber_CallBack = new CheckVersionNumber_CallBack(this.Thread_CheckVersionNumber_CallBack);
                System.Threading.Thread threadCheckVersionNumber;
                threadCheckVersionNumber = new System.Threading.Thread(this.m_Thread_CheckVersionNumber);
                threadCheckVersionNumber.IsBackground = true;
                threadCheckVersionNumber.Start(iCheckVersionNumber_CallBack);

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("m_CheckVersionNumber 检测版本时出错！ " + strVersionNumber + "  " + ex.Message.ToString());
            }
        }

        /// <summary>
        ///  线程中提交当前版本号并取得检测结果
        /// </summary>
        /// <param name="obj"></param>
        private void m_Thread_CheckVersionNumber(Object obj)
        {
            try
            {
                // Posts version_number=<window title> to CheckVersionNumberUrl and reads the
                // result field of the JSON reply. Any failure (network, invalid JSON, missing
                // result) is only logged, and the callback then never runs.
                string _strVersionNumber = this.Text;
                myClass.clsWebSubmit iWebSubmit = new clsWebSubmit();                                    //申明一个网页提交类的实例对像
                string strUrl = myClass.clsConfig.CheckVersionNumberUrl;
                string _strParam = "version_number=" + _strVersionNumber;
                string _strRet = iWebSubmit.m_PostSubmit(strUrl, _strParam.ToString());             //Post url
                JObject o = JObject.Parse(_strRet);
                string _strResult = o["result"].ToString().Trim();


                // The callback arrives as an object through the parameterized thread start and is
                // cast back here.
                CheckVersionNumber_CallBack iCallBack = obj as frmMain.CheckVersionNumber_CallBack;
                iCallBack(_strResult);
            }
            catch (Exception ex)
            {
                myClass.clsLogHelper.m_CreateErrorLogTxt("frmMain m_Thread_CheckVersionNumber 检测线上版本时出错！",
                    "",
                    ex.Message.ToString());
            }
        }

        delegate void CheckVersionNumber_CallBack(string str);
        /// <summary>
        /// 版本检测结果回调，非主线程时转到主线程执行
        /// </summary>
        /// <param name="str"></param>
        private void Thread_CheckVersionNumber_CallBack(string str)
        {
            // Only the string false brings up the update notice and switches to the version tab;
            // any other result is ignored.
            if (this.lstHttpEvent.InvokeRequired == true)
            {
                ReceiveMsgModel _ReceiveMsgModel = new ReceiveMsgModel(Thread_CheckVersionNumber_CallBack);
                this.Invoke(_ReceiveMsgModel, new object[] { str });
            }
            else
            {

                if (str == "false")
                {
                    MessageBox.Show("已经有新版本发布,请及时下载更新！ ");
                    this.lstHttpEvent.SelectTab("tabVersion");
                }
            }

        }
        #endregion

        #region 窗体设计

        /// <summary>
        /// Disposes the designer's component container, which holds the two timers, before the base
        /// form cleans up its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout: creates and places the controls, sets defaults such as the
        /// redirect test values, and wires control events to the handlers above. timerDateTime
        /// starts enabled here, while timerAmiConnectStatus is enabled only in frmMain_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.lblAmiConnectState = new System.Windows.Forms.Label();
            this.timerAmiConnectStatus = new System.Windows.Forms.Timer(this.components);
            this.lblTcpPort2 = new System.Windows.Forms.Label();
            this.lblRunTime = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.timerDateTime = new System.Windows.Forms.Timer(this.components);
            this.butResetScript = new System.Windows.Forms.Button();
            this.butExit = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lvwSipExtensionList = new System.Windows.Forms.ListView();
            this.lstHttpEvent = new System.Windows.Forms.TabControl();
            this.tabAmiMsg = new System.Windows.Forms.TabPage();
            this.gbxAmiMsg = new System.Windows.Forms.GroupBox();
            this.btnAmiMsgClear = new System.Windows.Forms.Button();
            this.chkEventLog = new System.Windows.Forms.CheckBox();
            this.lstAmiMsg = new System.Windows.Forms.ListBox();
            this.tabAmiTest = new System.Windows.Forms.TabPage();
            this.grbAmiTest = new System.Windows.Forms.GroupBox();
            this.tabAmiList = new System.Windows.Forms.TabControl();
            this.tpCommandRst = new System.Windows.Forms.TabPage();
            this.btnCommandMsgCopy = new System.Windows.Forms.Button();
            this.btnListCommandToFile = new System.Windows.Forms.Button();
            this.btnCommandDispClear = new System.Windows.Forms.Button();
            this.lstCommandResult = new System.Windows.Forms.ListBox();
            this.tpDialplan = new System.Windows.Forms.TabPage();
            this.lblDialplanStatus = new System.Windows.Forms.Label();
            this.btnDialplanReload = new System.Windows.Forms.Button();
            this.tvDialplan = new System.Windows.Forms.TreeView();
            this.tpHelp = new System.Windows.Forms.TabPage();
            this.btnHelpLoad = new System.Windows.Forms.Button();
            this.lstHelp = new System.Windows.Forms.ListBox();
            this.tpUsers = new System.Windows.Forms.TabPage();
            this.btnUsersLoad = new System.Windows.Forms.Button();
            this.lstAmiUsers = new System.Windows.Forms.ListBox();
            this.butAstHelp = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.butGetVar = new System.Windows.Forms.Button();
            this.butHangup2 = new System.Windows.Forms.Button();
            this.cboRedirectParam = new System.Windows.Forms.ComboBox();
            this.chkRedirectTest = new System.Windows.Forms.CheckBox();
            this.txtRedirectNumber = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtRdrtDialplan = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtRedirect = new System.Windows.Forms.TextBox();
            this.txtRedirectChannel = new System.Windows.Forms.TextBox();
            this.butRedirectAction = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.butOriginateAction = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCallerid = new System.Windows.Forms.TextBox();
            this.txtDialContext = new System.Windows.Forms.TextBox();
            this.txtExten = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.butHangup = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.txtExtTel = new System.Windows.Forms.TextBox();
            this.butShowSipList = new System.Windows.Forms.Button();
            this.butCheckAmiConnectStatus = new System.Windows.Forms.Button();
            this.cboCommandHistory = new System.Windows.Forms.ComboBox();
            this.btnCommandClear = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.cboCommand = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtCommand = new System.Windows.Forms.TextBox();
            this.btnCommand = new System.Windows.Forms.Button();
            this.tabSipExtTelList = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.lstHttpAstEvent = new System.Windows.Forms.ListBox();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.lstPythonAstEvent = new System.Windows.Forms.ListBox();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.tabVersion = new System.Windows.Forms.TabPage();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label18 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.butShowConfig = new System.Windows.Forms.Button();
            this.butDisconnect = new System.Windows.Forms.Button();
            this.butConnect = new System.Windows.Forms.Button();
            this.txtAmiPwd = new System.Windows.Forms.TextBox();
            this.txtAmiUser = new System.Windows.Forms.TextBox();
            this.txtAmiPost = new System.Windows.Forms.TextBox();
            this.txtAmiIP = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lstWebApi = new System.Windows.Forms.ListBox();
            this.groupBox2.SuspendLayout();
            this.lstHttpEvent.SuspendLayout();
            this.tabAmiMsg.SuspendLayout();
            this.gbxAmiMsg.SuspendLayout();
            this.tabAmiTest.SuspendLayout();
            this.grbAmiTest.SuspendLayout();
            this.tabAmiList.SuspendLayout();
            this.tpCommandRst.SuspendLayout();
            this.tpDialplan.SuspendLayout();
            this.tpHelp.SuspendLayout();
            this.tpUsers.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabSipExtTelList.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabVersion.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAmiConnectState
            // 
            this.lblAmiConnectState.AutoSize = true;
            this.lblAmiConnectState.ForeColor = System.Drawing.Color.Red;
            this.lblAmiConnectState.Location = new System.Drawing.Point(88, 204);
            this.lblAmiConnectState.Name = "lblAmiConnectState";
            this.lblAmiConnectState.Size = new System.Drawing.Size(41, 12);
            this.lblAmiConnectState.TabIndex = 32;
            this.lblAmiConnectState.Text = "已断开";
            // 
            // timerAmiConnectStatus
            // 
            this.timerAmiConnectStatus.Interval = 1000;
            this.timerAmiConnectStatus.Tick += new System.EventHandler(this.timerAmiConnectStatus_Tick);
            // 
            // lblTcpPort2
            // 
            this.lblTcpPort2.AutoSize = true;
            this.lblTcpPort2.Location = new System.Drawing.Point(5, 204);
            this.lblTcpPort2.Name = "lblTcpPort2";
            this.lblTcpPort2.Size = new System.Drawing.Size(77, 12);
            this.lblTcpPort2.TabIndex = 11;
            this.lblTcpPort2.Text = "Ami连接状态:";
            // 
            // lblRunTime
            // 
            this.lblRunTime.AutoSize = true;
            this.lblRunTime.Location = new System.Drawing.Point(90, 54);
            this.lblRunTime.Name = "lblRunTime";
            this.lblRunTime.Size = new System.Drawing.Size(65, 12);
            this.lblRunTime.TabIndex = 9;
            this.lblRunTime.Text = "8888888888";
            this.lblRunTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(27, 54);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "稳定运行:";
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Location = new System.Drawing.Point(164, 29);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(53, 12);
            this.lblTime.TabIndex = 7;
            this.lblTime.Text = "12:30:30";
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(90, 29);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(59, 12);
            this.lblDate.TabIndex = 5;
            this.lblDate.Text = "2010-4-20";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(26, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "当前时间:";
            // 
            // timerDateTime
            // 
            this.timerDateTime.Enabled = true;
            this.timerDateTime.Interval = 1000;
            this.timerDateTime.Tick += new System.EventHandler(this.timerDateTime_Tick);
            // 
            // butResetScript
            // 
            this.butResetScript.Location = new System.Drawing.Point(10, 264);
            this.butResetScript.Name = "butResetScript";
            this.butResetScript.Size = new System.Drawing.Size(108, 33);
            this.butResetScript.TabIndex = 38;
            this.butResetScript.Text = "重载python脚本";
            this.butResetScript.UseVisualStyleBackColor = true;
            this.butResetScript.Click += new System.EventHandler(this.butResetScript_Click);
            // 
            // butExit
            // 
            this.butExit.Location = new System.Drawing.Point(10, 303);
            this.butExit.Name = "butExit";
            this.butExit.Size = new System.Drawing.Size(222, 33);
            this.butExit.TabIndex = 39;
            this.butExit.Text = "退出";
            this.butExit.UseVisualStyleBackColor = true;
            this.butExit.Click += new System.EventHandler(this.butExit_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lvwSipExtensionList);
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(739, 517);
            this.groupBox2.TabIndex = 41;
            this.groupBox2.TabStop = false;
            // 
            // lvwSipExtensionList
            // 
            this.lvwSipExtensionList.Location = new System.Drawing.Point(6, 11);
            this.lvwSipExtensionList.Name = "lvwSipExtensionList";
            this.lvwSipExtensionList.Size = new System.Drawing.Size(724, 496);
            this.lvwSipExtensionList.TabIndex = 42;
            this.lvwSipExtensionList.UseCompatibleStateImageBehavior = false;
            this.lvwSipExtensionList.View = System.Windows.Forms.View.List;
            // 
            // lstHttpEvent
            // 
            this.lstHttpEvent.Controls.Add(this.tabAmiMsg);
            this.lstHttpEvent.Controls.Add(this.tabAmiTest);
            this.lstHttpEvent.Controls.Add(this.tabSipExtTelList);
            this.lstHttpEvent.Controls.Add(this.tabPage4);
            this.lstHttpEvent.Controls.Add(this.tabPage5);
            this.lstHttpEvent.Controls.Add(this.tabPage6);
            this.lstHttpEvent.Controls.Add(this.tabVersion);
            this.lstHttpEvent.Location = new System.Drawing.Point(267, 5);
            this.lstHttpEvent.Name = "lstHttpEvent";
            this.lstHttpEvent.SelectedIndex = 0;
            this.lstHttpEvent.Size = new System.Drawing.Size(762, 555);
            this.lstHttpEvent.TabIndex = 42;
            // 
            // tabAmiMsg
            // 
            this.tabAmiMsg.BackColor = System.Drawing.SystemColors.Control;
            this.tabAmiMsg.Controls.Add(this.gbxAmiMsg);
            this.tabAmiMsg.Location = new System.Drawing.Point(4, 22);
            this.tabAmiMsg.Name = "tabAmiMsg";
            this.tabAmiMsg.Padding = new System.Windows.Forms.Padding(3);
            this.tabAmiMsg.Size = new System.Drawing.Size(754, 529);
            this.tabAmiMsg.TabIndex = 0;
            this.tabAmiMsg.Text = "事件消息";
            // 
            // gbxAmiMsg
            // 
            this.gbxAmiMsg.Controls.Add(this.btnAmiMsgClear);
            this.gbxAmiMsg.Controls.Add(this.chkEventLog);
            this.gbxAmiMsg.Controls.Add(this.lstAmiMsg);
            this.gbxAmiMsg.Location = new System.Drawing.Point(3, 6);
            this.gbxAmiMsg.Name = "gbxAmiMsg";
            this.gbxAmiMsg.Size = new System.Drawing.Size(733, 491);
            this.gbxAmiMsg.TabIndex = 31;
            this.gbxAmiMsg.TabStop = false;
            this.gbxAmiMsg.Text = "消息列表";
            // 
            // btnAmiMsgClear
            // 
            this.btnAmiMsgClear.Location = new System.Drawing.Point(675, 11);
            this.btnAmiMsgClear.Name = "btnAmiMsgClear";
            this.btnAmiMsgClear.Size = new System.Drawing.Size(48, 23);
            this.btnAmiMsgClear.TabIndex = 17;
            this.btnAmiMsgClear.Text = "清空";
            this.btnAmiMsgClear.UseVisualStyleBackColor = true;
            this.btnAmiMsgClear.Click += new System.EventHandler(this.butAmiMsgClear_Click);
            // 
            // chkEventLog
            // 
            this.chkEventLog.AutoSize = true;
            this.chkEventLog.Location = new System.Drawing.Point(569, 15);
            this.chkEventLog.Name = "chkEventLog";
            this.chkEventLog.Size = new System.Drawing.Size(102, 16);
            this.chkEventLog.TabIndex = 16;
            this.chkEventLog.Text = "输出到log文件";
            this.chkEventLog.UseVisualStyleBackColor = true;
            // 
            // lstAmiMsg
            // 
            this.lstAmiMsg.FormattingEnabled = true;
            this.lstAmiMsg.HorizontalScrollbar = true;
            this.lstAmiMsg.ItemHeight = 12;
            this.lstAmiMsg.Location = new System.Drawing.Point(6, 34);
            this.lstAmiMsg.Name = "lstAmiMsg";
            this.lstAmiMsg.Size = new System.Drawing.Size(721, 448);
            this.lstAmiMsg.TabIndex = 14;
            this.lstAmiMsg.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstAmiMsg_MouseDoubleClick);
            // 
            // tabAmiTest
            // 
            this.tabAmiTest.BackColor = System.Drawing.SystemColors.Control;
            this.tabAmiTest.Controls.Add(this.grbAmiTest);
            this.tabAmiTest.Location = new System.Drawing.Point(4, 22);
            this.tabAmiTest.Name = "tabAmiTest";
            this.tabAmiTest.Padding = new System.Windows.Forms.Padding(3);
            this.tabAmiTest.Size = new System.Drawing.Size(754, 529);
            this.tabAmiTest.TabIndex = 1;
            this.tabAmiTest.Text = "Ami命令交互";
            // 
            // grbAmiTest
            // 
            this.grbAmiTest.BackColor = System.Drawing.SystemColors.Control;
            this.grbAmiTest.Controls.Add(this.tabAmiList);
            this.grbAmiTest.Controls.Add(this.butAstHelp);
            this.grbAmiTest.Controls.Add(this.tabControl1);
            this.grbAmiTest.Controls.Add(this.cboCommandHistory);
            this.grbAmiTest.Controls.Add(this.btnCommandClear);
            this.grbAmiTest.Controls.Add(this.label14);
            this.grbAmiTest.Controls.Add(this.cboCommand);
            this.grbAmiTest.Controls.Add(this.label13);
            this.grbAmiTest.Controls.Add(this.label8);
            this.grbAmiTest.Controls.Add(this.txtCommand);
            this.grbAmiTest.Controls.Add(this.btnCommand);
            this.grbAmiTest.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grbAmiTest.Location = new System.Drawing.Point(3, 3);
            this.grbAmiTest.Name = "grbAmiTest";
            this.grbAmiTest.Size = new System.Drawing.Size(748, 523);
            this.grbAmiTest.TabIndex = 38;
            this.grbAmiTest.TabStop = false;
            // 
            // tabAmiList
            // 
            this.tabAmiList.Controls.Add(this.tpCommandRst);
            this.tabAmiList.Controls.Add(this.tpDialplan);
            this.tabAmiList.Controls.Add(this.tpHelp);
            this.tabAmiList.Controls.Add(this.tpUsers);
            this.tabAmiList.Location = new System.Drawing.Point(6, 247);
            this.tabAmiList.Name = "tabAmiList";
            this.tabAmiList.SelectedIndex = 0;
            this.tabAmiList.Size = new System.Drawing.Size(690, 267);
            this.tabAmiList.TabIndex = 61;
            // 
            // tpCommandRst
            // 
            this.tpCommandRst.BackColor = System.Drawing.SystemColors.Control;
            this.tpCommandRst.Controls.Add(this.btnCommandMsgCopy);
            this.tpCommandRst.Controls.Add(this.btnListCommandToFile);
            this.tpCommandRst.Controls.Add(this.btnCommandDispClear);
            this.tpCommandRst.Controls.Add(this.lstCommandResult);
            this.tpCommandRst.Location = new System.Drawing.Point(4, 22);
            this.tpCommandRst.Name = "tpCommandRst";
            this.tpCommandRst.Padding = new System.Windows.Forms.Padding(3);
            this.tpCommandRst.Size = new System.Drawing.Size(682, 241);
            this.tpCommandRst.TabIndex = 0;
            this.tpCommandRst.Text = "命令返回结果";
            // 
            // btnCommandMsgCopy
            // 
            this.btnCommandMsgCopy.Location = new System.Drawing.Point(615, 63);
            this.btnCommandMsgCopy.Name = "btnCommandMsgCopy";
            this.btnCommandMsgCopy.Size = new System.Drawing.Size(52, 23);
            this.btnCommandMsgCopy.TabIndex = 63;
            this.btnCommandMsgCopy.Text = "复制";
            this.btnCommandMsgCopy.UseVisualStyleBackColor = true;
            this.btnCommandMsgCopy.Click += new System.EventHandler(this.btnCommandMsgCopy_Click);
            // 
            // btnListCommandToFile
            // 
            this.btnListCommandToFile.Location = new System.Drawing.Point(615, 34);
            this.btnListCommandToFile.Name = "btnListCommandToFile";
            this.btnListCommandToFile.Size = new System.Drawing.Size(52, 23);
            this.btnListCommandToFile.TabIndex = 62;
            this.btnListCommandToFile.Text = "导出";
            this.btnListCommandToFile.UseVisualStyleBackColor = true;
            this.btnListCommandToFile.Click += new System.EventHandler(this.btnListCommandToFile_Click);
            // 
            // btnCommandDispClear
            // 
            this.btnCommandDispClear.Location = new System.Drawing.Point(615, 5);
            this.btnCommandDispClear.Name = "btnCommandDispClear";
            this.btnCommandDispClear.Size = new System.Drawing.Size(52, 23);
            this.btnCommandDispClear.TabIndex = 61;
            this.btnCommandDispClear.Text = "清空";
            this.btnCommandDispClear.UseVisualStyleBackColor = true;
            this.btnCommandDispClear.Click += new System.EventHandler(this.btnCommandDispClear_Click);
            // 
            // lstCommandResult
            // 
            this.lstCommandResult.FormattingEnabled = true;
            this.lstCommandResult.HorizontalScrollbar = true;
            this.lstCommandResult.ItemHeight = 12;
            this.lstCommandResult.Location = new System.Drawing.Point(3, 3);
            this.lstCommandResult.Name = "lstCommandResult";
            this.lstCommandResult.Size = new System.Drawing.Size(594, 232);
            this.lstCommandResult.TabIndex = 53;
            this.lstCommandResult.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstCommandResult_MouseDoubleClick);
            // 
            // tpDialplan
            // 
            this.tpDialplan.BackColor = System.Drawing.SystemColors.Control;
            this.tpDialplan.Controls.Add(this.lblDialplanStatus);
            this.tpDialplan.Controls.Add(this.btnDialplanReload);
            this.tpDialplan.Controls.Add(this.tvDialplan);
            this.tpDialplan.Location = new System.Drawing.Point(4, 22);
            this.tpDialplan.Name = "tpDialplan";
            this.tpDialplan.Padding = new System.Windows.Forms.Padding(3);
            this.tpDialplan.Size = new System.Drawing.Size(682, 241);
            this.tpDialplan.TabIndex = 1;
            this.tpDialplan.Text = "dialplan";
            // 
            // lblDialplanStatus
            // 
            this.lblDialplanStatus.AutoSize = true;
            this.lblDialplanStatus.Location = new System.Drawing.Point(13, 10);
            this.lblDialplanStatus.Name = "lblDialplanStatus";
            this.lblDialplanStatus.Size = new System.Drawing.Size(0, 12);
            this.lblDialplanStatus.TabIndex = 2;
            // 
            // btnDialplanReload
            // 
            this.btnDialplanReload.Location = new System.Drawing.Point(558, 29);
            this.btnDialplanReload.Name = "btnDialplanReload";
            this.btnDialplanReload.Size = new System.Drawing.Size(90, 23);
            this.btnDialplanReload.TabIndex = 1;
            this.btnDialplanReload.Text = "dialplan加载";
            this.btnDialplanReload.UseVisualStyleBackColor = true;
            this.btnDialplanReload.Click += new System.EventHandler(this.btnDialplanReload_Click);
            // 
            // tvDialplan
            // 
            this.tvDialplan.Location = new System.Drawing.Point(8, 29);
            this.tvDialplan.Name = "tvDialplan";
            this.tvDialplan.Size = new System.Drawing.Size(544, 220);
            this.tvDialplan.TabIndex = 0;
            // 
            // tpHelp
            // 
            this.tpHelp.BackColor = System.Drawing.SystemColors.Control;
            this.tpHelp.Controls.Add(this.btnHelpLoad);
            this.tpHelp.Controls.Add(this.lstHelp);
            this.tpHelp.Location = new System.Drawing.Point(4, 22);
            this.tpHelp.Name = "tpHelp";
            this.tpHelp.Size = new System.Drawing.Size(682, 241);
            this.tpHelp.TabIndex = 2;
            this.tpHelp.Text = "help命令列表";
            // 
            // btnHelpLoad
            // 
            this.btnHelpLoad.Location = new System.Drawing.Point(588, 3);
            this.btnHelpLoad.Name = "btnHelpLoad";
            this.btnHelpLoad.Size = new System.Drawing.Size(88, 23);
            this.btnHelpLoad.TabIndex = 55;
            this.btnHelpLoad.Text = "help列表加载";
            this.btnHelpLoad.UseVisualStyleBackColor = true;
            this.btnHelpLoad.Click += new System.EventHandler(this.btnHelpLoad_Click);
            // 
            // lstHelp
            // 
            this.lstHelp.FormattingEnabled = true;
            this.lstHelp.HorizontalScrollbar = true;
            this.lstHelp.ItemHeight = 12;
            this.lstHelp.Location = new System.Drawing.Point(8, 3);
            this.lstHelp.Name = "lstHelp";
            this.lstHelp.Size = new System.Drawing.Size(574, 244);
            this.lstHelp.TabIndex = 54;
            this.lstHelp.DoubleClick += new System.EventHandler(this.lstHelp_DoubleClick);
            // 
            // tpUsers
            // 
            this.tpUsers.BackColor = System.Drawing.SystemColors.Control;
            this.tpUsers.Controls.Add(this.btnUsersLoad);
            this.tpUsers.Controls.Add(this.lstAmiUsers);
            this.tpUsers.Location = new System.Drawing.Point(4, 22);
            this.tpUsers.Name = "tpUsers";
            this.tpUsers.Size = new System.Drawing.Size(682, 241);
            this.tpUsers.TabIndex = 3;
            this.tpUsers.Text = "用户列表";
            // 
            // btnUsersLoad
            // 
            this.btnUsersLoad.Location = new System.Drawing.Point(574, 5);
            this.btnUsersLoad.Name = "btnUsersLoad";
            this.btnUsersLoad.Size = new System.Drawing.Size(88, 23);
            this.btnUsersLoad.TabIndex = 57;
            this.btnUsersLoad.Text = "user列表加载";
            this.btnUsersLoad.UseVisualStyleBackColor = true;
            this.btnUsersLoad.Click += new System.EventHandler(this.btnUsersLoad_Click);
            // 
            // lstAmiUsers
            // 
            this.lstAmiUsers.FormattingEnabled = true;
            this.lstAmiUsers.HorizontalScrollbar = true;
            this.lstAmiUsers.ItemHeight = 12;
            this.lstAmiUsers.Location = new System.Drawing.Point(6, 6);
            this.lstAmiUsers.Name = "lstAmiUsers";
            this.lstAmiUsers.Size = new System.Drawing.Size(562, 232);
            this.lstAmiUsers.TabIndex = 56;
            // 
            // butAstHelp
            // 
            this.butAstHelp.Location = new System.Drawing.Point(613, 61);
            this.butAstHelp.Name = "butAstHelp";
            this.butAstHelp.Size = new System.Drawing.Size(83, 36);
            this.butAstHelp.TabIndex = 57;
            this.butAstHelp.Text = "Asterisk  知识库";
            this.butAstHelp.UseVisualStyleBackColor = true;
            this.butAstHelp.Click += new System.EventHandler(this.butAstHelp_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(6, 122);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(690, 119);
            this.tabControl1.TabIndex = 56;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.butGetVar);
            this.tabPage1.Controls.Add(this.butHangup2);
            this.tabPage1.Controls.Add(this.cboRedirectParam);
            this.tabPage1.Controls.Add(this.chkRedirectTest);
            this.tabPage1.Controls.Add(this.txtRedirectNumber);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.txtRdrtDialplan);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.label16);
            this.tabPage1.Controls.Add(this.txtRedirect);
            this.tabPage1.Controls.Add(this.txtRedirectChannel);
            this.tabPage1.Controls.Add(this.butRedirectAction);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(682, 93);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Redirect";
            // 
            // butGetVar
            // 
            this.butGetVar.Location = new System.Drawing.Point(380, 34);
            this.butGetVar.Name = "butGetVar";
            this.butGetVar.Size = new System.Drawing.Size(65, 23);
            this.butGetVar.TabIndex = 52;
            this.butGetVar.Text = "GetVar";
            this.butGetVar.UseVisualStyleBackColor = true;
            this.butGetVar.Click += new System.EventHandler(this.butGetVar_Click);
            // 
            // butHangup2
            // 
            this.butHangup2.Location = new System.Drawing.Point(380, 59);
            this.butHangup2.Name = "butHangup2";
            this.butHangup2.Size = new System.Drawing.Size(65, 23);
            this.butHangup2.TabIndex = 51;
            this.butHangup2.Text = "挂断";
            this.butHangup2.UseVisualStyleBackColor = true;
            this.butHangup2.Click += new System.EventHandler(this.butHangup2_Click);
            // 
            // cboRedirectParam
            // 
            this.cboRedirectParam.FormattingEnabled = true;
            this.cboRedirectParam.Items.AddRange(new object[] {
            "Destination",
            "Channel"});
            this.cboRedirectParam.Location = new System.Drawing.Point(253, 10);
            this.cboRedirectParam.Name = "cboRedirectParam";
            this.cboRedirectParam.Size = new System.Drawing.Size(121, 20);
            this.cboRedirectParam.TabIndex = 50;
            this.cboRedirectParam.Text = "Channel";
            // 
            // chkRedirectTest
            // 
            this.chkRedirectTest.AutoSize = true;
            this.chkRedirectTest.Location = new System.Drawing.Point(380, 12);
            this.chkRedirectTest.Name = "chkRedirectTest";
            this.chkRedirectTest.Size = new System.Drawing.Size(96, 16);
            this.chkRedirectTest.TabIndex = 48;
            this.chkRedirectTest.Text = "自动捕获通道";
            this.chkRedirectTest.UseVisualStyleBackColor = true;
            // 
            // txtRedirectNumber
            // 
            this.txtRedirectNumber.Location = new System.Drawing.Point(269, 36);
            this.txtRedirectNumber.Name = "txtRedirectNumber";
            this.txtRedirectNumber.Size = new System.Drawing.Size(105, 21);
            this.txtRedirectNumber.TabIndex = 47;
            this.txtRedirectNumber.Text = "6022";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(204, 42);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(59, 12);
            this.label12.TabIndex = 46;
            this.label12.Text = "转接号码:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(30, 39);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(47, 12);
            this.label11.TabIndex = 45;
            this.label11.Text = "拨号表:";
            // 
            // txtRdrtDialplan
            // 
            this.txtRdrtDialplan.Location = new System.Drawing.Point(83, 36);
            this.txtRdrtDialplan.Name = "txtRdrtDialplan";
            this.txtRdrtDialplan.Size = new System.Drawing.Size(115, 21);
            this.txtRdrtDialplan.TabIndex = 44;
            this.txtRdrtDialplan.Text = "dp_601-dialplan";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(18, 64);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(59, 12);
            this.label15.TabIndex = 43;
            this.label15.Text = "通道地址:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 13);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(71, 12);
            this.label16.TabIndex = 42;
            this.label16.Text = "过滤字符串:";
            // 
            // txtRedirect
            // 
            this.txtRedirect.Location = new System.Drawing.Point(83, 10);
            this.txtRedirect.Name = "txtRedirect";
            this.txtRedirect.Size = new System.Drawing.Size(164, 21);
            this.txtRedirect.TabIndex = 41;
            this.txtRedirect.Text = "SubEvent:Begin";
            // 
            // txtRedirectChannel
            // 
            this.txtRedirectChannel.Location = new System.Drawing.Point(83, 61);
            this.txtRedirectChannel.Name = "txtRedirectChannel";
            this.txtRedirectChannel.Size = new System.Drawing.Size(291, 21);
            this.txtRedirectChannel.TabIndex = 40;
            this.txtRedirectChannel.Text = "SIP/6042-00000018";
            // 
            // butRedirectAction
            // 
            this.butRedirectAction.Location = new System.Drawing.Point(522, 19);
            this.butRedirectAction.Name = "butRedirectAction";
            this.butRedirectAction.Size = new System.Drawing.Size(75, 58);
            this.butRedirectAction.TabIndex = 39;
            this.butRedirectAction.Text = "Redirect";
            this.butRedirectAction.UseVisualStyleBackColor = true;
            this.butRedirectAction.Click += new System.EventHandler(this.butRedirectAction_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(682, 93);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Originate";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.butOriginateAction);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.txtCallerid);
            this.groupBox4.Controls.Add(this.txtDialContext);
            this.groupBox4.Controls.Add(this.txtExten);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Location = new System.Drawing.Point(6, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(355, 79);
            this.groupBox4.TabIndex = 51;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "sip分机外呼";
            // 
            // butOriginateAction
            // 
            this.butOriginateAction.Location = new System.Drawing.Point(268, 16);
            this.butOriginateAction.Name = "butOriginateAction";
            this.butOriginateAction.Size = new System.Drawing.Size(71, 50);
            this.butOriginateAction.TabIndex = 46;
            this.butOriginateAction.Text = "呼叫";
            this.butOriginateAction.UseVisualStyleBackColor = true;
            this.butOriginateAction.Click += new System.EventHandler(this.butOriginateAction_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 50;
            this.label3.Text = "拨号表:";
            // 
            // txtCallerid
            // 
            this.txtCallerid.Location = new System.Drawing.Point(60, 16);
            this.txtCallerid.Name = "txtCallerid";
            this.txtCallerid.Size = new System.Drawing.Size(79, 21);
            this.txtCallerid.TabIndex = 44;
            this.txtCallerid.Text = "6012";
            // 
            // txtDialContext
            // 
            this.txtDialContext.Location = new System.Drawing.Point(60, 45);
            this.txtDialContext.Name = "txtDialContext";
            this.txtDialContext.Size = new System.Drawing.Size(202, 21);
            this.txtDialContext.TabIndex = 49;
            this.txtDialContext.Text = "dp_601-dialplan";
            // 
            // txtExten
            // 
            this.txtExten.Location = new System.Drawing.Point(188, 16);
            this.txtExten.Name = "txtExten";
            this.txtExten.Size = new System.Drawing.Size(74, 21);
            this.txtExten.TabIndex = 45;
            this.txtExten.Text = "6052";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(147, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 48;
            this.label2.Text = "被叫:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 47;
            this.label1.Text = "主叫:";
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.butHangup);
            this.tabPage3.Controls.Add(this.label17);
            this.tabPage3.Controls.Add(this.txtExtTel);
            this.tabPage3.Controls.Add(this.butShowSipList);
            this.tabPage3.Controls.Add(this.butCheckAmiConnectStatus);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(682, 93);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "其他";
            // 
            // butHangup
            // 
            this.butHangup.Location = new System.Drawing.Point(122, 7);
            this.butHangup.Name = "butHangup";
            this.butHangup.Size = new System.Drawing.Size(65, 23);
            this.butHangup.TabIndex = 54;
            this.butHangup.Text = "挂断";
            this.butHangup.UseVisualStyleBackColor = true;
            this.butHangup.Click += new System.EventHandler(this.butHangup_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(3, 14);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(35, 12);
            this.label17.TabIndex = 53;
            this.label17.Text = "分机:";
            // 
            // txtExtTel
            // 
            this.txtExtTel.Location = new System.Drawing.Point(44, 9);
            this.txtExtTel.Name = "txtExtTel";
            this.txtExtTel.Size = new System.Drawing.Size(72, 21);
            this.txtExtTel.TabIndex = 52;
            this.txtExtTel.Text = "6042";
            // 
            // butShowSipList
            // 
            this.butShowSipList.Location = new System.Drawing.Point(569, 26);
            this.butShowSipList.Name = "butShowSipList";
            this.butShowSipList.Size = new System.Drawing.Size(110, 23);
            this.butShowSipList.TabIndex = 35;
            this.butShowSipList.Text = "显示Sip用户列表";
            this.butShowSipList.Click += new System.EventHandler(this.butShowSipList_Click);
            this.butShowSipList.UseVisualStyleBackColor = true;
            // 
            // butCheckAmiConnectStatus
            // 
            this.butCheckAmiConnectStatus.Location = new System.Drawing.Point(569, 3);
            this.butCheckAmiConnectStatus.Name = "butCheckAmiConnectStatus";
            this.butCheckAmiConnectStatus.Size = new System.Drawing.Size(110, 23);
            this.butCheckAmiConnectStatus.TabIndex = 36;
            this.butCheckAmiConnectStatus.Text = "检测连接状态";
            this.butCheckAmiConnectStatus.Click += new System.EventHandler(this.butCheckAmiConnectStatus_Click);
            this.butCheckAmiConnectStatus.UseVisualStyleBackColor = true;
            // 
            // cboCommandHistory
            // 
            this.cboCommandHistory.FormattingEnabled = true;
            this.cboCommandHistory.Location = new System.Drawing.Point(58, 96);
            this.cboCommandHistory.Name = "cboCommandHistory";
            this.cboCommandHistory.Size = new System.Drawing.Size(549, 20);
            this.cboCommandHistory.TabIndex = 53;
            this.cboCommandHistory.SelectedIndexChanged += new System.EventHandler(this.cboCommandHistory_SelectedIndexChanged);
            // 
            // btnCommandClear
            // 
            this.btnCommandClear.Location = new System.Drawing.Point(13, 43);
            this.btnCommandClear.Name = "btnCommandClear";
            this.btnCommandClear.Size = new System.Drawing.Size(39, 21);
            this.btnCommandClear.TabIndex = 55;
            this.btnCommandClear.Text = "清空";
            this.btnCommandClear.UseVisualStyleBackColor = true;
            this.btnCommandClear.Click += new System.EventHandler(this.btnCommandClear_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(4, 99);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 54;
            this.label14.Text = "执行历史";
            // 
            // cboCommand
            // 
            this.cboCommand.FormattingEnabled = true;
            this.cboCommand.Location = new System.Drawing.Point(58, 70);
            this.cboCommand.Name = "cboCommand";
            this.cboCommand.Size = new System.Drawing.Size(549, 20);
            this.cboCommand.TabIndex = 41;
            this.cboCommand.SelectedIndexChanged += new System.EventHandler(this.cboCommand_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(3, 73);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 42;
            this.label13.Text = "常用命令";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(11, 21);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 40;
            this.label8.Text = "命令行";
            // 
            // txtCommand
            // 
            this.txtCommand.Location = new System.Drawing.Point(58, 18);
            this.txtCommand.Multiline = true;
            this.txtCommand.Name = "txtCommand";
            this.txtCommand.Size = new System.Drawing.Size(549, 46);
            this.txtCommand.TabIndex = 39;
            // 
            // btnCommand
            // 
            this.btnCommand.Location = new System.Drawing.Point(613, 18);
            this.btnCommand.Name = "btnCommand";
            this.btnCommand.Size = new System.Drawing.Size(83, 38);
            this.btnCommand.TabIndex = 38;
            this.btnCommand.Text = "AMI执行";
            this.btnCommand.UseVisualStyleBackColor = true;
            this.btnCommand.Click += new System.EventHandler(this.btnCommand_Click);
            // 
            // tabSipExtTelList
            // 
            this.tabSipExtTelList.BackColor = System.Drawing.SystemColors.Control;
            this.tabSipExtTelList.Controls.Add(this.groupBox2);
            this.tabSipExtTelList.Location = new System.Drawing.Point(4, 22);
            this.tabSipExtTelList.Name = "tabSipExtTelList";
            this.tabSipExtTelList.Size = new System.Drawing.Size(754, 529);
            this.tabSipExtTelList.TabIndex = 2;
            this.tabSipExtTelList.Text = "Sip在线分机";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.lstHttpAstEvent);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(754, 529);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "http事件";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // lstHttpAstEvent
            // 
            this.lstHttpAstEvent.FormattingEnabled = true;
            this.lstHttpAstEvent.HorizontalScrollbar = true;
            this.lstHttpAstEvent.ItemHeight = 12;
            this.lstHttpAstEvent.Location = new System.Drawing.Point(3, 3);
            this.lstHttpAstEvent.Name = "lstHttpAstEvent";
            this.lstHttpAstEvent.Size = new System.Drawing.Size(748, 508);
            this.lstHttpAstEvent.TabIndex = 15;
            this.lstHttpAstEvent.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstHttpAstEvent_MouseDoubleClick);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.lstPythonAstEvent);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(754, 529);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "python事件";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // lstPythonAstEvent
            // 
            this.lstPythonAstEvent.FormattingEnabled = true;
            this.lstPythonAstEvent.HorizontalScrollbar = true;
            this.lstPythonAstEvent.ItemHeight = 12;
            this.lstPythonAstEvent.Location = new System.Drawing.Point(3, 3);
            this.lstPythonAstEvent.Name = "lstPythonAstEvent";
            this.lstPythonAstEvent.Size = new System.Drawing.Size(748, 508);
            this.lstPythonAstEvent.TabIndex = 16;
            this.lstPythonAstEvent.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstPythonAstEvent_MouseDoubleClick);
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.lstWebApi);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(754, 529);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "WebApi接口";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // tabVersion
            // 
            this.tabVersion.Controls.Add(this.webBrowser1);
            this.tabVersion.Location = new System.Drawing.Point(4, 22);
            this.tabVersion.Name = "tabVersion";
            this.tabVersion.Padding = new System.Windows.Forms.Padding(3);
            this.tabVersion.Size = new System.Drawing.Size(754, 529);
            this.tabVersion.TabIndex = 6;
            this.tabVersion.Text = "版本信息";
            this.tabVersion.UseVisualStyleBackColor = true;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(3, 3);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(748, 523);
            this.webBrowser1.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.pictureBox1);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.pictureBox2);
            this.groupBox3.Controls.Add(this.butShowConfig);
            this.groupBox3.Controls.Add(this.butDisconnect);
            this.groupBox3.Controls.Add(this.butConnect);
            this.groupBox3.Controls.Add(this.butExit);
            this.groupBox3.Controls.Add(this.txtAmiPwd);
            this.groupBox3.Controls.Add(this.butResetScript);
            this.groupBox3.Controls.Add(this.lblRunTime);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.lblAmiConnectState);
            this.groupBox3.Controls.Add(this.lblTcpPort2);
            this.groupBox3.Controls.Add(this.lblTime);
            this.groupBox3.Controls.Add(this.txtAmiUser);
            this.groupBox3.Controls.Add(this.txtAmiPost);
            this.groupBox3.Controls.Add(this.lblDate);
            this.groupBox3.Controls.Add(this.txtAmiIP);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Location = new System.Drawing.Point(9, 1);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(252, 553);
            this.groupBox3.TabIndex = 43;
            this.groupBox3.TabStop = false;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label20.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label20.Location = new System.Drawing.Point(27, 489);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(205, 28);
            this.label20.TabIndex = 44;
            this.label20.Text = "QQ群：123456789";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label19.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label19.Location = new System.Drawing.Point(64, 448);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(182, 31);
            this.label19.TabIndex = 43;
            this.label19.Text = "智能客服实验室";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(4, 417);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(59, 59);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 41;
            this.pictureBox1.TabStop = false;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label18.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label18.Location = new System.Drawing.Point(64, 417);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(86, 31);
            this.label18.TabIndex = 42;
            this.label18.Text = "示例科技";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(2, 520);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(247, 149);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 45;
            this.pictureBox2.TabStop = false;
            // 
            // butShowConfig
            // 
            this.butShowConfig.Location = new System.Drawing.Point(123, 264);
            this.butShowConfig.Name = "butShowConfig";
            this.butShowConfig.Size = new System.Drawing.Size(108, 33);
            this.butShowConfig.TabIndex = 40;
            this.butShowConfig.Text = "显示App.config";
            this.butShowConfig.UseVisualStyleBackColor = true;
            this.butShowConfig.Click += new System.EventHandler(this.butShowConfig_Click);
            // 
            // butDisconnect
            // 
            this.butDisconnect.Location = new System.Drawing.Point(124, 228);
            this.butDisconnect.Name = "butDisconnect";
            this.butDisconnect.Size = new System.Drawing.Size(108, 30);
            this.butDisconnect.TabIndex = 21;
            this.butDisconnect.Text = "断开Ami";
            this.butDisconnect.UseVisualStyleBackColor = true;
            this.butDisconnect.Click += new System.EventHandler(this.butDisconnect_Click);
            // 
            // butConnect
            // 
            this.butConnect.Location = new System.Drawing.Point(10, 228);
            this.butConnect.Name = "butConnect";
            this.butConnect.Size = new System.Drawing.Size(108, 30);
            this.butConnect.TabIndex = 20;
            this.butConnect.Text = "连接Ami";
            this.butConnect.UseVisualStyleBackColor = true;
            this.butConnect.Click += new System.EventHandler(this.butConnect_Click);
            // 
            // txtAmiPwd
            // 
            this.txtAmiPwd.Location = new System.Drawing.Point(82, 170);
            this.txtAmiPwd.Name = "txtAmiPwd";
            this.txtAmiPwd.Size = new System.Drawing.Size(149, 21);
            this.txtAmiPwd.TabIndex = 19;
            // 
            // txtAmiUser
            // 
            this.txtAmiUser.Location = new System.Drawing.Point(82, 143);
            this.txtAmiUser.Name = "txtAmiUser";
            this.txtAmiUser.Size = new System.Drawing.Size(149, 21);
            this.txtAmiUser.TabIndex = 18;
            // 
            // txtAmiPost
            // 
            this.txtAmiPost.Location = new System.Drawing.Point(82, 116);
            this.txtAmiPost.Name = "txtAmiPost";
            this.txtAmiPost.Size = new System.Drawing.Size(149, 21);
            this.txtAmiPost.TabIndex = 17;
            // 
            // txtAmiIP
            // 
            this.txtAmiIP.Location = new System.Drawing.Point(82, 89);
            this.txtAmiIP.Name = "txtAmiIP";
            this.txtAmiIP.Size = new System.Drawing.Size(149, 21);
            this.txtAmiIP.TabIndex = 16;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(29, 172);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 15;
            this.label10.Text = "Ami密码:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(17, 145);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 14;
            this.label9.Text = "Ami用户名:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(29, 118);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 13;
            this.label7.Text = "Ami端口:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 91);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 12;
            this.label6.Text = "AmiIP地址:";
            // 
            // lstWebApi
            // 
            this.lstWebApi.FormattingEnabled = true;
            this.lstWebApi.HorizontalScrollbar = true;
            this.lstWebApi.ItemHeight = 12;
            this.lstWebApi.Location = new System.Drawing.Point(3, 3);
            this.lstWebApi.Name = "lstWebApi";
            this.lstWebApi.Size = new System.Drawing.Size(748, 508);
            this.lstWebApi.TabIndex = 17;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1038, 567);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.lstHttpEvent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.groupBox2.ResumeLayout(false);
            this.lstHttpEvent.ResumeLayout(false);
            this.tabAmiMsg.ResumeLayout(false);
            this.gbxAmiMsg.ResumeLayout(false);
            this.gbxAmiMsg.PerformLayout();
            this.tabAmiTest.ResumeLayout(false);
            this.grbAmiTest.ResumeLayout(false);
            this.grbAmiTest.PerformLayout();
            this.tabAmiList.ResumeLayout(false);
            this.tpCommandRst.ResumeLayout(false);
            this.tpDialplan.ResumeLayout(false);
            this.tpDialplan.PerformLayout();
            this.tpHelp.ResumeLayout(false);
            this.tpUsers.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabSipExtTelList.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabVersion.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
