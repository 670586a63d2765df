/*
 * Shows text in a 600×300 form through a read-only, scrollable, multiline text box that fills the
 * form. Each m_SetMsg call replaces the previous text rather than adding to it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BelvaLor
{
    /// <summary>
    /// 消息窗口，显示双击的整条消息
    /// </summary>
    public class frmMsg : Form
    {
        private TextBox txtMsg;

        public frmMsg()
        {
            this.txtMsg = new TextBox();
            this.txtMsg.Multiline = true;
            this.txtMsg.ReadOnly = true;
            this.txtMsg.ScrollBars = ScrollBars.Both;
            this.txtMsg.Dock = DockStyle.Fill;
            this.Controls.Add(this.txtMsg);
            this.ClientSize = new Size(600, 300);
            this.Name = "frmMsg";
            this.Text = "消息";
        }

        public void m_SetMsg(string strMsg)
        {
            this.txtMsg.Text = strMsg;
        }
    }
}
