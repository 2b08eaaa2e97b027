using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace welraRia.AutoXSLT
{
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
        }

        private void AboutBox_Shown(object sender, EventArgs e)
        {
            lblAppTitle.Text = Application.ProductName;
            lblAppVersion.Text = "ver." + Application.ProductVersion;
            lblAppCopyright.Text = FileVersionInfo.GetVersionInfo(Application.ExecutablePath).LegalCopyright;
            // Removes the default link covering the whole text, so only the URL span is clickable.
            lblAppCopyright.Links.Clear();
            Regex r = new Regex(@"http://.*/");
            Match m = r.Match(lblAppCopyright.Text);
            lblAppCopyright.Links.Add(m.Index, m.Length, m.Value);
        }

        private void lblAppCopyright_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // LinkData is the matched URL text stored when the link was added.
            Process.Start(e.Link.LinkData.ToString());
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
