/*
 * Shows one read-only grid per project item, each on its own tab, next to three side grids and a
 * detail view, and writes edits made in the side grids back into the project. Setting dataModel
 * must happen first: it builds the tabs and their grids, binds the format grid and loads the first
 * record into mainView. After that, showing a tab loads that item's export model and groups into
 * the side grids and rebuilds the tab's grid. Entering a side grid, moving its focus or editing it
 * puts a NodeCollection into mainView. currentTableIndex is the state these handlers share through
 * selectedTabIndex and CurrentView.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;

namespace App
{
    public partial class TabbedGridControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Expects a tab page at every item index; the dataModel setter calls PopulateTabs on the
        /// tab control just before this.
        /// </summary>
        private void BuildTabGrids()
        { 
            for (int i = 0; i < dataDictionary.ItemCount(); i++)
            {
                Analysis.TransformingDataSource masterView = dataDictionary.GetItem(i).View(); //masterview
                RecordPresenter gridDataDict = new RecordPresenter(dataDictionary, masterView, dataDictionary.GetItem(i).Groups());
                XtraTabPage tp = xtraTabControl1.TabPages[i];
                GridControl grid = new GridControl();
                grid.Dock = DockStyle.Fill;
                // CurrentView reads Controls[0] of the page as its grid, so the page must hold
                // only the grid added next.
                tp.Controls.Clear();
                tp.Controls.Add(grid);
                // CurrentView also reads ViewCollection[0], so the collection is emptied before
                // the new view is attached.
                grid.ViewCollection.Clear();
                GridView view = new GridView(grid);
                view.OptionsView.ColumnAutoWidth = false;
                grid.MainView = view;
                view.OptionsView.ShowGroupPanel = false;
                grid.DataSource = new Analysis.BindableRowList(gridDataDict);
                GridHelper.MakeReadOnly(view);
            }
            
        }        // set datasourece on all tag 
        private void SubscribeTabPages()
        {
            foreach (XtraTabPage xtraTabPage in xtraTabControl1.TabPages)
            {
                xtraTabPage.VisibleChanged += new EventHandler(xtraTabPage_VisibleChanged);
            }
        } // add event at all tapage
        /// <summary>
        /// Does nothing for a negative index or a project with no items. The index is stored first
        /// so that cell edits and record loads use the shown item.
        /// </summary>
        private void LoadTable(int pageIndex)
        {
            if (pageIndex >= 0 && dataDictionary.ItemCount() > 0)
            {
                currentTableIndex = pageIndex;
                dataGridControl1.DataSource = new Analysis.BindableRowList(dataDictionary.GetItem(pageIndex).ExportOptions().Model);
                dataLinkGrid.DataSource = new Analysis.BindableRowList(dataDictionary.GetItem(pageIndex).Groups());

                GridHelper.MakeReadOnly(view3);
                GridHelper.MakeReadOnly(dataLinkGridView1);
                GridHelper.MakeReadOnly(dataGridView1);

                // view3 gets no SetEditable call, so it keeps whatever MakeReadOnly leaves it
                // with.
                GridHelper.SetEditable(dataLinkGridView1, 1);
                GridHelper.SetEditable(dataGridView1, 1);

                GridHelper.AddCheckEditors(view3);
                GridHelper.AddCheckEditors(dataGridView1);
                GridHelper.AddCheckEditors(dataLinkGridView1);

                this.CurrentView.RefreshData();
            }                                                   

        }  // when moves tab  => when clikced a tabpage's event
        /// <summary>
        /// Called through mainView.DataReloaded, which the dataModel setter subscribes.
        /// </summary>
        private void RefreshCurrentView()
        {
            this.CurrentView.RefreshData();
        }
        // update control 
        private void UpdateCurrentView()
        { 
            // No-op when CurrentView is null, which happens for a negative index or an empty tab
            // control. After it runs, the tab's grid is bound to the item's ExportOptions
            // presenter, not to the one BuildTabGrids created.
            if (this.CurrentView != null)
            {
                 this.CurrentView.BeginInit();

                 // Saved because rebinding resets them; with row 5 focused and row 3 on top, both
                 // are put back after the new source is bound.
                 int cidx = this.CurrentView.FocusedRowHandle; // rowhandle 커서 있는 행
                 int tidx = this.CurrentView.TopRowIndex;  // 최상위 행

                 // Columns are cleared so the grid builds them again from the new data source.
                 this.CurrentView.Columns.Clear(); // clear columns in grid
                 RecordPresenter gridDataDict = this.dataDictionary.GetItem(this.selectedTabIndex).ExportOptions();
                 gridDataDict.Reset();
                 this.CurrentView.GridControl.DataSource = new Analysis.BindableRowList(gridDataDict);

                 // Removing before adding keeps exactly one AutoFitColumns handler however often
                 // this runs, since removing a handler that is not attached does nothing.
                 this.CurrentView.GridControl.SizeChanged -= new System.EventHandler(GridHelper.AutoFitColumns);
                 this.CurrentView.GridControl.SizeChanged += new System.EventHandler(GridHelper.AutoFitColumns);
                 // Fits the columns now, because SizeChanged only fires when the size actually
                 // changes.
                 GridHelper.AutoFitColumns(this.CurrentView.GridControl, null);
                 GridHelper.ShowSummary(this.CurrentView);

                 this.CurrentView.FocusedRowHandle = cidx;
                 this.CurrentView.TopRowIndex = tidx;
                 this.CurrentView.EndInit();
                 view3.RefreshData();
                 dataLinkGridView1.RefreshData();
                 dataGridView1.RefreshData();
            }
        }
        /// <summary>
        /// Handles mainView.RecordChanged. A project-key node highlights the format grid and a
        /// data-source-key node highlights the link grid. Any other title highlights the master
        /// grid. A null node changes nothing.
        /// </summary>
        private void HighlightView(Analysis.NodeCollection node)
        {
            if (node != null)
            {
                if (node.Title() == App2.Project.ProjectKeys.ProjectKey())
                {
                    this.HighlightOnly(view3);
                    return;
                }
                if (node.Title() == App2.Project.ProjectKeys.DataSourceKey())
                {
                    this.HighlightOnly(dataLinkGridView1);
                    return;
                }
                this.HighlightOnly(dataGridView1);
            }                
        }
        
        private void SetFocusHighlight(DevExpress.XtraGrid.Views.Grid.GridView gridView1, bool enabled)
        {
            gridView1.OptionsSelection.EnableAppearanceFocusedRow = enabled;
        }
        /// <summary>
        /// Turns off the focused-row appearance in all three side grids, then turns it back on for
        /// the given one only.
        /// </summary>
        private void HighlightOnly(DevExpress.XtraGrid.Views.Grid.GridView gridView1)
        {
            this.SetFocusHighlight(this.view3, false);
            this.SetFocusHighlight(this.dataLinkGridView1, false);
            this.SetFocusHighlight(this.dataGridView1, false);

            this.SetFocusHighlight(gridView1, true);
        }
        /// <summary>
        /// Skipped while the master grid has no focused row. The focused row handle is used
        /// directly as the index into the model's collections.
        /// </summary>
        private void LoadMasterRecord()
        {           
            if (dataGridView1.FocusedRowHandle != GridControl.InvalidRowHandle)
            {
                // master record to select mapping
                Analysis.NodeCollection rw = this.dataDictionary.GetItem(currentTableIndex).ExportOptions().Model.GetCollection(dataGridView1.FocusedRowHandle);
                mainView.CurrentItem = rw;
                UpdateCurrentView();    // refresh feild info
            }
        }
        /// <summary>
        /// Always loads the first groups collection, whichever link-grid row is focused.
        /// </summary>
        private void LoadLinkRecord()
        {
            Analysis.NodeCollection rw =  this.dataDictionary.GetItem(currentTableIndex).Groups().GetCollection(0);
            mainView.CurrentItem = rw;
            UpdateCurrentView();
        } // load child event
        /// <summary>
        /// Always loads the first format-tree collection.
        /// </summary>
        private void LoadFormatRecord()
        {
            Analysis.NodeCollection rw = this.dataDictionary.FormatTree().GetCollection(0);
            mainView.CurrentItem = rw;
            UpdateCurrentView();            
        }
        /// <summary>
        /// A negative tab index saves nothing.
        /// </summary>
        private void SaveCurrentMapping()
        {            
            // save mapping
            if (this.selectedTabIndex >= 0)
            {
                this.dataDictionary.GetItem(this.selectedTabIndex).ExportOptions().Initialize();
                // Makes the focused control validate, so a value still open in an editor is
                // handled before the options are saved.
                this.Validate();

                AppSettings.SaveGrid(this.dataDictionary.GetItem(this.selectedTabIndex).ExportOptions());
            }
        }
             
        /// <summary>
        /// A null value is ignored and the current project is kept.
        /// </summary>
        public App2.Project dataModel
        {
            get
            {
                return this.dataDictionary;
            }
            set
            {
                if (value != null)
                {
                    this.dataDictionary = value;
                    App2.ReportDashboard.PopulateTabs(xtraTabControl1, this.dataDictionary);

                    this.SubscribeTabPages();
                    this.BuildTabGrids();
                    App2.ReportDashboard.SetTabTooltips(xtraTabControl1, global::Localizer.GetString("Ufeez1kuz9uyzyk8zCy/yybu"));

                    // The format grid is bound before the tooltips below, since its columns come
                    // from this binding and at least three are needed.
                    this.dataGridControl2.DataSource = new Analysis.BindableRowList(this.dataModel.FormatTree());
                   
                    this.view3.Columns[0].ToolTip = global::Localizer.GetString("Ufeez1kuz9uyzyk8zCy/yyZuyV74iusn2rs+pKpC/gx1ZMrxTDOV6w8NQd8zBU3hoko=");
                    this.view3.Columns[1].ToolTip = global::Localizer.GetString("Ufeez1kuz9uyzyk8zCy/yyZuyd3LEVLpIzd+lJh+aKSi44PQl6TyKRhvhwUf0EYN8f1awWgwbSs=");
                    this.view3.Columns[2].ToolTip = global::Localizer.GetString("Ufeez1kuz9uyzyk8zCy/yyZuyWJfaBAKRMncJ7lEFEY4Y/jksL2UGm3S+AYUJBBiGbmgRBBg8ls=");
                    
                    mainView.DataReloaded += new global::Analysis.MainView.ReloadHandler(this.RefreshCurrentView);
                    mainView.ActiveModel = this.dataModel;
                    // Resets to the first item, so selectedTabIndex points at a valid tab once
                    // loading ends.
                    currentTableIndex = 0;
                    this.LoadFormatRecord();
                }
            }
        }

        /// <summary>
        /// Holds the same field that tab changes and LoadTable write, with no range check.
        /// </summary>
        public int selectedTabIndex
        {
            get
            {
                return this.currentTableIndex;
            }
            set
            {
                this.currentTableIndex = value;
            }
        }

        /// <summary>
        /// Returns null when the index is negative or there are no tabs. Otherwise it relies on the
        /// layout BuildTabGrids creates: the grid as the page's first control, and its view first
        /// in ViewCollection.
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView CurrentView
        {
            get
            {
                DevExpress.XtraGrid.Views.Grid.GridView rtVal = null;
                if (selectedTabIndex >= 0 && this.xtraTabControl1.TabPages.Count > 0)
                {
                    DevExpress.XtraGrid.GridControl grd = this.xtraTabControl1.TabPages[selectedTabIndex].Controls[0] as DevExpress.XtraGrid.GridControl;
                    rtVal = grd.ViewCollection[0] as DevExpress.XtraGrid.Views.Grid.GridView;
                }
                return rtVal;
            }
        }

        /// <summary>
        /// Write-only; gives this control's bar manager and mainView the same controller.
        /// </summary>
        public DevExpress.XtraBars.BarAndDockingController BarController
        {
            set
            {
                this.barManager.Controller = value;
                this.mainView.BarController = value;
            }
        }

        public bool HasPendingChanges
        {
            get
            {
                return this.mainView.HasChanges;
            }
        }
        
        // Event Method
        private void xtraTabPage_VisibleChanged(object sender, System.EventArgs e)
        {
            // VisibleChanged also fires when a page is hidden, and only the page becoming visible
            // loads data.
            if (!(sender as XtraTabPage).Visible)
            {
                return;
            }
            string text = (sender as XtraTabPage).Text;
            //tap selectEd Eventt        
            this.groupControl2.Text = text;
            this.BarButtonItem1.Caption = global::Localizer.GetString("UebCXDLctgQEp1tgqAyHtzH8PA+6WDRmFUYMxjx1v5PW") + text + global::Localizer.GetString("UebCXDLctgQEp1tgqAyHtzH8PA+6");
            // IndexOf gives -1 for a page not in the control. LoadTable then skips, and
            // UpdateCurrentView finds no CurrentView.
            int index = xtraTabControl1.TabPages.IndexOf(sender as XtraTabPage);
            this.currentTableIndex = index;
            this.LoadTable(index);
            UpdateCurrentView();
        }
        
        // matser grid view event
        private void dataGridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Each change of focus in the master grid loads the new row into mainView.
            LoadMasterRecord();
        }
        // sub child grids event
        private void dataGridControl1_Enter(object sender, System.EventArgs e)
        {
            LoadMasterRecord();
        }
        private void dataLinkGrid_Enter(object sender, System.EventArgs e)
        {
            LoadLinkRecord();
        }
        private void dataGridControl2_Enter(object sender, System.EventArgs e)
        {
            LoadFormatRecord();
        }
        private void dataGridView1_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // The value is written to the model while the cell is still changing, using the row
            // handle and column handle as indexes. The master record is then reloaded so mainView
            // and the tab grid show it.
            this.dataDictionary.GetItem(this.currentTableIndex).ExportOptions().Model.WriteValue(e.Value, e.RowHandle, e.Column.ColumnHandle);            
            LoadMasterRecord();
        }

        private void dataLinkGridView1_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Writes into the current item's groups, then reloads the first groups collection.
            this.dataDictionary.GetItem(this.currentTableIndex).Groups().WriteValue(e.Value, e.RowHandle, e.Column.ColumnHandle);
            LoadLinkRecord();
        }

        private void view3_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Writes into the project's format tree, then reloads its first collection.
            this.dataDictionary.FormatTree().WriteValue(e.Value, e.RowHandle, e.Column.ColumnHandle);
            LoadFormatRecord();
        }

        private void BarButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The toolbar's only button saves the mapping of the shown tab.
            this.SaveCurrentMapping();
        }
    }
} 
