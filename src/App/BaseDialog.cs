/*
 * Base dialog form with a bottom-docked panel holding OK and Cancel buttons; the panel and buttons
 * are protected, so derived dialogs can move them or add controls.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace App
{
    public class BaseDialog : XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        protected DevExpress.XtraEditors.SimpleButton cancelButton;
        /// <summary>
        /// Cancel closes a modal dialog through its DialogResult, while OK has none here, so each
        /// derived dialog decides what OK does.
        /// </summary>
        protected DevExpress.XtraEditors.SimpleButton okButton;
        protected DevExpress.XtraEditors.PanelControl buttonPanel;

        public BaseDialog()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BaseDialog));
            this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            ((ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Controls.Add(this.okButton);
            this.buttonPanel.Dock = DockStyle.Bottom;
            this.buttonPanel.Location = new Point(0, 328);
            this.buttonPanel.Name = Localizer.C("");
            this.buttonPanel.Size = new Size(498, 30);
            this.buttonPanel.TabIndex = 0;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.ButtonStyle = BorderStyles.Office2003;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Image = ((Image)(resources.GetObject(Localizer.C(""))));
            this.cancelButton.Location = new Point(412, 4);
            this.cancelButton.Name = Localizer.C("");
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 11;
            this.cancelButton.Text = Localizer.C("");
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.okButton.ButtonStyle = BorderStyles.Office2003;
            this.okButton.Image = ((Image)(resources.GetObject(Localizer.C(""))));
            this.okButton.Location = new Point(12, 4);
            this.okButton.Name = Localizer.C("");
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 10;
            this.okButton.Text = "OK";
            // 
            // BaseDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(498, 358);
            this.Controls.Add(this.buttonPanel);
            this.Name = Localizer.C("");
            this.Text = Localizer.C("");
            ((ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
