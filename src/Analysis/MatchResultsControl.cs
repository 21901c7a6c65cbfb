/*
 * Runs a data-matching job on the UI thread and then shows its results in grids where the user can
 * edit selections. RunMatch builds a DataMatchProcess from the Session and subscribes to its
 * progress events, so the progress bar, pass label, record count and status grid update while
 * StartMatch and FinishMatch run. After the run it binds the group, leader, record and pair grids
 * to row lists that wrap the matcher's results. Edits to the Selected and Master cells are written
 * straight back to those results, and the toolbar commands change the selections in bulk and then
 * refresh the three result grids. A one-second timer updates the elapsed-time label from its own
 * thread by marshalling onto the UI thread.
 */
using System;
using System.Windows.Forms;
using System.Timers;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using App;
using App2;


namespace Analysis
{
    /// <summary>
    /// UserControl containing DataMatch GUI
    /// </summary>
    public partial class MatchResultsControl : XtraUserControl
    {
        #region Data


        /// <summary>
        /// Raises Elapsed every 1000 ms on a thread-pool thread. It stays disabled except while
        /// RunMatch is running.
        /// </summary>
        System.Timers.Timer m_timer = new System.Timers.Timer(1000);

        /// <summary>
        /// Number of the current matching pass. ReportPass increments it each time the reported
        /// percentage falls below the previous one.
        /// </summary>
        int m_passNumber = 0;
        /// <summary>
        /// Percentage from the last progress report. RunMatch sets it to 100 so that the first
        /// report below 100 counts as pass 1.
        /// </summary>
        int m_lastPercentage = 0;

        /// <summary>
        /// Row list behind the status grid. Null means the status grid has not yet been bound for
        /// the current run, which showStatus checks.
        /// </summary>
        BindableRowList m_statusList = null;
        BindableRowList m_groupRecordsList = null;
        BindableRowList m_groupsList = null;
        BindableRowList m_matchesList = null;
        BindableRowList m_gridStatusList = null;

        /// <summary>
        /// Panel passed to RunMatch; its Model is set to the matcher when the run yields at least
        /// one group.
        /// </summary>
        TabbedPanel m_panel = null;
        /// <summary>
        /// Model behind the Match Pairs grid. Its column indexes decide which cells can be edited
        /// and how cells are coloured.
        /// </summary>
        PairGridModel m_gridStatus = null;

        Project m_session = null;
        DataMatchProcess m_dataMatch = null;
        /// <summary>
        /// Rows of the match group shown in the leaders grid. Edits made in that grid are written
        /// into this set.
        /// </summary>
        RowSet m_selectedGroup = null;

        /// <summary>
        /// Time the current run started, used by updateElapsedTime.
        /// </summary>
        DateTime m_lastEventMatchStarted;

        /// <summary>
        /// Invoked once after matching finishes, before the results tab is shown. It is skipped
        /// when it is null.
        /// </summary>
        public ResultsCallbackDelegate ResultsCallback;

        #endregion

        #region Constructor

        public MatchResultsControl()
        {
            // Must run before changeButtonsForEvaluation, which reads the Match button's tooltip
            // items that are created here.
            InitializeComponent();

            changeButtonsForEvaluation();

            BarStyler.ConfigureBar(MainBar);
            BarStyler.ConfigureBar(ItemsBar);

            // The timer only ticks during RunMatch. Elapsed is handled by updateElapsedTime
            // through timer_Elapsed.
            m_timer.Enabled = false;
            m_timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
        }

        #endregion

        #region Properties

        public Project Session
        {
            get
            {
                return m_session;
            }
            set
            {
                m_session = value;
            }
        }

        public DataMatchProcess Matcher
        {
            get
            {
                return m_dataMatch;
            }
            set
            {
                m_dataMatch = value;
            }
        }

        public RowSet SelectedGroup
        {
            get
            {
                return m_selectedGroup;
            }
            set
            {
                m_selectedGroup = value;
            }
        }

        /// <summary>
        /// Write-only, forwarded to the toolbar manager.
        /// </summary>
        public BarAndDockingController BarController
        {
            set
            {
                this.ToolbarManager.Controller = value;
            }
        }

        public DateTime StartTime
        {
            get
            {
                return m_lastEventMatchStarted;
            }
            set
            {
                m_lastEventMatchStarted = value;
            }
        }

        /// <summary>
        /// True when the "Remove All Selections" check item is checked. The value is passed to
        /// SaveSelections by the Save button.
        /// </summary>
        private bool RemoveAllSelections
        {
            get
            {
                return barCheck_SelectAll.Checked;
            }
        }

        #endregion Properties

        #region Public

        /// <summary>
        /// Does nothing when Session is null. Matching runs synchronously on the calling thread, so
        /// the screen only updates and the Abort button only responds during the DoEvents calls in
        /// the progress handlers.
        /// </summary>
        public void RunMatch(TabbedPanel panel,
             float percentAutoThreshold, float percentMatchThreshold,
            bool useKatakanaName, bool doCanonProcessing)
        {
            if (Session != null)
            {
                m_panel = panel;
                // The pass label's text is saved here so the finally block can restore it after
                // the run has overwritten it with "Pass: n".
                string msg = labelControl_Pass.Text;
                try
                {
                    this.StartTime = DateTime.Now;
                    m_timer.Enabled = true;
                    // Clears any earlier abort so that ReportPass does not cancel the new run at
                    // once.
                    sButton_Abort.Checked = false;

                    m_xtraTabControl_Main.SelectedTabPage =
                                                    m_xtraTabPage_Matching;
                    sButton_Abort.Focus();

                    Session.Open("", true);
                    Session.Close();

                    this.Matcher = new DataMatchProcess(Session,
                                    Session.TotalWeight(),
                                    percentAutoThreshold, percentMatchThreshold);

                    Matcher.ExcludeZeroScores = useKatakanaName;
                    Matcher.FindDuplicatesAcrossTables = doCanonProcessing;
                    // Both PassProgress and ScanProgress go to ReportPass, so a restart of either
                    // one's percentage counts as a new pass.
                    Matcher.RecordProgress +=
                                    new DataMatchProcess.RecordProgressHandler(matcher_RecordProgress);
                    Matcher.RecordCount +=
                                    new DataMatchProcess.RecordCountHandler(matcher_RecordCount);
                    Matcher.PassProgress +=
                                    new DataMatchProcess.PassProgressHandler(ReportPass);
                    Matcher.ScanProgress +=
                                    new DataMatchProcess.PassProgressHandler(ReportPass);

                    // Forces showStatus to rebind the status grid to the new matcher's Status on
                    // the first record event.
                    m_statusList = null;
                    Matcher.Prepare();
                    m_passNumber = 0;
                    m_lastPercentage = 100;
                    progressBar_Pass.Visible = true;

                    // clear out the grid and then start matching
                    gridControl_Leaders.DataSource = null;
                    gridView_Leaders.Columns.Clear();     // unbind the column data
                    Matcher.StartMatch();
                    Matcher.FinishMatch();
                    m_gridView_Status.RefreshData();

                    // The callback sees the finished matcher before any result grid is bound.
                    if (ResultsCallback != null)
                    {
                        RunCompletedArgs args = new RunCompletedArgs(Session, Matcher);
                        ResultsCallback(args);
                    }

                    m_xtraTabControl_Main.SelectedTabPage = m_xtraTabPage_Results;
                    // The groups grid is rebound even when there are no groups. With zero groups,
                    // the leaders grid stays empty and the record and pair grids are not rebound.
                    setupGridsForSelecting();

                    if (Matcher.Groups.RowCount() > 0)
                    {
                        // Shows the group whose number is 0, not the first row as sorted in the
                        // groups grid.
                        setActiveRecords(0);
                        showMatchPairs();
                        showGridStatus();
                        panel.Model = Matcher;
                        setupMatchGrid(gridControl_Leaders);
                    }
                }
                finally
                {
                    // Runs even when matching throws, so the progress bar, pass label and timer
                    // always return to their idle state.
                    progressBar_Pass.Visible = false;
                    labelControl_Pass.Text = msg;
                    m_timer.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Counts passes by watching for a drop in percentage. With reports 10, 60, 100, 4, 50
        /// after a reset to 100, the label reads Pass 1, 1, 1, 2, 2. An equal value does not start
        /// a new pass.
        /// </summary>
        public void ReportPass(DataMatchProcess dataMatch, int percentage)
        {
            if (percentage < m_lastPercentage)
            {
                m_passNumber++;
            }

            m_lastPercentage = percentage;

            labelControl_Pass.Text = "Pass: " + m_passNumber.ToString();
            progressBar_Pass.Position = percentage;
            // Pumps pending messages so the labels repaint, the Abort click is processed and
            // queued timer Invokes run while matching holds the UI thread.
            System.Windows.Forms.Application.DoEvents();

            // Abort is a check button, so it stays checked. From here on, every progress report
            // sets AbortMatching and shows the message.
            if (sButton_Abort.Checked)
            {
                this.Matcher.AbortMatching = true;
                MessageBox.Show("User canceled!");
            }
        }

        /// <summary>
        /// Does nothing before a matcher exists. Validate commits any pending grid edit so the
        /// exported MatchView includes it.
        /// </summary>
        public void ExportResults()
        {
            if (Matcher != null)
            {
                this.Validate();

                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = DataTransfer.GetFileFilter();

                dlg.RestoreDirectory = false;
                dlg.InitialDirectory = PathHelper.OutputDirectory();

                DataSourceManager dataSource = Session.GetSelectedItem();
                // Without a selected data source this stays empty, and the suggested name becomes
                // "Matched " plus the filter label.
                string worksheetName = "";
                if (dataSource != null)
                {
                    ProjectDescriptor descriptor =
                                        dataSource.Provider().ToSettings();
                    worksheetName = System.IO.Path.GetFileName(descriptor.DisplayName);
                }

                dlg.FileName = "Matched " + worksheetName +
                            DataTransfer.GetFilterLabel();
                dlg.OverwritePrompt = true;
                dlg.CheckFileExists = false;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Only the matcher's MatchView is written, using the data source's file name
                    // as the worksheet name.
                    DataTransfer.ExportToXml(
                        Matcher.MatchView,
                        worksheetName, dlg.FileName);
                }
                dlg.Dispose();
            }
        }

        public void RefreshViews()
        {
            gridView_Leaders.RefreshData();
            m_gridView_Records.RefreshData();
            m_gridView_Pairs.RefreshData();
        }

        #endregion

        #region Private

        /// <summary>
        /// Sets up a grid bound to matcher results. Every column is made read-only, then the
        /// Selected and Master columns are made editable again and column 0 is hidden. Check
        /// editors are added, and the matcher's progress columns are shown as percentage bars.
        /// </summary>
        private void setupMatchGrid(GridControl gridControl)
        {
            GridView view = gridControl.Views[0] as GridView;
            view.ColumnPanelRowHeight = 50;
            view.Appearance.HeaderPanel.TextOptions.WordWrap = WordWrap.Wrap;
            view.OptionsView.ShowGroupPanel = false;

            // With no bound columns, there are no columns to hide or unlock.
            if (view.Columns.Count > 0)
            {
                GridHelper.MakeReadOnly(view);
                view.Columns[0].Visible = false;
                GridHelper.SetEditable(view, (int)MatchField.Selected);
                GridHelper.SetEditable(view, (int)MatchField.Master);
            }

            GridHelper.AddCheckEditors(view);

            // The indexes come from the matcher and must exist in this view's columns; for
            // example, a progress column index of 6 needs at least seven columns.
            for (int i = 0; i < Matcher.GetProgressColumns().Count; i++)
            {
                int column = Matcher.GetProgressColumns()[i];
                RepositoryItemProgressBar progressBar = new RepositoryItemProgressBar();
                progressBar.ShowTitle = true;
                progressBar.PercentView = true;
                gridControl.RepositoryItems.Add(progressBar);
                view.Columns[column].ColumnEdit = progressBar;
            }
        }

        /// <summary>
        /// Binds the groups grid to Matcher.Groups and sorts it by count, highest first. Because of
        /// that sort, the FocusedRowChanged handler has to map row handles back to data rows.
        /// </summary>
        private void setupGridsForSelecting()
        {
            gridView_GroupCounts.Columns.Clear();

            m_groupsList = new BindableRowList(Matcher.Groups);
            m_gridControl_MatchGroup.DataSource = m_groupsList;

            GridHelper.MakeReadOnly(gridView_GroupCounts);
            GridHelper.ShowSummary(gridView_GroupCounts);
            gridView_GroupCounts.Columns[GroupMode.Counted.ToString()].SortOrder =
                                                        DevExpress.Data.ColumnSortOrder.Descending;
            gridView_GroupCounts.Columns[GroupMode.Group.ToString()].ToolTip =
                                                "Group: The match group number assigned to like records";
            gridView_GroupCounts.Columns[GroupMode.Counted.ToString()].ToolTip =
                                                "Number of matches in the group";
            // Removing the handler before adding it keeps exactly one subscription across runs,
            // because delegates to the same method compare equal.
            m_gridControl_MatchGroup.SizeChanged -=
                                    new EventHandler(GridHelper.AutoFitColumns);
            m_gridControl_MatchGroup.SizeChanged +=
                                    new EventHandler(GridHelper.AutoFitColumns);
        }

        /// <summary>
        /// The argument is a group number as stored in column 0 of Matcher.Groups. The leaders grid
        /// is rebound to a new RowSet holding that group's records, and focus and scrolling go back
        /// to the top row.
        /// </summary>
        private void setActiveRecords(int matchOrderNum)
        {
            SelectedGroup = new RowSet(Matcher.GetMatchGroup(matchOrderNum));
            m_groupRecordsList = new BindableRowList(m_selectedGroup);

            gridControl_Leaders.DataSource = m_groupRecordsList;
            // The columns are hidden by position, so this relies on the column order of the
            // group's row set.
            gridView_Leaders.Columns[4].Visible = false;    // hide Match Group column
            gridView_Leaders.Columns[1].Visible = false;    // hide Match Count column
            gridControl_Leaders.SizeChanged -=
                            new EventHandler(GridHelper.AutoFitColumns);
            gridControl_Leaders.SizeChanged +=
                            new EventHandler(GridHelper.AutoFitColumns);
            gridView_Leaders.FocusedRowHandle = 0;
            gridView_Leaders.TopRowIndex = 0;
        }

        private void showMatchPairs()
        {
            // compile a list of the matching records
            m_matchesList = new BindableRowList(Matcher.MatchView);

            // The cursor is restored at the end without a finally block, so an exception here
            // would leave the wait cursor showing.
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // bind it to the records grid, grouped by the first column
            m_gridView_Records.Columns.Clear();
            m_gridControl_Records.DataSource = m_matchesList;
            // Grouping by column 0 gathers the records of each match group under one group row.
            m_gridView_Records.Columns[0].GroupIndex = 0;
            m_gridView_Records.Columns[4].Visible = false;
            m_gridView_Records.Columns[1].Visible = false;

            // start listening for resize events on the grid control (so it can autosize)
            m_gridControl_Records.SizeChanged -=
                        new EventHandler(GridHelper.AutoFitColumns);
            m_gridControl_Records.SizeChanged +=
                        new EventHandler(GridHelper.AutoFitColumns);

            // Groups start expanded so every record is visible without clicking.
            m_gridView_Records.ExpandAllGroups();
            setupMatchGrid(m_gridControl_Records);
            GridHelper.ShowSummary(m_gridView_Records);

            Cursor.Current = cursor;
        }

        /// <summary>
        /// Binds the Match Pairs grid to a new PairGridModel built over the matcher. Only the four
        /// columns whose indexes the model reports are unlocked.
        /// </summary>
        private void showGridStatus()
        {
            m_gridView_Pairs.Columns.Clear();

            m_gridStatus = new PairGridModel(Matcher);
            m_gridStatusList = new BindableRowList(m_gridStatus);
            m_gridControl_Pairs.DataSource = m_gridStatusList;

            GridHelper.ShowSummary(m_gridView_Pairs);
            GridHelper.AddCheckEditors(m_gridView_Pairs);
            GridHelper.MakeReadOnly(m_gridView_Pairs);
            GridHelper.SetEditable(m_gridView_Pairs, m_gridStatus.GetFirstColumnIndex());
            GridHelper.SetEditable(m_gridView_Pairs, m_gridStatus.GetLastColumnIndex());
            GridHelper.SetEditable(m_gridView_Pairs, m_gridStatus.GetTotalColumnCount());
            GridHelper.SetEditable(m_gridView_Pairs, m_gridStatus.GetPairedColumnStart());

            // The completion bar goes on the column at fixed position 3, whatever the model's
            // layout is.
            int column = 3;

            RepositoryItemProgressBar progressBar = new RepositoryItemProgressBar();
            progressBar.ShowTitle = true;
            progressBar.PercentView = true;
            m_gridControl_Pairs.RepositoryItems.Add(progressBar);
            m_gridView_Pairs.Columns[column].ColumnEdit = progressBar;

            m_gridControl_Pairs.SizeChanged -=
                            new EventHandler(GridHelper.AutoFitColumns);
            m_gridControl_Pairs.SizeChanged +=
                            new EventHandler(GridHelper.AutoFitColumns);
        }

        /// <summary>
        /// Binds the status grid only once per run. Later record events just let the bound list
        /// show new rows.
        /// </summary>
        private void showStatus()
        {
            if (m_statusList == null)
            {
                m_statusList = new BindableRowList(Matcher.Status);
                m_gridView_Status.Columns.Clear();
                m_gridControl_Status.DataSource = m_statusList;
            }
        }

        /// <summary>
        /// Called from the timer's thread-pool thread. It re-enters itself on the UI thread through
        /// Invoke, which blocks until the UI thread pumps messages.
        /// </summary>
        void updateElapsedTime()
        {
            if (InvokeRequired)
            {
                UpdateElapsedDelegate mi = new UpdateElapsedDelegate(updateElapsedTime);
                Invoke(mi, new object[0]);
                return;
            }

            DateTime now = DateTime.Now;
            TimeSpan elapsedTime = now.Subtract(m_lastEventMatchStarted);

            // Formats the hours, minutes and seconds parts of the span with two digits each; 3725
            // seconds shows as "Time: 01:02:05".
            labelControl_Time.Text =
                "Time: " + elapsedTime.Hours.ToString("D2") + ":" +
                elapsedTime.Minutes.ToString("D2") + ":" + elapsedTime.Seconds.ToString("D2");
            Application.DoEvents();
        }

        /// <summary>
        /// Shows the record number reported by the matcher and pumps messages so the label repaints
        /// during the synchronous run.
        /// </summary>
        private void updateRecordCount(int recordID)
        {
            labelControl_Count.Text = "Records read: " + recordID.ToString();
            Application.DoEvents();
        }

        #endregion

        #region Events

        /// <summary>
        /// Record progress and record count events are handled the same way: the count label is
        /// updated, and the status grid is bound if this is the first event of the run.
        /// </summary>
        private void matcher_RecordProgress(DataMatchProcess dataMatch, int position, int recordID)
        {
            updateRecordCount(recordID);
            showStatus();
        }

        private void matcher_RecordCount(DataMatchProcess dataMatch, int recordID)
        {
            updateRecordCount(recordID);
            showStatus();
        }

        private void timer_Elapsed(Object o, System.Timers.ElapsedEventArgs e)
        {
            updateElapsedTime();
        }

        /// <summary>
        /// Fires while a Selected or Master cell is being edited. The value is written into
        /// SelectedGroup at once, at the data row found by mapping the visible row handle, and the
        /// grid is then refreshed.
        /// </summary>
        private void gridView_Leaders_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == MatchField.Master.ToString() ||
                e.Column.FieldName == MatchField.Selected.ToString())
            {
                int dataSourceRowIndex =
                    gridView_Leaders.GetDataSourceRowIndex(e.RowHandle);

                // ColumnHandle is used as the column index in the row set, which assumes that grid
                // columns follow the data source's column order.
                SelectedGroup.WriteValue(e.Value, dataSourceRowIndex,
                                                    e.Column.ColumnHandle);

                // update it so that it reflects the changed record
                gridView_Leaders.RefreshData();
            }
        }

        /// <summary>
        /// Same as the leaders handler, but the value is written into Matcher.MatchView, which is
        /// the set behind the records grid.
        /// </summary>
        private void gridView_Records_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == MatchField.Master.ToString() ||
                e.Column.FieldName == MatchField.Selected.ToString())
            {
                int dataSourceRowIndex =
                            m_gridView_Records.GetDataSourceRowIndex(e.RowHandle);

                Matcher.MatchView.WriteValue(e.Value, dataSourceRowIndex,
                                                    e.Column.ColumnHandle);

                // update it so that it reflects the changed record
                m_gridView_Records.RefreshData();
            }
        }

        private void gridView_GroupCounts_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Focus can move to no row, for example while the grid is rebound. Then there is
            // nothing to show.
            if (e.FocusedRowHandle != GridControl.InvalidRowHandle)
            {
                // this converts from a displayed record number to a underlying data source record
                // number because of sorting, filtering, whatever !!!
                int dataSourceRowIndex =
                    gridView_GroupCounts.GetDataSourceRowIndex(e.FocusedRowHandle);

                // Column 0 of the group row holds the group number, which GetMatchGroup takes as
                // its key.
                int group = (int)Matcher.Groups.Rows[dataSourceRowIndex][0];
                setActiveRecords(group);
            }
        }

        /// <summary>
        /// Highlights the pair columns by their absolute index. With a first index of 5 and a total
        /// count of 9, columns 0 to 4 keep the default look, 5 to 8 are light blue and 9 and up are
        /// yellow.
        /// </summary>
        private void gridView_Pairs_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (m_gridStatus != null)
            {
                if (e.RowHandle != GridControl.InvalidRowHandle)
                {
                    // The higher threshold is tested first, so the yellow columns are not also
                    // caught by the light-blue test.
                    if (e.Column.AbsoluteIndex >= m_gridStatus.GetTotalColumnCount())
                    {
                        e.Appearance.BackColor = Color.Yellow;
                        e.Appearance.ForeColor = Color.DarkBlue;
                        e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    }
                    else if (e.Column.AbsoluteIndex >= m_gridStatus.GetFirstColumnIndex())
                    {
                        e.Appearance.BackColor = Color.LightBlue;
                        e.Appearance.ForeColor = Color.DarkBlue;
                        e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    }
                }
            }
        }

        /// <summary>
        /// Has no column filter because only the columns made editable in showGridStatus can start
        /// an edit. The value is written into the pair model at the mapped data row.
        /// </summary>
        private void gridView_Pairs_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            int dataSourceRowIndex =
                            m_gridView_Pairs.GetDataSourceRowIndex(e.RowHandle);

            m_gridStatus.WriteValue(e.Value, dataSourceRowIndex, e.Column.ColumnHandle);

            m_gridView_Pairs.RefreshData();
        }

        #endregion

        #region ToolBar

        /// <summary>
        /// Saves the layout of whichever result grid is visible. The status grid is checked first,
        /// then the leaders and records grids (both MatchView), then the pairs grid. Before the
        /// first run it does nothing.
        /// </summary>
        private void barButton_Match_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (Matcher != null)
            {
                if (m_gridControl_Status.Visible)
                {
                    AppSettings.SaveGrid(Matcher.Status);
                }
                else if (gridControl_Leaders.Visible || m_gridControl_Records.Visible)
                {
                    AppSettings.SaveGrid(Matcher.MatchView);
                }
                else if (m_gridControl_Pairs.Visible)
                {
                    AppSettings.SaveGrid(m_gridStatus);
                }
            }
        }

        /// <summary>
        /// The bulk selection commands change the matcher's data directly, so the three result
        /// grids are refreshed to show it.
        /// </summary>
        private void barButton_SelectLeaders_ItemClick(object sender, ItemClickEventArgs e)
        {
            Matcher.SelectLeaders();
            RefreshViews();
        }

        private void barButton_Save_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The "Remove All Selections" check state decides how SaveSelections treats the
            // current selections.
            Matcher.SaveSelections(RemoveAllSelections);
            RefreshViews();
        }

        private void barButton_SelectAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            Matcher.SelectAll();
            RefreshViews();
        }

        private void barButton_Toggle_ItemClick(object sender, ItemClickEventArgs e)
        {
            Matcher.ToggleSelections();
            RefreshViews();
        }

        #endregion

        #region Evaluation Version


        /// <summary>
        /// This is because the evaluation will not let you save
        /// </summary>
        private void changeButtonsForEvaluation()
        {
            // Runs in the constructor, so without a valid licence the Match button stays disabled
            // and its tooltip explains why.
            if (!LicenseManager.IsLicenseValid)
            {
                barButton_Match.Enabled = false;
                ToolTipItem tipItem = barButton_Match.SuperTip.Items[0] as ToolTipItem;
                tipItem.Text = tipItem.Text +
                    " (disabled in evaluation version)";
            }
        }

        #endregion

        /// <summary>
        /// Matches updateElapsedTime's signature so that it can be passed to Invoke.
        /// </summary>
        private delegate void UpdateElapsedDelegate();

        /// <summary>
        /// Signature of ResultsCallback, which receives the session and the finished matcher.
        /// </summary>
        public delegate void ResultsCallbackDelegate(RunCompletedArgs args);
    }
}
