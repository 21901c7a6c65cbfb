/*
 * Dialog that collects a CSV file path, a header-row flag and four single characters for the
 * delimiter, text qualifier, escape and comment, prefilled from CsvDataSource defaults. The
 * getters read the controls directly and turn each character box into its first non-blank
 * character or the default. OK closes the dialog only when the trimmed path names an existing
 * file.
 */
using App;
using Analysis;
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App2
{
	public class CsvOptionsForm : BaseDialog
	{
		private System.ComponentModel.IContainer components;

		private LabelControl fileLabel;

		private TextEdit filePathEdit;

		private SimpleButton browseButton;

		private CheckEdit headerCheck;

		private TextEdit delimiterEdit;

		private LabelControl delimiterLabel;

		private LabelControl qualifierLabel;

		private TextEdit qualifierEdit;

		private LabelControl escapeLabel;

		private TextEdit escapeEdit;

		private LabelControl commentLabel;

		private TextEdit commentEdit;

		private GroupControl optionsGroup;

		private PanelControl filePanel;

		private OpenFileDialog openFileDialog;

		public CsvOptionsForm()
		{
			this.InitializeComponent();
			this.cancelButton.Left = 100;
			// The header row is assumed present until the user clears the box.
			this.headerCheck.Checked = true;
			this.delimiterEdit.Text = Convert.ToString(CsvDataSource.DefaultDelimiter);
			this.qualifierEdit.Text = Convert.ToString(CsvDataSource.DefaultTextQualifier);
			this.commentEdit.Text = Convert.ToString(CsvDataSource.DefaultCommentChar);
			this.escapeEdit.Text = Convert.ToString(CsvDataSource.DefaultEscapeChar);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the file panel above the options group, limits every character box to one
		/// character, and wires the OK and browse clicks.
		/// </summary>
		private void InitializeComponent()
		{
			global::System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(CsvOptionsForm));
			this.fileLabel = new LabelControl();
			this.filePathEdit = new TextEdit();
			this.browseButton = new SimpleButton();
			this.headerCheck = new CheckEdit();
			this.delimiterEdit = new TextEdit();
			this.delimiterLabel = new LabelControl();
			this.qualifierLabel = new LabelControl();
			this.qualifierEdit = new TextEdit();
			this.escapeLabel = new LabelControl();
			this.escapeEdit = new TextEdit();
			this.commentLabel = new LabelControl();
			this.commentEdit = new TextEdit();
			this.optionsGroup = new GroupControl();
			this.filePanel = new PanelControl();
			this.openFileDialog = new OpenFileDialog();
			((global::System.ComponentModel.ISupportInitialize)this.buttonPanel).BeginInit();
			this.buttonPanel.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.filePathEdit.Properties).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.headerCheck.Properties).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.delimiterEdit.Properties).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.qualifierEdit.Properties).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.escapeEdit.Properties).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.commentEdit.Properties).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.optionsGroup).BeginInit();
			this.optionsGroup.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.filePanel).BeginInit();
			this.filePanel.SuspendLayout();
			base.SuspendLayout();
			this.okButton.Click += new EventHandler(this.okButton_Click);
			this.buttonPanel.Location = new global::System.Drawing.Point(0, 159);
			this.buttonPanel.Size = new global::System.Drawing.Size(312, 30);
			this.fileLabel.Location = new global::System.Drawing.Point(14, 14);
			this.fileLabel.Name = global::App.Resources2.C("m");
			this.fileLabel.Size = new global::System.Drawing.Size(49, 13);
			this.fileLabel.TabIndex = 0;
			this.fileLabel.Text = global::App.Resources2.C("");
			this.filePathEdit.Anchor = (global::System.Windows.Forms.AnchorStyles.Top | (global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right));
			this.filePathEdit.Location = new global::System.Drawing.Point(72, 10);
			this.filePathEdit.Name = global::App.Resources2.C("m");
			this.filePathEdit.Size = new global::System.Drawing.Size(186, 20);
			this.filePathEdit.TabIndex = 1;
			this.browseButton.Anchor = (global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right);
			this.browseButton.Location = new global::System.Drawing.Point(264, 7);
			this.browseButton.Name = global::App.Resources2.C("m");
			this.browseButton.Size = new global::System.Drawing.Size(36, 23);
			this.browseButton.TabIndex = 2;
			this.browseButton.Text = "...";
			this.browseButton.Click += new EventHandler(this.browseButton_Click);
			this.headerCheck.Location = new global::System.Drawing.Point(12, 23);
			this.headerCheck.Name = global::App.Resources2.C("m");
			this.headerCheck.Properties.Caption = global::App.Resources2.C("");
			this.headerCheck.Size = new global::System.Drawing.Size(138, 18);
			this.headerCheck.TabIndex = 3;
			this.delimiterEdit.Location = new global::System.Drawing.Point(128, 58);
			this.delimiterEdit.Name = global::App.Resources2.C("m");
			this.delimiterEdit.Properties.MaxLength = 1;
			this.delimiterEdit.Size = new global::System.Drawing.Size(22, 20);
			this.delimiterEdit.TabIndex = 4;
			this.delimiterLabel.Location = new global::System.Drawing.Point(17, 62);
			this.delimiterLabel.Name = global::App.Resources2.C("m");
			this.delimiterLabel.Size = new global::System.Drawing.Size(94, 13);
			this.delimiterLabel.TabIndex = 0;
			this.delimiterLabel.Text = global::App.Resources2.C("");
			this.qualifierLabel.Location = new global::System.Drawing.Point(17, 91);
			this.qualifierLabel.Name = global::App.Resources2.C("m");
			this.qualifierLabel.Size = new global::System.Drawing.Size(101, 13);
			this.qualifierLabel.TabIndex = 0;
			this.qualifierLabel.Text = global::App.Resources2.C("");
			this.qualifierEdit.Location = new global::System.Drawing.Point(128, 87);
			this.qualifierEdit.Name = global::App.Resources2.C("m");
			this.qualifierEdit.Properties.MaxLength = 1;
			this.qualifierEdit.Size = new global::System.Drawing.Size(22, 20);
			this.qualifierEdit.TabIndex = 4;
			this.escapeLabel.Anchor = (global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right);
			this.escapeLabel.Location = new global::System.Drawing.Point(161, 62);
			this.escapeLabel.Name = global::App.Resources2.C("m");
			this.escapeLabel.Size = new global::System.Drawing.Size(87, 13);
			this.escapeLabel.TabIndex = 0;
			this.escapeLabel.Text = global::App.Resources2.C("io");
			this.escapeEdit.Anchor = (global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right);
			this.escapeEdit.Location = new global::System.Drawing.Point(272, 58);
			this.escapeEdit.Name = global::App.Resources2.C("m");
			this.escapeEdit.Properties.MaxLength = 1;
			this.escapeEdit.Size = new global::System.Drawing.Size(22, 20);
			this.escapeEdit.TabIndex = 4;
			this.commentLabel.Anchor = (global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right);
			this.commentLabel.Location = new global::System.Drawing.Point(161, 91);
			this.commentLabel.Name = global::App.Resources2.C("m");
			this.commentLabel.Size = new global::System.Drawing.Size(98, 13);
			this.commentLabel.TabIndex = 0;
			this.commentLabel.Text = global::App.Resources2.C("lt");
			this.commentEdit.Anchor = (global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right);
			this.commentEdit.Location = new global::System.Drawing.Point(272, 87);
			this.commentEdit.Name = global::App.Resources2.C("m");
			this.commentEdit.Properties.MaxLength = 1;
			this.commentEdit.Size = new global::System.Drawing.Size(22, 20);
			this.commentEdit.TabIndex = 4;
			this.optionsGroup.Controls.Add(this.headerCheck);
			this.optionsGroup.Controls.Add(this.commentEdit);
			this.optionsGroup.Controls.Add(this.delimiterLabel);
			this.optionsGroup.Controls.Add(this.escapeEdit);
			this.optionsGroup.Controls.Add(this.qualifierLabel);
			this.optionsGroup.Controls.Add(this.qualifierEdit);
			this.optionsGroup.Controls.Add(this.escapeLabel);
			this.optionsGroup.Controls.Add(this.delimiterEdit);
			this.optionsGroup.Controls.Add(this.commentLabel);
			this.optionsGroup.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.optionsGroup.Location = new global::System.Drawing.Point(0, 44);
			this.optionsGroup.Name = global::App.Resources2.C("m");
			this.optionsGroup.Size = new global::System.Drawing.Size(312, 145);
			this.optionsGroup.TabIndex = 5;
			this.optionsGroup.Text = global::App.Resources2.C("");
			this.filePanel.Controls.Add(this.fileLabel);
			this.filePanel.Controls.Add(this.filePathEdit);
			this.filePanel.Controls.Add(this.browseButton);
			this.filePanel.Dock = global::System.Windows.Forms.DockStyle.Top;
			this.filePanel.Location = new global::System.Drawing.Point(0, 0);
			this.filePanel.Name = global::App.Resources2.C("m");
			this.filePanel.Size = new global::System.Drawing.Size(312, 44);
			this.filePanel.TabIndex = 6;
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new global::System.Drawing.Size(312, 189);
			base.Controls.Add(this.optionsGroup);
			base.Controls.Add(this.filePanel);
			base.Icon = (global::System.Drawing.Icon)componentResourceManager.GetObject(global::App.Resources2.C("m"));
			this.MaximumSize = new global::System.Drawing.Size(1278, 216);
			this.MinimumSize = new global::System.Drawing.Size(320, 216);
			base.Name = global::App.Resources2.C("m");
			base.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "CSV";
			base.Controls.SetChildIndex(this.filePanel, 0);
			base.Controls.SetChildIndex(this.optionsGroup, 0);
			base.Controls.SetChildIndex(this.buttonPanel, 0);
			((global::System.ComponentModel.ISupportInitialize)this.buttonPanel).EndInit();
			this.buttonPanel.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)this.filePathEdit.Properties).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.headerCheck.Properties).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.delimiterEdit.Properties).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.qualifierEdit.Properties).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.escapeEdit.Properties).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.commentEdit.Properties).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.optionsGroup).EndInit();
			this.optionsGroup.ResumeLayout(false);
			this.optionsGroup.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)this.filePanel).EndInit();
			this.filePanel.ResumeLayout(false);
			this.filePanel.PerformLayout();
			base.ResumeLayout(false);
		}

		public char GetCommentChar()
		{
			return this.FirstCharOrDefault(this.commentEdit.Text, CsvDataSource.DefaultCommentChar);
		}

		public char GetDelimiterChar()
		{
			return this.FirstCharOrDefault(this.delimiterEdit.Text, CsvDataSource.DefaultDelimiter);
		}

		public char GetEscapeChar()
		{
			return this.FirstCharOrDefault(this.escapeEdit.Text, CsvDataSource.DefaultEscapeChar);
		}

		public string GetFilePath()
		{
			return this.filePathEdit.Text.Trim();
		}

		public bool IsHeaderIncluded()
		{
			return this.headerCheck.Checked;
		}

		public char GetQualifierChar()
		{
			return this.FirstCharOrDefault(this.qualifierEdit.Text, CsvDataSource.DefaultTextQualifier);
		}

		private void browseButton_Click(object sender, global::System.EventArgs e)
		{
			this.openFileDialog.InitialDirectory = PathHelper.InputDirectory();
			// The path box changes only when the user confirms a file.
			if (this.openFileDialog.ShowDialog() == DialogResult.OK)
			{
				this.filePathEdit.Text = this.openFileDialog.FileName;
			}
		}

		/// <summary>
		/// Trims before taking the first character, so a box holding only a space or tab yields the
		/// default: "  ;" gives ';' and " " gives defaultChar.
		/// </summary>
		private char FirstCharOrDefault(string text, char defaultChar)
		{
			char result = defaultChar;
			text = text.Trim();
			if (text.Length > 0)
			{
				result = text[0];
			}
			return result;
		}

		private void okButton_Click(object sender, global::System.EventArgs e)
		{
			// Reset to None so the dialog stays open when the path is missing.
			this.DialogResult = DialogResult.None;
			if (global::System.IO.File.Exists(this.GetFilePath()))
			{
				this.DialogResult = DialogResult.OK;
			}
		}
	}
}
