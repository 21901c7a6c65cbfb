/*
 * Shows a splash window whose content and lifetime depend on the licence state held by a
 * LicenseManager. The constructor sets one of three states: expired and unregistered, registered,
 * or trial. Only the registered state starts a timer that closes the window after 5000 ms, with a
 * fade-out beginning shortly before. The opacity timer fades the window in from 0 and, once
 * fadeOutTime passes, fades it out again. Clicking the licence button starts a short delay timer
 * that opens the registration dialog modally, then closes the splash if the licence now validates.
 */
using App;
using DevExpress.XtraEditors;
using Import;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App2
{
	public class SplashForm : XtraForm
	{
		/// <summary>
		/// Change in opacity per opacity tick; at the 10 ms interval a full fade takes 50 ticks,
		/// about 500 ms.
		/// </summary>
		private const float OpacityStep = 0.02f;

		private DateTime startTime;

		private DateTime closeTime;

		/// <summary>
		/// Moment when opacity ticks switch from raising to lowering opacity; it stays MaxValue
		/// unless the registered path sets it, so the window only fades in.
		/// </summary>
		private DateTime fadeOutTime;

		/// <summary>
		/// Counts licence timer ticks since the licence button was clicked.
		/// </summary>
		private int licenceTickCount;

		private IContainer components = null;

		private PanelControl headerPanel;

		private PictureBox logo;

		private Timer opacityTimer;

		private PanelControl clientPanel;

		private ProgressBarControl progressBar;

		private SimpleButton devExpressButton;

		private SimpleButton okButton;

		private DevExpress.LookAndFeel.DefaultLookAndFeel lookAndFeelManager;

		private PanelControl toolPanel;

		private SimpleButton titleButton;

		private Timer closeTimer;

		private SimpleButton licenceButton;

		private Timer licenceTimer;

		/// <summary>
		/// The constructor reads this manager, so a manager passed to SetState later only affects
		/// the check after the registration dialog.
		/// </summary>
		private LicenseManager licenseManager = new LicenseManager();

		/// <summary>
		/// Gets the licence manager.
		/// </summary>
		/// <returns>The licence manager.</returns>
		public LicenseManager GetState()
		{
			return licenseManager;
		}

		/// <summary>
		/// Sets the licence manager.
		/// </summary>
		/// <param name="value">The licence manager.</param>
		public void SetState(LicenseManager value)
		{
			licenseManager = value;
		}

		/// <summary>
		/// Handles the Tick event of the OpacityTimer control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnOpacityTimerTick(object sender, EventArgs e)
		{
			// Before fadeOutTime, raise opacity until it reaches 1; afterwards lower it toward 0
			// while the close timer ends the form.
			if (DateTime.Now < fadeOutTime)
			{
				if (base.Opacity < 1.0)
				{
					base.Opacity += OpacityStep;
				}
			}
			else if (base.Opacity > 0.0)
			{
				base.Opacity -= OpacityStep;
			}
		}

		/// <summary>
		/// Handles the Click event of the DevExpressBtn control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnDevExpressButtonClick(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start(ExceptionMessages.Message06);
		}

		/// <summary>
		/// Handles the Tick event of the CloseTimer control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnCloseTimerTick(object sender, EventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// Handles the Tick event of the LicenceTimer control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnLicenceTimerTick(object sender, EventArgs e)
		{
			licenceTickCount++;

			if (licenceTickCount == 5)
			{
				// Disabled before the dialog opens because timer ticks still arrive during the
				// modal dialog's message loop and would open further dialogs.
				licenceTimer.Enabled = false;
				licenceTickCount = 0;

				{
					RegistrationForm dialog = new RegistrationForm();
					dialog.LookAndFeel.Assign(base.LookAndFeel);
					dialog.ShowDialog();
				}

				// Re-checks the licence after the dialog; if it still fails, the splash stays
				// open.
				if (licenseManager.Validate())
				{
					base.Close();
				}
			}
		}

		/// <summary>
		/// Handles the Click event of the LicenceBtn control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnLicenceButtonClick(object sender, EventArgs e)
		{
			licenceTimer.Enabled = true;
		}

		/// <summary>
		/// Recycles the used resources.
		/// </summary>
		/// <param name="disposing"><see langword="true" /> if managed resources 
		/// should be disposed; otherwise, <see langword="false" />.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.components = new Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashForm));
			this.headerPanel = new DevExpress.XtraEditors.PanelControl();
			this.logo = new System.Windows.Forms.PictureBox();
			this.opacityTimer = new System.Windows.Forms.Timer(this.components);
			this.clientPanel = new DevExpress.XtraEditors.PanelControl();
			this.toolPanel = new DevExpress.XtraEditors.PanelControl();
			this.titleButton = new DevExpress.XtraEditors.SimpleButton();
			this.okButton = new DevExpress.XtraEditors.SimpleButton();
			this.licenceButton = new DevExpress.XtraEditors.SimpleButton();
			this.devExpressButton = new DevExpress.XtraEditors.SimpleButton();
			this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
			this.lookAndFeelManager = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
			this.closeTimer = new System.Windows.Forms.Timer(this.components);
			this.licenceTimer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.headerPanel)).BeginInit();
			this.headerPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.logo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.clientPanel)).BeginInit();
			this.clientPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.toolPanel)).BeginInit();
			this.toolPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
			base.SuspendLayout();
			//
			// HeaderPnl
			//
			this.headerPanel.Controls.Add(this.logo);
			this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.headerPanel.Location = new System.Drawing.Point(0, 0);
			this.headerPanel.Name = "HeaderPnl";
			this.headerPanel.Size = new System.Drawing.Size(786, 182);
			this.headerPanel.TabIndex = 0;
			//
			// Logo
			//
			this.logo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.logo.Image = ((System.Drawing.Image)(resources.GetObject("Logo.Image")));
			this.logo.Location = new System.Drawing.Point(0, 0);
			this.logo.Name = "Logo";
			this.logo.Size = new System.Drawing.Size(784, 182);
			this.logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.logo.TabIndex = 0;
			this.logo.TabStop = false;
			//
			// OpacityTimer
			//
			this.opacityTimer.Enabled = true;
			this.opacityTimer.Interval = 10;
			this.opacityTimer.Tick += new System.EventHandler(this.OnOpacityTimerTick);
			//
			// ClientPnl
			//
			this.clientPanel.Controls.Add(this.toolPanel);
			this.clientPanel.Controls.Add(this.progressBar);
			this.clientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clientPanel.Location = new System.Drawing.Point(0, 182);
			this.clientPanel.Name = "ClientPnl";
			this.clientPanel.Size = new System.Drawing.Size(786, 88);
			this.clientPanel.TabIndex = 1;
			//
			// ToolPnl
			//
			this.toolPanel.Controls.Add(this.titleButton);
			this.toolPanel.Controls.Add(this.okButton);
			this.toolPanel.Controls.Add(this.licenceButton);
			this.toolPanel.Controls.Add(this.devExpressButton);
			this.toolPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolPanel.Location = new System.Drawing.Point(2, 2);
			this.toolPanel.Name = "ToolPnl";
			this.toolPanel.Size = new System.Drawing.Size(782, 66);
			this.toolPanel.TabIndex = 6;
			//
			// TitleLbl
			//
			this.titleButton.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.titleButton.Appearance.Options.UseFont = true;
			this.titleButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.titleButton.Location = new System.Drawing.Point(141, 2);
			this.titleButton.Name = "TitleLbl";
			this.titleButton.Size = new System.Drawing.Size(333, 62);
			this.titleButton.TabIndex = 6;
			this.titleButton.Text = "...";
			//
			// OkBtn
			//
			this.okButton.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.okButton.Appearance.Options.UseFont = true;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.okButton.Location = new System.Drawing.Point(2, 2);
			this.okButton.Name = "OkBtn";
			this.okButton.Size = new System.Drawing.Size(139, 62);
			this.okButton.TabIndex = 5;
			this.okButton.Text = "OK";
			//
			// LicenceBtn
			//
			this.licenceButton.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.licenceButton.Appearance.Options.UseFont = true;
			this.licenceButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.licenceButton.Image = ((System.Drawing.Image)(resources.GetObject("LicenceBtn.Image")));
			this.licenceButton.ImageAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.licenceButton.Location = new System.Drawing.Point(474, 2);
			this.licenceButton.Name = "LicenceBtn";
			this.licenceButton.Size = new System.Drawing.Size(99, 62);
			this.licenceButton.TabIndex = 5;
			this.licenceButton.Text = "&Licence";
			this.licenceButton.Click += new System.EventHandler(this.OnLicenceButtonClick);
			//
			// DevExpressBtn
			//
			this.devExpressButton.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.devExpressButton.Appearance.Options.UseFont = true;
			this.devExpressButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.devExpressButton.Image = ((System.Drawing.Image)(resources.GetObject("DevExpressBtn.Image")));
			this.devExpressButton.ImageAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.devExpressButton.Location = new System.Drawing.Point(573, 2);
			this.devExpressButton.Name = "DevExpressBtn";
			this.devExpressButton.Size = new System.Drawing.Size(207, 62);
			this.devExpressButton.TabIndex = 5;
			this.devExpressButton.Text = "DevExpress";
			this.devExpressButton.Click += new System.EventHandler(this.OnDevExpressButtonClick);
			//
			// ProgressBar
			//
			this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.progressBar.Location = new System.Drawing.Point(2, 68);
			this.progressBar.Name = "ProgressBar";
			this.progressBar.Size = new System.Drawing.Size(782, 18);
			this.progressBar.TabIndex = 0;
			//
			// LookAndFeelManager
			//
			this.lookAndFeelManager.LookAndFeel.SkinName = "Office 2007 Blue";
			//
			// PictureTimer
			//
			this.closeTimer.Interval = 5000;
			this.closeTimer.Tick += new System.EventHandler(this.OnCloseTimerTick);
			//
			// LicenceTimer
			//
			this.licenceTimer.Interval = 42;
			this.licenceTimer.Tick += new System.EventHandler(this.OnLicenceTimerTick);
			//
			// CSplash
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(786, 270);
			this.Controls.Add(this.clientPanel);
			this.Controls.Add(this.headerPanel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CSplash";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Squish";
			((System.ComponentModel.ISupportInitialize)(this.headerPanel)).EndInit();
			this.headerPanel.ResumeLayout(false);
			this.headerPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.logo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.clientPanel)).EndInit();
			this.clientPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.toolPanel)).EndInit();
			this.toolPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SplashForm"/> class.
		/// </summary>
		public SplashForm()
		{
			this.InitializeComponent();
			this.fadeOutTime = DateTime.MaxValue;
			this.MaximumSize = base.Size;
			this.MinimumSize = base.Size;
			base.Opacity = 0.0;

			// Setup Progressbar
			this.progressBar.Properties.Maximum = this.GetState().GetTrialPeriod();

			// An expired, unregistered trial fills the bar and returns early, so UpdateExpiry is
			// skipped and no close timer runs.
			if (this.GetState().IsExpired() && !this.GetState().Validate())
			{
				this.progressBar.Position = this.progressBar.Properties.Maximum;
				this.titleButton.Text = "The trial period has expired.";
				return;
			}
			else if (this.licenseManager.Validate())
			{
				this.progressBar.Visible = false;
				this.titleButton.Text = "Registered version";
				this.okButton.Text = "Close";
				this.licenceButton.Enabled = false;
				this.devExpressButton.Enabled = false;
				this.closeTimer.Enabled = true;
				this.startTime = DateTime.Now;
				this.closeTime = startTime.AddMilliseconds(this.closeTimer.Interval);
				// Example: 10 / 0.02 = 500 ms, so with the 5000 ms close interval the fade-out
				// starts 4500 ms after startTime.
				int fadeDuration = Convert.ToInt32(this.opacityTimer.Interval / OpacityStep);
				this.fadeOutTime = closeTime.AddMilliseconds(-fadeDuration);
			}
			else
			{
				// Trial path: the bar shows days elapsed against a maximum of the trial period.
				this.progressBar.Position = this.GetState().GetDaysElapsed();
				this.titleButton.Text = "Trial version: " + this.GetState().GetDaysRemaining() + " of " + this.GetState().GetTrialPeriod() + " days left";
			}
			// Update the licence expiry data
			this.GetState().UpdateExpiry();
		}
	}
}
