/*
 * A fixed-size dialog showing the product name, a home page label and a version line that the
 * constructor fills from LicenseManager's expected major and minor numbers; OK closes it with
 * DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace App2
{
    /// <summary>
    /// Shows the product's name, version and home page.
    /// </summary>
    public class AboutForm : Form
    {
        private Label productLabel;
        private Label versionLabel;
        private Label homePageLabel;
        private Button okButton;

        public AboutForm()
        {
            this.InitializeComponent();
            this.versionLabel.Text = "Version " + LicenseManager.ExpectedMajor + "." + LicenseManager.ExpectedMinor;
        }

        private void InitializeComponent()
        {
            this.productLabel = new Label();
            this.versionLabel = new Label();
            this.homePageLabel = new Label();
            this.okButton = new Button();
            this.SuspendLayout();
            // 
            // productLabel
            // 
            this.productLabel.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.productLabel.Location = new Point(12, 12);
            this.productLabel.Size = new Size(316, 28);
            this.productLabel.Text = "Apollo DataMatch";
            // 
            // versionLabel
            // 
            this.versionLabel.Location = new Point(12, 48);
            this.versionLabel.Size = new Size(316, 18);
            // 
            // homePageLabel
            // 
            this.homePageLabel.Location = new Point(12, 72);
            this.homePageLabel.Size = new Size(316, 18);
            this.homePageLabel.Text = "https://www.datamatch.example/";
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(253, 100);
            this.okButton.Size = new Size(75, 23);
            this.okButton.Text = "OK";
            // 
            // AboutForm
            // 
            this.AcceptButton = this.okButton;
            this.ClientSize = new Size(340, 135);
            this.Controls.Add(this.productLabel);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.homePageLabel);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About DataMatch";
            this.ResumeLayout(false);
        }
    }
}
