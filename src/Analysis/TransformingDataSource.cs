/*
 * Wraps, reads, writes and lists tabular data sources for an import workflow.
 * TransformingDataSource forwards every call to a DataImport and runs each string it reads through
 * that column's cleaning rule. OdbcDsnLister asks the ODBC driver manager for the brace-enclosed
 * list that browsing the SQL Server driver returns. OleDbSource and CsvDataSource are file-backed
 * sources; the CSV source saves its parsing options into a ProjectDescriptor connection string and
 * restores them from it. MainView hosts a record form and a document editor side by side and
 * re-raises their events, and WorkerRunner polls an ImportWorker until it may run once.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Threading;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using App;
using App2;
using Import;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
namespace Analysis
{
	/// <summary>
	/// Read-only view over a DataImport: every member delegates to the wrapped import, and
	/// ReadValue and ReadField also apply the column's cleaning rule to string values.
	/// </summary>
	public class TransformingDataSource : IDataSource, IValueSource
	{
		private DataImport inner;

		/// <summary>
		/// Holds every whitespace character except the ordinary space, built once per instance;
		/// trimming and removing spaces are separate steps in Normalize.
		/// </summary>
		private string whitespace;

		public TransformingDataSource(DataImport source)
		{
			inner = source;
			whitespace = "";
			// Scans the UTF-16 range once so that later removal and replacement can iterate this
			// fixed set instead of testing each character.
			for (int i = 0; i < char.MaxValue; i++)
			{
				char c = (char)i;
				if (char.IsWhiteSpace(c))
				{
					if (c != ' ')
					{
						whitespace += c;
					}
				}
			}
		}

		/// <summary>
		/// Inverts the case of each letter. Characters that are neither upper nor lower case, such
		/// as digits and punctuation, are copied unchanged, so "aB1" becomes "Ab1".
		/// </summary>
		private string SwapCase(ref string value)
		{
			StringBuilder stringBuilder = new StringBuilder();
			for (int i = 0; i < value.Length; i++)
			{
				char c = value[i];
				if (char.IsUpper(c))
				{
					stringBuilder.Append(char.ToLower(c));
				}
				else if (char.IsLower(c))
				{
					stringBuilder.Append(char.ToUpper(c));
				}
				else
				{
					stringBuilder.Append(c);
				}
			}
			return stringBuilder.ToString();
		}

		private string ToProperCase(ref string value)
		{
			TextInfo textInfo = CultureInfo.CurrentCulture.TextInfo;
			// Lowercasing first matters because ToTitleCase leaves fully uppercase words
			// untouched; with it, "HELLO WORLD" becomes "Hello World" instead of staying the same.
			return textInfo.ToTitleCase(value.ToLower());
		}

		private string RemoveWhitespace(ref string value)
		{
			return RemoveChars(ref value, ref whitespace);
		}

		/// <summary>
		/// Replaces each non-space whitespace character with the whole replacement string, so a tab
		/// becomes "_" when the replacement is "_". Ordinary spaces are left alone.
		/// </summary>
		private string ReplaceWhitespace(ref string value, ref string replacement)
		{
			StringBuilder stringBuilder = new StringBuilder(value);
			for (int i = 0; i < whitespace.Length; i++)
			{
				string oldValue = whitespace[i].ToString();
				stringBuilder.Replace(oldValue, replacement);
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Deletes every occurrence of each character in chars; StringBuilder.Replace with a null
		/// new value removes the matches. An empty chars string returns the value unchanged.
		/// </summary>
		private string RemoveChars(ref string value, ref string chars)
		{
			StringBuilder stringBuilder = new StringBuilder(value);
			for (int i = 0; i < chars.Length; i++)
			{
				string oldValue = chars[i].ToString();
				stringBuilder.Replace(oldValue, null);
			}
			return stringBuilder.ToString();
		}

		private object ReadNormalizedValue(int row, int column)
		{
			object value = inner.ReadValue(row, column);
			// Null values skip normalization and are returned as null.
			if (value != null)
			{
				value = Normalize(column, value);
			}
			return value;
		}

		/// <summary>
		/// Non-string values pass through unchanged. For strings, the column's rule is looked up by
		/// index, and the steps below run in a fixed order.
		/// </summary>
		private object Normalize(int column, object value)
		{
			if (value is string)
			{
				string text = (string)value;
				App.TreeNode rule = inner.FieldsCleaning()[column];
				// Only one case conversion applies, checked in this priority: lower, upper, swap,
				// proper.
				if (rule.Expanded)
				{
					text = text.ToLower();
				}
				else if (rule.Focused)
				{
					text = text.ToUpper();
				}
				else if (rule.Selected)
				{
					text = SwapCase(ref text);
				}
				else if (rule.Checked)
				{
					text = ToProperCase(ref text);
				}
				// This runs before the Label replacement, so when both are set there is no
				// non-space whitespace left to replace.
				if (rule.Pinned)
				{
					text = RemoveWhitespace(ref text);
				}
				// Example with Selected, Label "_", Locked and Marked set: "  ab\tCd " swaps to "
				// AB\tcD ", then becomes "  AB_cD ", then "AB_cD ", and finally "AB_cD".
				if (rule.Label != "")
				{
					string replacement = rule.Label;
					text = ReplaceWhitespace(ref text, ref replacement);
				}
				// TrimStart and TrimEnd remove all leading or trailing whitespace, ordinary spaces
				// included, unlike the earlier steps.
				if (rule.Locked)
				{
					text = text.TrimStart();
				}
				if (rule.Marked)
				{
					text = text.TrimEnd();
				}
				// Each character of Caption is a separate character to delete, not a substring to
				// match.
				if (rule.Caption.Length > 0)
				{
					string chars = rule.Caption;
					text = RemoveChars(ref text, ref chars);
				}
				// Removes the ordinary spaces that the whitespace steps above leave in place.
				if (rule.Visible)
				{
					string space = " ";
					text = RemoveChars(ref text, ref space);
				}
				value = text;
			}
			return value;
		}

		public object ReadValue(int row, int column)
		{
			return ReadNormalizedValue(row, column);
		}

		public void WriteValue(object value, int row, int column)
		{
		}

		public int RowCount()
		{
			return inner.RowCount();
		}

		public int ColumnCount()
		{
			return inner.ColumnCount();
		}

		public string GetColumnName(int index)
		{
			return inner.GetColumnName(index);
		}

		public void Open(string name, bool reload)
		{
			inner.Open(name, reload);
		}

		public void Close()
		{
			inner.Close();
		}

		public bool MoveNext()
		{
			return inner.MoveNext();
		}

		public int FieldCount
		{
			get
			{
				return inner.FieldCount;
			}
		}

		public MappingSet Mapping
		{
			get
			{
				return inner.Mapping;
			}
		}

		/// <summary>
		/// Unlike ReadValue, this calls Normalize directly; a null field still comes back unchanged
		/// because null is not a string.
		/// </summary>
		public object ReadField(int index)
		{
			return Normalize(index, inner.ReadField(index));
		}

		public int StartRow
		{
			get
			{
				return -42;
			}
			set
			{
			}
		}

		public string GetFieldName(int index)
		{
			return "";
		}
	}
	/// <summary>
	/// Static-only helper; the private constructor prevents instances. The constants are the
	/// standard ODBC handle types, the attribute id and value for requesting ODBC 3 behaviour, and
	/// the SQL_SUCCESS and SQL_NEED_DATA return codes.
	/// </summary>
	public class OdbcDsnLister
	{
		private const short HandleEnvironment = 1;

		private const short HandleConnection = 2;

		private const int AttributeOdbcVersion = 200;

		private const int OdbcVersion3 = 3;

		private const short Success = 0;

		private const short NeedData = 99;

		private const short BufferSize = 1024;

		[DllImport("odbc32.dll", EntryPoint = "SQLAllocHandle")]
		private static extern short AllocHandle(short handleType, IntPtr inputHandle, out IntPtr outputHandle);

		[DllImport("odbc32.dll", EntryPoint = "SQLSetEnvAttr")]
		private static extern short SetEnvAttr(IntPtr environment, int attribute, IntPtr value, int length);

		[DllImport("odbc32.dll", EntryPoint = "SQLFreeHandle")]
		private static extern short FreeHandle(short handleType, IntPtr handle);

		[DllImport("odbc32.dll", EntryPoint = "SQLBrowseConnect", CharSet = CharSet.Ansi)]
		private static extern short BrowseConnect(IntPtr connection, StringBuilder request, short requestLength, StringBuilder response, short responseSize, out short responseLength);

		private OdbcDsnLister()
		{
		}

		private static string ConnectionString
		{
			get
			{
				return "DRIVER=SQL SERVER";
			}
		}

		/// <summary>
		/// Returns null, not an empty array, when nothing could be read. Handles are allocated in
		/// order environment, ODBC version, connection, and each step runs only if the previous one
		/// succeeded.
		/// </summary>
		public static string[] ListDataSourceNames()
		{
			string[] names = null;
			string text = string.Empty;
			IntPtr environment = IntPtr.Zero;
			IntPtr connection = IntPtr.Zero;
			StringBuilder request = new StringBuilder(ConnectionString);
			StringBuilder response = new StringBuilder(BufferSize);
			short requestLength = (short)request.Length;
			short responseLength = 0;
			try
			{
				// SQLBrowseConnect answers SQL_NEED_DATA when it returns a list of further
				// attributes to choose from; any other result leaves the text empty.
				if (AllocHandle(HandleEnvironment, environment, out environment) == Success && SetEnvAttr(environment, AttributeOdbcVersion, (IntPtr)OdbcVersion3, 0) == Success && AllocHandle(HandleConnection, environment, out connection) == Success && NeedData == BrowseConnect(connection, request, requestLength, response, BufferSize, out responseLength))
				{
					// A reported length at or above the buffer size means the answer was cut off,
					// so the call is repeated with a buffer one larger than the reported length.
					// If that retry does not also return NEED_DATA, the exception is caught below
					// and the result is empty.
					if (BufferSize <= responseLength)
					{
						response.Capacity = responseLength + 1;
						if (NeedData != BrowseConnect(connection, request, requestLength, response, (short)(responseLength + 1), out responseLength))
						{
							throw new ApplicationException("Possible error in odbc data retrieval.");
						}
					}
					text = response.ToString();
					// Takes the text between the first "{" and the first "}". For a response of
					// "X={a,b};", start is 3 and length is 3, giving "a,b", which is later split
					// into "a" and "b".
					int start = text.IndexOf("{") + 1;
					int length = text.IndexOf("}") - start;
					if (start > 0 && length > 0)
					{
						text = text.Substring(start, length);
					}
					else
					{
						text = string.Empty;
					}
				}
			}
			catch (Exception)
			{
				text = string.Empty;
			}
			finally
			{
				// Handles are freed in reverse order of allocation, connection before environment,
				// whether or not the browse succeeded.
				if (connection != IntPtr.Zero)
				{
					FreeHandle(HandleConnection, connection);
				}
				if (environment != IntPtr.Zero)
				{
					FreeHandle(HandleEnvironment, environment);
				}
			}
			if (text.Length > 0)
			{
				names = text.Split(",".ToCharArray());
			}
			return names;
		}
	}
	/// <summary>
	/// Two-pane control: the record form on the left and the document editor on the right. It
	/// passes the model and bar controller down to both and re-raises their events through the
	/// public delegate fields.
	/// </summary>
	public class MainView : ModelHostControl
	{
		public delegate void SelectionHandler();

		public delegate void RecordHandler(NodeCollection item);

		public delegate void ReloadHandler();

		public SelectionHandler SelectionChanged;

		public ReloadHandler DataReloaded;

		public RecordHandler RecordChanged;

		private IContainer components;

		private GroupControl rightGroup;

		private DocumentEditorForm documentEditor;

		private GroupControl leftGroup;

		private RecordForm recordForm;

		private SplitContainerControl splitContainer;

		private ToolTip toolTip;

		public MainView()
		{
			InitializeComponent();
			// Both the record form's change and the editor opening a file are reported as
			// SelectionChanged, while the editor's refresh request becomes DataReloaded.
			recordForm.Changed += OnSelectionChanged;
			documentEditor.RefreshRequested += OnDataReloaded;
			documentEditor.FileOpened += OnSelectionChanged;
		}

		public override Project ActiveModel
		{
			set
			{
				// Model is assigned first so that the ActiveModel value passed on to both child
				// editors reflects the new project.
				Model = value;
				recordForm.ActiveModel = ActiveModel;
				documentEditor.ActiveModel = ActiveModel;
			}
		}

		public NodeCollection CurrentItem
		{
			get
			{
				return recordForm.Records;
			}
			// Assigning null clears the record form and leaves the editor's session and
			// RecordChanged subscribers untouched.
			set
			{
				recordForm.Records = value;
				if (value != null && value.Equivalents() != null)
				{
					documentEditor.SetSession(value.Equivalents());
				}
				// Subscribers receive the root group of the assigned collection, not the
				// collection itself.
				if (RecordChanged != null && value != null)
				{
					RecordChanged(value.GetRootGroup());
				}
			}
		}

		public BarAndDockingController BarController
		{
			set
			{
				recordForm.Manager.Controller = value;
				documentEditor.barManager.Controller = value;
			}
		}

		/// <summary>
		/// Mirrors the editor's CanEdit flag; the record form does not take part.
		/// </summary>
		public bool HasChanges
		{
			get
			{
				return documentEditor.CanEdit;
			}
		}

		private void OnSelectionChanged()
		{
			if (SelectionChanged != null)
			{
				SelectionChanged();
			}
		}

		private void OnDataReloaded()
		{
			if (DataReloaded != null)
			{
				DataReloaded();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: a split container with the record form in the left group and the
		/// document editor in the right group, the splitter at 276 pixels, and a tooltip on each
		/// group.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			rightGroup = new GroupControl();
			documentEditor = new DocumentEditorForm();
			leftGroup = new GroupControl();
			recordForm = new RecordForm();
			splitContainer = new SplitContainerControl();
			toolTip = new ToolTip(components);
			((ISupportInitialize)rightGroup).BeginInit();
			rightGroup.SuspendLayout();
			((ISupportInitialize)leftGroup).BeginInit();
			leftGroup.SuspendLayout();
			((ISupportInitialize)splitContainer).BeginInit();
			splitContainer.SuspendLayout();
			SuspendLayout();
			rightGroup.Controls.Add(documentEditor);
			rightGroup.Dock = DockStyle.Fill;
			rightGroup.Location = new Point(0, 0);
			rightGroup.Name = "GroupControl_Right";
			rightGroup.Size = new Size(307, 394);
			rightGroup.TabIndex = 3;
			rightGroup.Text = "All Other Columns";
			toolTip.SetToolTip(rightGroup, "Select All Other Columns, Columns in Source which are not used in the Match operation.");
			documentEditor.Dock = DockStyle.Fill;
			documentEditor.Location = new Point(2, 20);
			documentEditor.Name = "Right";
			documentEditor.ActiveModel = null;
			documentEditor.SetSession(null);
			documentEditor.Size = new Size(303, 372);
			documentEditor.TabIndex = 0;
			leftGroup.Controls.Add(recordForm);
			leftGroup.Dock = DockStyle.Fill;
			leftGroup.Location = new Point(0, 0);
			leftGroup.Name = "GroupControl_Left";
			leftGroup.Size = new Size(272, 394);
			leftGroup.TabIndex = 4;
			leftGroup.Text = "Columns to Match On";
			toolTip.SetToolTip(leftGroup, "Select your columns for Match processing, Columns that are used to find matching records.");
			recordForm.Dock = DockStyle.Fill;
			recordForm.Records = null;
			recordForm.Location = new Point(2, 20);
			recordForm.Name = "Left";
			recordForm.ActiveModel = null;
			recordForm.Size = new Size(268, 372);
			recordForm.TabIndex = 0;
			splitContainer.Dock = DockStyle.Fill;
			splitContainer.Location = new Point(0, 0);
			splitContainer.Name = "SplitContainerControlLeftRight";
			splitContainer.Panel1.Controls.Add(leftGroup);
			splitContainer.Panel1.Text = "Panel1";
			splitContainer.Panel2.Controls.Add(rightGroup);
			splitContainer.Panel2.Text = "Panel2";
			splitContainer.Size = new Size(593, 398);
			splitContainer.SplitterPosition = 276;
			splitContainer.TabIndex = 5;
			splitContainer.Text = "SplitContainerControl1";
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(splitContainer);
			Name = "BranchMatchSetup";
			Size = new Size(593, 398);
			((ISupportInitialize)rightGroup).EndInit();
			rightGroup.ResumeLayout(false);
			((ISupportInitialize)leftGroup).EndInit();
			leftGroup.ResumeLayout(false);
			((ISupportInitialize)splitContainer).EndInit();
			splitContainer.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
	internal class WorkerRunner
	{
		public WorkerRunner()
		{
		}

		/// <summary>
		/// Thread entry point taking the ImportWorker as state. It checks every 100 ms until the
		/// worker has expired and is Idle, then moves it through Working to Completed around a
		/// single Run call and returns.
		/// </summary>
		public static void RunWorker(object state)
		{
			try
			{
				ImportWorker worker = state as ImportWorker;
				while (true)
				{
					if (worker.HasExpired && worker.Options.State == WorkerState.Idle)
					{
						worker.Options.State = WorkerState.Working;
						// If Run throws anything other than ThreadAbortException, the exception
						// leaves this method and State stays Working.
						worker.Run();
						worker.Options.State = WorkerState.Completed;
						break;
					}
					Thread.Sleep(100);
				}
			}
			catch (ThreadAbortException)
			{
			}
		}
	}
	/// <summary>
	/// dBASE variant of the base OLE DB source, configured through the Jet provider with the "dBASE
	/// IV" extended property.
	/// </summary>
	internal class OleDbSource : App.OleDbSource, IFileDataSource, IDataSource
	{
		public OleDbSource()
			: this("")
		{
		}

		/// <summary>
		/// The base constructor receives the directory of the path, or the path itself when it is
		/// null or empty, while Data Source below receives the full path.
		/// </summary>
		public OleDbSource(string path)
			: base(string.IsNullOrEmpty(path) ? path : Path.GetDirectoryName(path))
		{
			((OleDbConnectionStringBuilder)connectionStringBuilder).Provider = "Microsoft.Jet.OLEDB.4.0";
			connectionStringBuilder["Data Source"] = path;
			connectionStringBuilder["Extended Properties"] = "dBASE IV";
			connectionStringBuilder["User ID"] = "Admin";
		}

		public override DataTable GetDataTable()
		{
			return null;
		}

		protected override void LoadPrimaryKeys(string schemaName, string tableName)
		{
		}

		public override string Format
		{
			get
			{
				return DataSourceType.DBase.ToString();
			}
		}

		public override string FilePath
		{
			get
			{
				// FilePath reads and writes the connection string's Data Source, so setting it
				// replaces the value from the constructor.
				return ((OleDbConnectionStringBuilder)connectionStringBuilder).DataSource;
			}
			set
			{
				((OleDbConnectionStringBuilder)connectionStringBuilder).DataSource = value;
			}
		}
	}
	/// <summary>
	/// Reads CSV files through CsvReader and writes them with a StreamWriter. Its parsing options
	/// are kept in fields and carried between sessions by ToSettings and ApplySettings.
	/// </summary>
	internal class CsvDataSource : IFileDataSource, IDataSource
	{
		/// <summary>
		/// Key names for storing options in a connection string. ToSettings and ApplySettings must
		/// use the same key for each option, whatever the key text says.
		/// </summary>
		private struct ConnectionKeys
		{
			public static string FilePathKey
			{
				get
				{
					return "Driver={Microsoft Text Driver(*.txt;*.csv)}";
				}
			}

			public static string UseHeadersKey
			{
				get
				{
					return "UseHeaders";
				}
			}

			public static string DelimiterKey
			{
				get
				{
					return "Delimiter";
				}
			}

			public static string TextQualifierKey
			{
				get
				{
					return "QuoteDelimiter";
				}
			}

			public static string EscapeCharKey
			{
				get
				{
					return "DateDelimiter";
				}
			}

			public static string CommentCharKey
			{
				get
				{
					return "QuoteSingle";
				}
			}
		}

		public static char DefaultDelimiter = ',';

		public static char DefaultTextQualifier = '"';

		public static char DefaultCommentChar = '#';

		public static char DefaultEscapeChar = '"';

		private CsvReader reader;

		private StreamReader stream;

		private int fieldCount;

		private string[] headers;

		private string filePath;

		private bool hasHeaderRow;

		private int startRow;

		private bool useHeaders = true;

		private char delimiter = DefaultDelimiter;

		private char textQualifier = DefaultTextQualifier;

		private char commentChar = DefaultCommentChar;

		private char escapeChar = DefaultEscapeChar;

		private System.Data.Common.DbConnectionStringBuilder connectionBuilder = new System.Data.Common.DbConnectionStringBuilder();

		private MappingSet mapping = new MappingSet();

		public CsvDataSource()
		{
		}

		public CsvDataSource(string path)
		{
			filePath = path;
		}

		public CsvDataSource(string path, bool useHeaders, char fieldDelimiter, char qualifier, char escape, char comment)
		{
			filePath = path;
			this.useHeaders = useHeaders;
			delimiter = fieldDelimiter;
			textQualifier = qualifier;
			escapeChar = escape;
			commentChar = comment;
		}

		public bool HasHeaderRow
		{
			get
			{
				return hasHeaderRow;
			}
			set
			{
				hasHeaderRow = value;
			}
		}

		public bool UseHeaders
		{
			get
			{
				return useHeaders;
			}
			set
			{
				useHeaders = value;
			}
		}

		public char Delimiter
		{
			get
			{
				return delimiter;
			}
			set
			{
				delimiter = value;
			}
		}

		public char TextQualifier
		{
			get
			{
				return textQualifier;
			}
			set
			{
				textQualifier = value;
			}
		}

		public char CommentChar
		{
			get
			{
				return commentChar;
			}
			set
			{
				commentChar = value;
			}
		}

		public char EscapeChar
		{
			get
			{
				return escapeChar;
			}
			set
			{
				escapeChar = value;
			}
		}

		private System.Data.Common.DbConnectionStringBuilder ConnectionBuilder
		{
			get
			{
				return connectionBuilder;
			}
			set
			{
				connectionBuilder = value;
			}
		}

		/// <summary>
		/// Uses a new builder each time so no keys from earlier calls carry over. The CSV options
		/// go into the connection string, and the start row, mapping and header flag go into their
		/// own descriptor fields.
		/// </summary>
		public ProjectDescriptor ToSettings()
		{
			ProjectDescriptor descriptor = new ProjectDescriptor();
			ConnectionBuilder = new System.Data.Common.DbConnectionStringBuilder();
			ConnectionBuilder[ConnectionKeys.FilePathKey] = FilePath;
			ConnectionBuilder[ConnectionKeys.UseHeadersKey] = UseHeaders.ToString();
			ConnectionBuilder[ConnectionKeys.DelimiterKey] = Delimiter;
			ConnectionBuilder[ConnectionKeys.TextQualifierKey] = TextQualifier;
			ConnectionBuilder[ConnectionKeys.EscapeCharKey] = EscapeChar;
			ConnectionBuilder[ConnectionKeys.CommentCharKey] = CommentChar;
			descriptor.StartRow = StartRow;
			descriptor.ConnectionString = ConnectionBuilder.ToString();
			descriptor.Query = "";
			descriptor.MappingTable = Mapping.ToDataTable();
			descriptor.SourceType = Format;
			descriptor.FilePath = FilePath;
			descriptor.DisplayName = FilePath;
			descriptor.SetSchemaName("");
			descriptor.HasHeaderRow = HasHeaderRow;
			return descriptor;
		}

		/// <summary>
		/// Restores the values written by ToSettings; each character option takes the first
		/// character of its stored value, so a missing or empty entry makes this throw. FilePath is
		/// restored from the connection string, not from settings.FilePath.
		/// </summary>
		public void ApplySettings(ProjectDescriptor settings)
		{
			ConnectionBuilder = new System.Data.Common.DbConnectionStringBuilder() { ConnectionString = settings.ConnectionString };
			FilePath = ConnectionBuilder[ConnectionKeys.FilePathKey].ToString();
			UseHeaders = Convert.ToBoolean(ConnectionBuilder[ConnectionKeys.UseHeadersKey]);
			Delimiter = ConnectionBuilder[ConnectionKeys.DelimiterKey].ToString()[0];
			TextQualifier = ConnectionBuilder[ConnectionKeys.TextQualifierKey].ToString()[0];
			EscapeChar = ConnectionBuilder[ConnectionKeys.EscapeCharKey].ToString()[0];
			CommentChar = ConnectionBuilder[ConnectionKeys.CommentCharKey].ToString()[0];
			startRow = settings.StartRow;
			Mapping.ReplaceFromTable(settings.MappingTable);
			HasHeaderRow = settings.HasHeaderRow;
		}

		public void Open(string name, bool reload)
		{
		}

		/// <summary>
		/// Closes any stream still open from an earlier call before reading the new file at path.
		/// Without header use, the columns are named "Col0", "Col1", and so on, up to fieldCount.
		/// </summary>
		public void OpenFile(string name, string path, bool rebuildMapping)
		{
			if (stream != null)
			{
				stream.Close();
			}
			stream = new StreamReader(path);
			reader = new CsvReader(stream, UseHeaders, Delimiter, TextQualifier, EscapeChar, CommentChar, false);
			fieldCount = reader.FieldCount;
			if (UseHeaders)
			{
				headers = reader.GetFieldHeaders();
			}
			else
			{
				headers = new string[fieldCount];
				for (int i = 0; i < fieldCount; i++)
				{
					headers[i] = "Col" + i.ToString();
				}
			}
			// Rebuilding clears the mapping and adds one item per header in column order;
			// otherwise the existing mapping is kept as is.
			if (rebuildMapping)
			{
				Mapping.ClearItems();
				foreach (string header in headers)
				{
					ItemState item = new ItemState();
					item.SetName(header);
					Mapping.AddItem(item);
				}
			}
		}

		public DataTable GetDataTable()
		{
			return null;
		}

		/// <summary>
		/// Reclassify runs even if no file was ever opened.
		/// </summary>
		public void Close()
		{
			if (stream != null)
			{
				stream.Close();
			}
			Mapping.Reclassify();
		}

		/// <summary>
		/// Requires OpenFile first, because reader is only created there.
		/// </summary>
		public bool MoveNext()
		{
			return reader.ReadNextRecord();
		}

		public object ReadField(int index)
		{
			return reader[index];
		}

		public int FieldCount
		{
			get
			{
				return fieldCount;
			}
		}

		public MappingSet Mapping
		{
			get
			{
				return mapping;
			}
		}

		/// <summary>
		/// Writes to the stored filePath, not the path argument, and truncates the file. Each
		/// column name is wrapped in double quotes and separated by commas, and the line ends with
		/// CRLF, so Id and Name give "Id","Name".
		/// </summary>
		public bool WriteHeader(string name, string path, List<ItemState> columns, bool overwrite)
		{
			string quote = "\"";
			using (StreamWriter writer = new StreamWriter(filePath, false))
			{
				for (int i = 0; i < columns.Count; i++)
				{
					writer.Write(quote);
					writer.Write(columns[i].Name());
					writer.Write(quote);
					if (i < columns.Count - 1)
					{
						writer.Write(",");
					}
				}
				writer.Write("\r\n");
				writer.Close();
			}
			return true;
		}

		/// <summary>
		/// Appends one CSV line to filePath. Values are matched to columns by index, so values
		/// needs at least columns.Count entries.
		/// </summary>
		public void WriteRows(string name, List<object> values, List<ItemState> columns)
		{
			string quote = "\"";
			using (StreamWriter writer = new StreamWriter(filePath, true))
			{
				for (int i = 0; i < columns.Count; i++)
				{
					ItemState column = columns[i];
					object value = values[i];
					string text;
					// Null and DBNull become empty fields, and embedded quotes are doubled, so a"b
					// becomes a""b before quoting.
					if (value != DBNull.Value && value != null)
					{
						text = value.ToString();
						text = text.Replace(quote, quote + quote);
					}
					else
					{
						text = "";
					}
					// Decimal and int columns are written unquoted, bool columns as 1 or 0, and
					// everything else in quotes. For int 5, bool true and string a"b the line is
					// 5,1,"a""b".
					if (column.ItemType == typeof(decimal) || column.ItemType == typeof(int))
					{
						writer.Write(text);
					}
					else if (column.ItemType == typeof(bool))
					{
						writer.Write(value is bool ? (((bool)value) ? "1" : "0") : text);
					}
					else
					{
						// For DateTime columns the text is rebuilt from the value's default
						// ToString, without the quote doubling.
						if (column.ItemType == typeof(DateTime) && value != null)
						{
							text = value.ToString();
						}
						writer.Write(quote);
						writer.Write(text);
						writer.Write(quote);
					}
					if (i < columns.Count - 1)
					{
						writer.Write(",");
					}
				}
				writer.Write("\r\n");
				writer.Close();
			}
		}

		public void Flush()
		{
		}

		public void Reset()
		{
		}

		public string Format
		{
			get
			{
				return DataSourceType.CSV.ToString();
			}
		}

		public string FilePath
		{
			get
			{
				return filePath;
			}
			set
			{
				filePath = value;
			}
		}

		public int StartRow
		{
			get
			{
				return startRow;
			}
			set
			{
				startRow = value;
			}
		}

		public string GetFieldName(int index)
		{
			return "";
		}
	}
}
namespace App
{
	/// <summary>
	/// Forward-only record access: Open, then MoveNext and ReadField per record, then Close;
	/// Mapping describes the fields.
	/// </summary>
	public interface IDataSource
	{
		void Open(string name, bool reload);

		void Close();

		bool MoveNext();

		int FieldCount { get; }

		MappingSet Mapping { get; }

		object ReadField(int index);

		int StartRow { get; set; }

		string GetFieldName(int index);
	}
	/// <summary>
	/// Random access to values by row and column, with row and column counts.
	/// </summary>
	public interface IValueSource
	{
		object ReadValue(int row, int column);

		void WriteValue(object value, int row, int column);

		int RowCount();

		int ColumnCount();

		string GetColumnName(int index);
	}
	/// <summary>
	/// File-backed source that can also write output with WriteHeader and WriteRows, and save or
	/// restore its options as a ProjectDescriptor.
	/// </summary>
	public interface IFileDataSource : IDataSource
	{
		ProjectDescriptor ToSettings();

		void ApplySettings(ProjectDescriptor settings);

		void OpenFile(string name, string path, bool rebuildMapping);

		DataTable GetDataTable();

		bool WriteHeader(string name, string path, List<ItemState> columns, bool overwrite);

		void WriteRows(string name, List<object> values, List<ItemState> columns);

		void Flush();

		void Reset();

		string Format { get; }

		string FilePath { get; set; }
	}
	public interface IRowProcessor : IValueSource
	{
		void ProcessRow(DataRow row, out bool cancel);

		void ProcessSource(IFileDataSource source, out bool cancel);

		void Run();
	}
}
namespace Analysis
{
	public enum MatchField
	{
		Group,
		SourceId,
		SourceName,
		Record,
		MatchRec,
		Score,
		Selected,
		Master
	}
	public enum SortDirection2
	{
		None,
		Ascending,
		Descending
	}
	public enum GroupMode
	{
		Group,
		Counted
	}
}
namespace App2
{
	public enum ValueKind
	{
		Unspecified,
		FieldMapping,
		Quoted
	}
	/// <summary>
	/// Format strings come from these names through ToString, for example "CSV" and "DBase".
	/// </summary>
	public enum DataSourceType
	{
		Excel,
		Access,
		DBase,
		CSV,
		XML,
		SqlServer
	}
}
namespace Import
{
	internal enum MappingOption
	{
		Name,
		PrimaryKey,
		Selected,
		Fuzzy,
		CrossColumn,
		Transfer,
		MappedOrdinal
	}
	/// <summary>
	/// WorkerRunner waits for Idle, then sets Working and finally Completed.
	/// </summary>
	public enum WorkerState
	{
		Undefined,
		Idle,
		Working,
		Completed
	}
}
