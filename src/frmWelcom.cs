/*
 * Shows startup progress on a borderless splash form centred on the screen, using one monospaced
 * label that grows with each m_WriteMsg call.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BelvaLor
{
    /// <summary>
    /// 启动欢迎界面，逐行显示初始化进度
    /// </summary>
    public class frmWelcom : Form
    {
        private Label lblMsg;

        public frmWelcom()
        {
            this.lblMsg = new Label();
            this.lblMsg.Dock = DockStyle.Fill;
            this.lblMsg.Font = new Font(FontFamily.GenericMonospace, 10F);
            this.Controls.Add(this.lblMsg);
            this.ClientSize = new Size(420, 160);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "frmWelcom";
        }

        /// <summary>
        /// 追加一行进度信息并立即重绘（Mono 下须处理窗口消息，欢迎界面才会显示出来）
        /// </summary>
        public void m_WriteMsg(string strMsg)
        {
            // The text is appended with no separator, so each message must carry its own line
            // break to start a new line.
            this.lblMsg.Text += strMsg;
            this.Refresh();
            Application.DoEvents();
        }
    }
}
