/*
 * Shows a resizable 800×600 browser window that navigates to p_WebUrl when the form loads.
 * Navigation happens only in the Load handler, so the caller must set p_WebUrl before showing the
 * form.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BelvaLor
{
    /// <summary>
    /// Asterisk 知识库窗口，打开 p_WebUrl
    /// </summary>
    public class frmHelp : Form
    {
        private WebBrowser webBrowser1;

        public string p_WebUrl { get; set; }

        public frmHelp()
        {
            this.webBrowser1 = new WebBrowser();
            this.webBrowser1.Dock = DockStyle.Fill;
            this.Controls.Add(this.webBrowser1);
            this.ClientSize = new Size(800, 600);
            this.Name = "frmHelp";
            this.Text = "Asterisk 知识库";
            this.Load += new System.EventHandler(this.frmHelp_Load);
        }

        private void frmHelp_Load(object sender, System.EventArgs e)
        {
            this.webBrowser1.Navigate(this.p_WebUrl);
        }
    }
}
