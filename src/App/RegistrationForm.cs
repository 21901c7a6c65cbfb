/*
 * Shows a licence registration dialog. It displays this machine's fingerprint, lets the user copy
 * it or send it by mail, and checks an entered key and e-mail. The constructor fills the fields
 * from the LicenseManager held in Account. A successful check writes the entered values back to
 * that same manager, then closes the form.
 */
using System;
using System.Linq;
using System.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.Utils;
using System.ComponentModel;
using System.Diagnostics;
using App2;
using Analysis;
using LicenseManager = App2.LicenseManager;

namespace App
{
    public class RegistrationForm : DevExpress.XtraEditors.XtraForm
    {
        private IContainer components;
                
        private LicenseManager registrationDefinition = new LicenseManager();
        /// <summary>
        /// Built once per form instance; GetMachineId and the copy button reuse this value.
        /// </summary>
        private string machineId = MachineFingerprint.BuildLicenseKey();

        public RegistrationForm()
        {
            // Must run first, because every control field is null until InitializeComponent
            // creates it.
            InitializeComponent();
            this.ActiveControl = btnCopy;
            txtMachineId.Text = this.GetMachineId();
            // The stored key goes into the e-mail box and the stored serial into the key box.
            // btnRegister_Click saves them back the same way round, so the values round-trip.
            txtEmail.Text = this.Account.GetStoredKey();
            txtKey.Text = this.Account.GetStoredSerial();
        }

        #region Properties
        /// <summary>
        /// Replacing the manager after construction does not refresh the text boxes, which the
        /// constructor read from the default instance.
        /// </summary>
        public LicenseManager Account
        {
            get
            {
                return this.registrationDefinition;
            }
            set
            {
                registrationDefinition = value;
            }
        }


        private string GetMachineId()
        {
            return machineId;
        }

        private string GetEmail() {
            return this.txtEmail.Text;
        }

        private string GetKey()
        {
            return this.txtKey.Text;
        }
        #endregion


        #region Events
        private void btnCopy_Click(object sender, EventArgs e)
        {
            Clipboard.Clear();
            Clipboard.SetText(this.GetMachineId());
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            // Checks against the machine id reported by Account, not the cached machineId field;
            // nothing is saved unless this returns true.
            if( LicenseManager.VerifyKey( this.GetKey(), this.GetEmail() , this.Account.GetMachineId()) ) {
                this.Account.SetStoredSerial(this.GetKey());
                this.Account.SetStoredKey(this.GetEmail());

                MessageBox.Show(Resources.resources.THANK_YOU_FOR_PURCHASE);
                this.Close();
            } else {
                // Only reveals the red marker; the form stays open for another try.
                lblInvalidMessage.Visible = true;
            }
        }

        private void btnBuy_Click(object sender, EventArgs e)
        {
            Process.Start( Resources.resources.BUY_APOLLO );
        }

        private void btnEmail_Click(object sender, EventArgs e)
        {
            string toAddress = Resources.resources.KEY_EMAIL;
            string subject = Resources.resources.REGISTRATION_EMAIL_SUBJECT;
            StringBuilder body = new StringBuilder();
            body.Append(Resources.resources.EMAIL_BODY_YOUR_NAME);
            body.Append(Resources.resources.EMAIL_BODY_YOUR_ADDRESS);
            body.Append(Resources.resources.EMAIL_BODY_YOUR_EMAIL);
            // Builds the fingerprint again rather than reading machineId.
            body.Append(MachineFingerprint.BuildLicenseKey());

            // The resource format receives address, subject and body as arguments 0, 1 and 2, and
            // Process.Start opens the resulting string.
            string command = string.Format(Resources.resources.REGISTRATION_EMAIL_FORMAT, toAddress, subject, body.ToString());
            Process.Start(command);

        }
        #endregion

        #region Dispose Code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The step groups are added in reverse order so the Fill-docked group is docked last and
        /// takes the space left below the two Top-docked groups.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegistrationForm));
            this.panelMachineId = new DevExpress.XtraEditors.PanelControl();
            this.linkCopyKeyEmail = new DevExpress.XtraEditors.LabelControl();
            this.linkGetKey = new DevExpress.XtraEditors.LabelControl();
            this.lblMachineId = new DevExpress.XtraEditors.LabelControl();
            this.lblStep1Text = new DevExpress.XtraEditors.LabelControl();
            this.lblEmail = new DevExpress.XtraEditors.LabelControl();
            this.txtMachineId = new DevExpress.XtraEditors.TextEdit();
            this.btnCopy = new DevExpress.XtraEditors.SimpleButton();
            this.txtEmail = new DevExpress.XtraEditors.TextEdit();
            this.lblRegisterText = new DevExpress.XtraEditors.LabelControl();
            this.groupStep2 = new DevExpress.XtraEditors.GroupControl();
            this.groupStep3 = new DevExpress.XtraEditors.GroupControl();
            this.groupStep4 = new DevExpress.XtraEditors.GroupControl();
            this.panelInvalid = new DevExpress.XtraEditors.PanelControl();
            this.lblInvalidMessage = new DevExpress.XtraEditors.LabelControl();
            this.btnRegister = new DevExpress.XtraEditors.SimpleButton();
            this.lblKey = new DevExpress.XtraEditors.LabelControl();
            this.txtKey = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMachineId)).BeginInit();
            this.panelMachineId.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupStep2)).BeginInit();
            this.groupStep2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupStep3)).BeginInit();
            this.groupStep3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupStep4)).BeginInit();
            this.groupStep4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelInvalid)).BeginInit();
            this.panelInvalid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtKey.Properties)).BeginInit();
            this.SuspendLayout();
            //
            //panelMachineId
            //
            this.panelMachineId.Controls.Add(this.linkCopyKeyEmail);
            this.panelMachineId.Controls.Add(this.linkGetKey);
            this.panelMachineId.Controls.Add(this.lblMachineId);
            this.panelMachineId.Controls.Add(this.lblStep1Text);
            this.panelMachineId.Location = new System.Drawing.Point(12, 23);
            this.panelMachineId.Name = "panelMachineId";
            this.panelMachineId.Size = new System.Drawing.Size(554, 22);
            this.panelMachineId.TabIndex = 2;
            //
            //linkCopyKeyEmail
            //
            this.linkCopyKeyEmail.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.linkCopyKeyEmail.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.linkCopyKeyEmail.Appearance.Options.UseFont = true;
            this.linkCopyKeyEmail.Appearance.Options.UseForeColor = true;
            this.linkCopyKeyEmail.Location = new System.Drawing.Point(402, 3);
            this.linkCopyKeyEmail.Name = "linkCopyKeyEmail";
            this.linkCopyKeyEmail.Size = new System.Drawing.Size(122, 13);
            this.linkCopyKeyEmail.TabIndex = 6;
            this.linkCopyKeyEmail.Text = "Email ALL registration info";
            this.linkCopyKeyEmail.Click += new System.EventHandler(this.btnEmail_Click);
            //
            //linkGetKey
            //
            this.linkGetKey.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.linkGetKey.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.linkGetKey.Appearance.Options.UseFont = true;
            this.linkGetKey.Appearance.Options.UseForeColor = true;
            this.linkGetKey.Location = new System.Drawing.Point(81, 3);
            this.linkGetKey.Name = "linkGetKey";
            this.linkGetKey.Size = new System.Drawing.Size(157, 13);
            this.linkGetKey.TabIndex = 6;
            this.linkGetKey.Text = "www.vendor.example/pricing";
            this.linkGetKey.Click += new System.EventHandler(this.btnBuy_Click);
            //
            //lblMachineId
            //
            this.lblMachineId.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblMachineId.Location = new System.Drawing.Point(254, 2);
            this.lblMachineId.Name = "lblMachineId";
            this.lblMachineId.Size = new System.Drawing.Size(158, 18);
            this.lblMachineId.TabIndex = 4;
            this.lblMachineId.Text = "Your unique ID for this machine:";
            //
            //lblStep1Text
            //
            this.lblStep1Text.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblStep1Text.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblStep1Text.Location = new System.Drawing.Point(2, 2);
            this.lblStep1Text.Name = "lblStep1Text";
            this.lblStep1Text.Size = new System.Drawing.Size(72, 18);
            this.lblStep1Text.TabIndex = 3;
            this.lblStep1Text.Text = "\"Apollo on this machine is not licensed\"";
            //
            //lblEmail
            //
            this.lblEmail.Location = new System.Drawing.Point(12, 32);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(66, 13);
            this.lblEmail.TabIndex = 3;
            this.lblEmail.Text = "Buyer\'s E-Mail:";
            //
            //txtMachineId
            //
            this.txtMachineId.Location = new System.Drawing.Point(110, 28);
            this.txtMachineId.Name = "txtMachineId";
            this.txtMachineId.Properties.ReadOnly = true;
            this.txtMachineId.Size = new System.Drawing.Size(154, 20);
            this.txtMachineId.TabIndex = 4;
            //
            //btnCopy
            //
            this.btnCopy.Location = new System.Drawing.Point(270, 27);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(154, 23);
            this.btnCopy.TabIndex = 5;
            this.btnCopy.Text = "Copy &ID to Clipboard";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            //
            //txtEmail
            //
            this.txtEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmail.Location = new System.Drawing.Point(110, 32);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(258, 20);
            this.txtEmail.TabIndex = 0;
            //
            //lblRegisterText
            //
            this.lblRegisterText.Location = new System.Drawing.Point(12, 35);
            this.lblRegisterText.Name = "lblRegisterText";
            this.lblRegisterText.Size = new System.Drawing.Size(92, 13);
            this.lblRegisterText.TabIndex = 3;
            this.lblRegisterText.Text = "Email used to buy:";
            //
            //groupStep2
            //
            this.groupStep2.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupStep2.AppearanceCaption.Options.UseFont = true;
            this.groupStep2.Controls.Add(this.lblEmail);
            this.groupStep2.Controls.Add(this.btnCopy);
            this.groupStep2.Controls.Add(this.txtMachineId);
            this.groupStep2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupStep2.Location = new System.Drawing.Point(0, 0);
            this.groupStep2.Name = "groupStep2";
            this.groupStep2.Size = new System.Drawing.Size(571, 64);
            this.groupStep2.TabIndex = 7;
            this.groupStep2.Text = "Step 1 - Send this ID to Apollo Registrations";
            //
            //groupStep3
            //
            this.groupStep3.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupStep3.AppearanceCaption.Options.UseFont = true;
            this.groupStep3.Controls.Add(this.panelMachineId);
            this.groupStep3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupStep3.Location = new System.Drawing.Point(0, 64);
            this.groupStep3.Name = "groupStep3";
            this.groupStep3.Size = new System.Drawing.Size(571, 55);
            this.groupStep3.TabIndex = 8;
            this.groupStep3.Text = "Step 2 - Receive a registration key from Apollo Registrations";
            //
            //groupStep4
            //
            this.groupStep4.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupStep4.AppearanceCaption.Options.UseFont = true;
            this.groupStep4.Controls.Add(this.panelInvalid);
            this.groupStep4.Controls.Add(this.btnRegister);
            this.groupStep4.Controls.Add(this.lblKey);
            this.groupStep4.Controls.Add(this.txtKey);
            this.groupStep4.Controls.Add(this.lblRegisterText);
            this.groupStep4.Controls.Add(this.txtEmail);
            this.groupStep4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupStep4.Location = new System.Drawing.Point(0, 119);
            this.groupStep4.Name = "groupStep4";
            this.groupStep4.Size = new System.Drawing.Size(571, 93);
            this.groupStep4.TabIndex = 9;
            this.groupStep4.Text = "Step 3 - Register this product with the key from Apollo Registrations";
            //
            //panelInvalid
            //
            this.panelInvalid.Controls.Add(this.lblInvalidMessage);
            this.panelInvalid.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelInvalid.Location = new System.Drawing.Point(374, 20);
            this.panelInvalid.Name = "panelInvalid";
            this.panelInvalid.Size = new System.Drawing.Size(12, 71);
            this.panelInvalid.TabIndex = 8;
            //
            //lblInvalidMessage
            //
            this.lblInvalidMessage.Appearance.Font = new System.Drawing.Font("Tahoma", 16.5F);
            this.lblInvalidMessage.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblInvalidMessage.Appearance.Options.UseFont = true;
            this.lblInvalidMessage.Appearance.Options.UseForeColor = true;
            this.lblInvalidMessage.Location = new System.Drawing.Point(3, 22);
            this.lblInvalidMessage.Name = "lblInvalidMessage";
            this.lblInvalidMessage.Size = new System.Drawing.Size(7, 27);
            this.lblInvalidMessage.TabIndex = 0;
            this.lblInvalidMessage.Text = "!";
            this.lblInvalidMessage.Visible = false;
            //
            //btnRegister
            //
            this.btnRegister.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRegister.Image = ((System.Drawing.Image)(resources.GetObject("btnRegister.Image")));
            this.btnRegister.Location = new System.Drawing.Point(386, 20);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(183, 71);
            this.btnRegister.TabIndex = 2;
            this.btnRegister.Text = "Register Product";
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            //
            //lblKey
            //
            this.lblKey.Location = new System.Drawing.Point(12, 68);
            this.lblKey.Name = "lblKey";
            this.lblKey.Size = new System.Drawing.Size(22, 13);
            this.lblKey.TabIndex = 3;
            this.lblKey.Text = "Key:";
            //
            //txtKey
            //
            this.txtKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKey.Location = new System.Drawing.Point(110, 65);
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new System.Drawing.Size(258, 20);
            this.txtKey.TabIndex = 1;
            //
            //RegistrationForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(571, 212);
            this.Controls.Add(this.groupStep4);
            this.Controls.Add(this.groupStep3);
            this.Controls.Add(this.groupStep2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RegistrationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Need a product key ... ";
            ((System.ComponentModel.ISupportInitialize)(this.panelMachineId)).EndInit();
            this.panelMachineId.ResumeLayout(false);
            this.panelMachineId.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupStep2)).EndInit();
            this.groupStep2.ResumeLayout(false);
            this.groupStep2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupStep3)).EndInit();
            this.groupStep3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupStep4)).EndInit();
            this.groupStep4.ResumeLayout(false);
            this.groupStep4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelInvalid)).EndInit();
            this.panelInvalid.ResumeLayout(false);
            this.panelInvalid.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtKey.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private PanelControl panelMachineId;
        private LabelControl lblMachineId;
        private LabelControl lblStep1Text;
        private LabelControl lblEmail;
        private LabelControl linkCopyKeyEmail;
        private LabelControl linkGetKey;
        private TextEdit txtMachineId;
        private SimpleButton btnCopy;
        private TextEdit txtEmail;
        private LabelControl lblKey;
        private GroupControl groupStep2;
        private GroupControl groupStep3;
        private GroupControl groupStep4;
        private PanelControl panelInvalid;
        private LabelControl lblInvalidMessage;
        private SimpleButton btnRegister;
        private LabelControl lblRegisterText;
        private TextEdit txtKey;
    }
}
