/*
 * Dialog that collects a SQL Server data source, a database and an authentication choice, and
 * turns them into a connection string through SqlConnectionStringBuilder. Pressing the server
 * combo button fills its list once, from a static cache loaded through OdbcDsnLister. Pressing the
 * database combo button first tests a connection and then lists the server's databases. Test and
 * OK both go through TestConnection, which opens and closes a connection and shows any failure in
 * a message box. OK keeps the dialog open unless the server, database and connection checks all
 * pass, in that order.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using App2;
using Analysis;

namespace App
{
	/// <summary>
	/// This is the Dialog for connecting to SQL Server.
	/// </summary>
	public class ConnectionForm : BaseDialog
	{
		private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.ComboBoxEdit combServer;
        private DevExpress.XtraEditors.LabelControl labServer;
        private DevExpress.XtraEditors.RadioGroup radioAuthent;
        private DevExpress.XtraEditors.PanelControl panelSQLSecurity;
        private DevExpress.XtraEditors.TextEdit tboxPassword;
        private DevExpress.XtraEditors.TextEdit tboxLoginID;
        private DevExpress.XtraEditors.LabelControl labPassword;
        private DevExpress.XtraEditors.LabelControl labLoginID;
        private DevExpress.XtraEditors.SimpleButton btnTest;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit comboDB;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        /// <summary>
        /// Static, so all instances of the form share it; once GetServerFromRegistry stores a
        /// non-null list here, later calls reuse it instead of fetching again.
        /// </summary>
        private static string[] m_ServerList;

        public ConnectionForm()
		{
			InitializeComponent();
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionForm));
            this.combServer = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labServer = new DevExpress.XtraEditors.LabelControl();
            this.radioAuthent = new DevExpress.XtraEditors.RadioGroup();
            this.panelSQLSecurity = new DevExpress.XtraEditors.PanelControl();
            this.tboxPassword = new DevExpress.XtraEditors.TextEdit();
            this.tboxLoginID = new DevExpress.XtraEditors.TextEdit();
            this.labPassword = new DevExpress.XtraEditors.LabelControl();
            this.labLoginID = new DevExpress.XtraEditors.LabelControl();
            this.btnTest = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.comboDB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.combServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioAuthent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSQLSecurity)).BeginInit();
            this.panelSQLSecurity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tboxPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tboxLoginID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboDB.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(-127, 7);
            this.okButton.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // buttonPanel
            // 
            this.buttonPanel.Location = new System.Drawing.Point(0, 274);
            this.buttonPanel.Size = new System.Drawing.Size(228, 36);
            // 
            // combServer
            // 
            this.combServer.Location = new System.Drawing.Point(12, 29);
            this.combServer.Name = "combServer";
            this.combServer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.combServer.Size = new System.Drawing.Size(208, 20);
            this.combServer.TabIndex = 0;
            this.combServer.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.combServer_ButtonPressed);
            // 
            // labServer
            // 
            this.labServer.Location = new System.Drawing.Point(12, 10);
            this.labServer.Name = "labServer";
            this.labServer.Size = new System.Drawing.Size(65, 13);
            this.labServer.TabIndex = 1;
            this.labServer.Text = "Data &Source:";
            // 
            // radioAuthent
            // 
            this.radioAuthent.EditValue = true;
            this.radioAuthent.Location = new System.Drawing.Point(12, 83);
            this.radioAuthent.Name = "radioAuthent";
            this.radioAuthent.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Use &Windows NT Integrated Security"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "User Authent&ication")});
            this.radioAuthent.Size = new System.Drawing.Size(207, 46);
            this.radioAuthent.TabIndex = 1;
            this.radioAuthent.SelectedIndexChanged += new System.EventHandler(this.radioAuthent_SelectedIndexChanged);
            // 
            // panelSQLSecurity
            // 
            this.panelSQLSecurity.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelSQLSecurity.Controls.Add(this.tboxPassword);
            this.panelSQLSecurity.Controls.Add(this.tboxLoginID);
            this.panelSQLSecurity.Controls.Add(this.labPassword);
            this.panelSQLSecurity.Controls.Add(this.labLoginID);
            this.panelSQLSecurity.Enabled = false;
            this.panelSQLSecurity.Location = new System.Drawing.Point(9, 136);
            this.panelSQLSecurity.Name = "panelSQLSecurity";
            this.panelSQLSecurity.Size = new System.Drawing.Size(216, 53);
            this.panelSQLSecurity.TabIndex = 3;
            // 
            // tboxPassword
            // 
            this.tboxPassword.Location = new System.Drawing.Point(66, 30);
            this.tboxPassword.Name = "tboxPassword";
            this.tboxPassword.Properties.PasswordChar = '*';
            this.tboxPassword.Size = new System.Drawing.Size(141, 20);
            this.tboxPassword.TabIndex = 3;
            // 
            // tboxLoginID
            // 
            this.tboxLoginID.Location = new System.Drawing.Point(66, 1);
            this.tboxLoginID.Name = "tboxLoginID";
            this.tboxLoginID.Size = new System.Drawing.Size(141, 20);
            this.tboxLoginID.TabIndex = 2;
            // 
            // labPassword
            // 
            this.labPassword.Location = new System.Drawing.Point(5, 31);
            this.labPassword.Name = "labPassword";
            this.labPassword.Size = new System.Drawing.Size(50, 13);
            this.labPassword.TabIndex = 0;
            this.labPassword.Text = "&Password:";
            // 
            // labLoginID
            // 
            this.labLoginID.Location = new System.Drawing.Point(5, 3);
            this.labLoginID.Name = "labLoginID";
            this.labLoginID.Size = new System.Drawing.Size(55, 13);
            this.labLoginID.TabIndex = 0;
            this.labLoginID.Text = "&Login ID:";
            // 
            // btnTest
            // 
            this.btnTest.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.btnTest.Image = ((System.Drawing.Image)(resources.GetObject("btnTest.Image")));
            this.btnTest.Location = new System.Drawing.Point(12, 243);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(131, 23);
            this.btnTest.TabIndex = 5;
            this.btnTest.Text = " &Test Connection";
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(15, 54);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(12, 13);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "...";
            // 
            // comboDB
            // 
            this.comboDB.Location = new System.Drawing.Point(12, 215);
            this.comboDB.Name = "comboDB";
            this.comboDB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboDB.Size = new System.Drawing.Size(208, 20);
            this.comboDB.TabIndex = 4;
            this.comboDB.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.comboDB_ButtonPressed);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 196);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(50, 13);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "&Database:";
            // 
            // ConnectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(228, 310);
            this.Controls.Add(this.comboDB);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.panelSQLSecurity);
            this.Controls.Add(this.radioAuthent);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labServer);
            this.Controls.Add(this.combServer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Y";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connection DataBase";
            this.Controls.SetChildIndex(this.buttonPanel, 0);
            this.Controls.SetChildIndex(this.combServer, 0);
            this.Controls.SetChildIndex(this.labServer, 0);
            this.Controls.SetChildIndex(this.labelControl2, 0);
            this.Controls.SetChildIndex(this.radioAuthent, 0);
            this.Controls.SetChildIndex(this.panelSQLSecurity, 0);
            this.Controls.SetChildIndex(this.btnTest, 0);
            this.Controls.SetChildIndex(this.labelControl1, 0);
            this.Controls.SetChildIndex(this.comboDB, 0);
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.combServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioAuthent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSQLSecurity)).EndInit();
            this.panelSQLSecurity.ResumeLayout(false);
            this.panelSQLSecurity.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tboxPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tboxLoginID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboDB.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion


        public string GetServerName()
        {
            string ret = "";
            // Reads the edit value, so typed text counts as well as a picked item, and trims it;
            // with nothing entered the result is an empty string, which CheckValidServer treats as
            // missing.
            if (this.combServer.EditValue != null)
            {
                ret = ((string)this.combServer.EditValue).Trim();
            }
            return ret;
        }

        public string GetDatabaseName()
        {
            string ret = "";
            // While SelectedItem is null, as before any item is chosen, the result stays empty
            // even if EditValue holds text, and CheckValidDBCatalog then rejects it.
            if (this.comboDB.SelectedItem != null)
            {
                ret = ((string)this.comboDB.EditValue).Trim();
            }
            return ret;
        }

        public string GetUserName()
        {
            return this.tboxLoginID.Text;
        }

        public string GetPassword()
        {
            return this.tboxPassword.Text;
        }

        /// <summary>
        /// Return TRUE if using NT security
        /// </summary>
        public bool IsWindowsAuth()
        {
            // Index 0 is the first radio item (value true), which is also the initial EditValue,
            // so the form starts in Windows authentication.
            return this.radioAuthent.SelectedIndex == 0;
        }

        /// <summary>
        /// Returns the formatted connection string to connect to the database
        /// </summary>
        public string BuildConnectionString()
        {
            SqlConnectionStringBuilder sqlCnStr = new SqlConnectionStringBuilder();
            sqlCnStr.DataSource = GetServerName();
            sqlCnStr.InitialCatalog = GetDatabaseName();
            // With Windows authentication the login fields are ignored. Otherwise UserID and
            // Password come straight from the text boxes, and PersistSecurityInfo keeps the
            // password in the connection's string after it opens. Example: server " srv " with
            // Windows authentication gives Data Source=srv and Integrated Security=True.
            if (IsWindowsAuth())
            {
                sqlCnStr.IntegratedSecurity = true;
            }
            else
            {
                sqlCnStr.PersistSecurityInfo = true;
                sqlCnStr.UserID = GetUserName();
                sqlCnStr.Password = GetPassword();
            }
            return sqlCnStr.ToString();
        }
        //Checando SERVIDOR
        private bool CheckValidServer()
        {
            bool bRet = true;
            if (GetServerName() == "")
            {
                bRet = false;
                MessageBox.Show("You must specify a server name to connect to!");
            }
            return bRet;
        }
        //checando BASE DE DATOS
        private bool CheckValidDBCatalog()
        {
            bool bRet = true;
            if (GetDatabaseName() == "")
            {
                bRet = false;
                MessageBox.Show("No show you must sepecify a database name, before continuous");
            }
            return bRet;
        }

        private void btnTest_Click(object sender, System.EventArgs e)
        {
            if (TestConnection())
                MessageBox.Show("Connection Succeeded!");
        }

        private void okBtn_Click(object sender, System.EventArgs e)
        {
            // Reset to None first so the dialog stays open when any check fails; the && chain runs
            // in order and stops at the first failure, so only one error message is shown.
            DialogResult = DialogResult.None;
            if (CheckValidServer() && CheckValidDBCatalog() && TestConnection())
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void radioAuthent_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The login panel is enabled only for user authentication, which matches its disabled
            // design-time state for the default Windows choice.
            this.panelSQLSecurity.Enabled = !this.IsWindowsAuth();
        }

        private void combServer_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            GetServerList();
        }

        private void comboDB_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            GetCatalog();
        }

        private bool TestConnection()
        {
            bool bRet = false;
            // Without a server name, CheckValidServer shows its message and false is returned
            // without trying to connect.
            if (CheckValidServer())
            {
                SqlConnection cn = new SqlConnection(BuildConnectionString());
                try
                {
                    // Opening and closing is the whole test; any exception from Open is shown with
                    // its message and yields false.
                    cn.Open();
                    cn.Close();
                    bRet = true;
                }
                catch (Exception e)
                {
                    MessageBox.Show("Connection failed: " + e.Message);
                }
            }
            return bRet;
        }

        private void GetServerList()
        {
            // The list is built only while the combo is empty, so later presses just open the
            // normal dropdown.
            if (this.combServer.Properties.Items.Count == 0)
            {
                try
                {
                    labelControl1.Text = "Getting Server List";
                    // Lets the status label repaint before the server list is fetched.
                    Application.DoEvents();
                    GetServerFromRegistry();
                    this.combServer.ShowPopup();
                    labelControl1.Text = "";
                }
                catch
                {
                    // Any failure while fetching is swallowed and only the status label is
                    // cleared; if the list stays empty, the next press tries again.
                    labelControl1.Text = "";
                }
            }
        }

        private void GetCatalog()
        {
            // The test uses the current connection string, including any database already
            // selected, and reports its own errors. The list is rebuilt from scratch on every
            // press, sorted by name, taking the first column of each row.
            if (TestConnection())
            {
                IFileDataSource sql = new SqlDatabaseProvider(BuildConnectionString());
                string strSql = "select name from sys.databases Order by name";
                sql.Open(strSql, true);
                comboDB.Properties.Items.Clear();
                while (sql.MoveNext())
                {
                    comboDB.Properties.Items.Add(sql.ReadField(0));
                }
                this.comboDB.ShowPopup();
            }
        }



        private void GetServerFromRegistry()
        {
            if (m_ServerList == null)
            {
                m_ServerList = OdbcDsnLister.ListDataSourceNames();
            }
            // Items are cleared before refilling so that repeated calls do not duplicate entries.
            this.combServer.Properties.Items.Clear();
            foreach (string strServer in m_ServerList)
            {
                this.combServer.Properties.Items.Add(strServer);
            }
        }
	}
}
