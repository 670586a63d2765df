using System;
using System.Windows.Forms;

namespace BelvaLor
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Visual styles must be enabled before the first form is created, or controls fall
            // back to the classic look.
            Application.EnableVisualStyles();
            frmMain frm = new frmMain();
            IntPtr _hWnd = frm.Handle;      //Mono 下先建窗口句柄，frmMain_Load 期间其他线程的 Invoke 才会转到 UI 线程执行
            Application.Run(frm);
        }
    }
}
