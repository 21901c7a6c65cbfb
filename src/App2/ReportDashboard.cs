using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraTab;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

using App;
using Analysis;

namespace App2
{
    public partial class ReportDashboard : DevExpress.XtraEditors.XtraUserControl
    {
        #region Componets

        public ReportDashboard()
        {
            // Must run first, because it creates bar1 and panelControlColor, which the next lines
            // use.
            InitializeComponent();

            // Hands the toolbar built by InitializeComponent to BarStyler after the designer has
            // set it up.
            BarStyler.ConfigureBar(bar1); 

            // The swatch takes the same colour used to highlight cells in gridView_CustomDrawCell,
            // so it reads as a legend; field initializers run before this body, so the colour is
            // already Yellow here.
            panelControlColor.BackColor = rowColor;

        }

        #endregion

        ///////////////////////////////////////////
        //
        //  Propriedades
        //
        ///////////////////////////////////////////

        private Color rowColor = Color.Yellow;
        /// <summary>
        /// Created on the first highlighted cell from that cell's appearance font, then reused for
        /// every later highlighted cell in any grid.
        /// </summary>
        private Font boldFont;
        private Project m_cResult;

        public Project Report
        {
            get { return m_cResult; }
            // A non-null value rebuilds the menu, then the tabs, then the tooltips; tooltips need
            // the pages to exist. Assigning null only stores null and leaves the old buttons and
            // tabs on screen.
            set
            {
                m_cResult = value;                
                if (m_cResult != null)
                {
                    _CreateComboButtons();
                    ReportDashboard.PopulateTabs(tabControl, Report);
                    ReportDashboard.SetTabTooltips(tabControl, Usabilidade.StatisticsIssue);
                }
            }
        }

        /// <summary>
        /// Builds the label "Format: name" for item table; it is shared by menu captions and tab
        /// texts, so both always match.
        /// </summary>
        private static string _GetTableName(int table, Project result)
        {
            string sOutput;
            DataSourceManager model = result.GetItem(table);
            ProjectDescriptor data = model.Provider().ToSettings();
            sOutput = model.Provider().Format + ": " + data.GetName();
            return sOutput;
        }
        
        private void _CreateComboButtons()
        {
            barLinkContainerItem1.ClearLinks();
            if (Report != null)
            {                          
                BarButtonItem btn;
                for (int t = 0; t < Report.ItemCount(); t++)
                {
                    btn = new BarButtonItem();
                    btn.Caption = _GetTableName(t, Report);
                    btn.Name = "linkItem" + t.ToString();
                    btn.Tag = t;
                    btn.ItemClick += new ItemClickEventHandler(btn_ItemClick);
                    barLinkContainerItem1.AddItem(btn);
                }
                btn = new BarButtonItem();
                btn.Caption = "Todos";
                btn.Name = "linkItemAll";
                btn.Tag = Report;
                barLinkContainerItem1.AddItem(btn);
                btn.ItemClick += new ItemClickEventHandler(btn_ItemClick);
            }
        }

        /// <summary>
        /// Item index i is also the tab page index, because PopulateTabs added one page per item in
        /// the same order.
        /// </summary>
        private void _CreateTabPages(Project result)
        {            
            for (int i = 0; i < result.ItemCount(); i++)
            {
                _LoadTabPage(i);
                _LinkGridWithChart(i);
            }
        }

        private void _LoadTabPage(int i)
        {
            tabControl.SelectedTabPageIndex = i; // Força mudança de página no controle visual 
            System.Windows.Forms.Application.DoEvents(); // Força repintura avisa o windows para atualizar as telas pendentes para poder acessar o controle visual 
            // A fresh formatter is built from the item's data set and run before the grid is
            // bound, because _LinkGridWithChart binds to Formatter().
            Report.GetItem(i).SetFormatter(new DataSetFormatter(Report.GetItem(i).DataSet()));
            Report.GetItem(i).Formatter().Format();
            _LinkGridWithChart(i);
        }

        /// <summary>
        /// Discards whatever the page held and builds a new grid and view on each call. It requires
        /// page i to exist already.
        /// </summary>
        private void _LinkGridWithChart(int i)
        {
            DataSourceManager table = Report.GetItem(i);                     
            XtraTabPage page = tabControl.TabPages[i];
            page.Controls.Clear();
            GridControl grid = new GridControl();
            page.Controls.Add(grid);
            grid.VisibleChanged += new EventHandler(grid_VisibleChanged);
            grid.Dock = DockStyle.Fill;
            GridView gridView = new GridView(grid);
            grid.ViewCollection.Add(gridView);
            grid.MainView = gridView;
            gridView.ColumnPanelRowHeight = 50;
            gridView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            gridView.OptionsView.ShowGroupPanel = false;            
            gridView.FocusedRowChanged += new FocusedRowChangedEventHandler(gridView_FocusedRowChanged);
            gridView.FocusedColumnChanged += new FocusedColumnChangedEventHandler(gridView_FocusedColumnChanged);
            gridView.CustomDrawCell += new RowCellCustomDrawEventHandler(gridView_CustomDrawCell);
            ProjectDescriptor data = table.Provider().ToSettings();
            page.Text = table.Provider().Format + ": " + data.GetName();  
            // Grid columns come from the row list, so the fixed indexes below (10, 11) assume that
            // column layout.
            grid.DataSource = new BindableRowList(table.Formatter());

            GridHelper.ShowSummary(gridView);

            // Column 0 holds the row label and keeps its default alignment. Column 10, which shows
            // the progress bar, is centred, and every other column is right-aligned.
            for (int column = 1; column < gridView.Columns.Count; column++)
            {
                if (column == 10)
                {
                    gridView.Columns[column].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                }
                else
                {
                    gridView.Columns[column].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                }
            }

            // A new editor is made for each grid and overwrites the field. Columns[10] throws if
            // the list has fewer than 11 columns.
            repositoryItemProgressBar1 = new RepositoryItemProgressBar();
            repositoryItemProgressBar1.ShowTitle = true;
            repositoryItemProgressBar1.PercentView = true;            
            grid.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemProgressBar1 });
            gridView.Columns[10].ColumnEdit = repositoryItemProgressBar1;

            GridHelper.MakeReadOnly(gridView);

           
        }

        /// <summary>
        /// Redraws the row chart with one point per column from 1 onward. The title comes from
        /// column 0, and the divisor comes from column 11, which must hold a boxed int or the cast
        /// throws.
        /// </summary>
        private void gridView_FocusedRowChanged(GridView gridView)
        {
            if (gridView.FocusedRowHandle != GridControl.InvalidRowHandle)
            {                              
                // BeginInit/EndInit batch the clearing and refilling so the chart applies the
                // changes together.
                chartControlFocusedRow.BeginInit();
                BindableRowList data = gridView.DataSource as BindableRowList;
                XYDiagram diagram = chartControlFocusedRow.Diagram as XYDiagram;
                diagram.AxisX.CustomLabels.Clear();
                chartControlFocusedRow.Titles.Clear();
                DevExpress.XtraCharts.ChartTitle title = new DevExpress.XtraCharts.ChartTitle();
                title.Text = (string)data.GetSource().ReadValue(gridView.FocusedRowHandle, 0);
                chartControlFocusedRow.Titles.Add(title);
                chartControlFocusedRow.Series[0].PointOptions.PointView = PointView.Values;
                chartControlFocusedRow.Series[0].Points.Clear();
                int normalizeColumn = (int)data.GetSource().ReadValue(gridView.FocusedRowHandle, 11); // Acertos equivalentes
                for (int column = 1; column < data.GetColumnCount(); column++)
                {                    
                    object value = data.GetSource().ReadValue(gridView.FocusedRowHandle, column);
                    double number = -1;
                    // Only double and int values are read; any other type stays at -1 and still
                    // produces a point.
                    if (value.GetType() == typeof(double))
                    {
                        number = (double)value;
                    }
                    else if (value.GetType() == typeof(int))
                    {
                        number = (int)value;
                    }
                    string argument = data.GetColumnName(column);
                    double normalizeNumberPercent = 0;
                    // Column 10 is already a percentage, so it is divided by 100. Other columns
                    // are divided by column 11. For example, 45 with column 11 at 60 gives 0.75,
                    // shown as 75.0% by the designer's Percent format with precision 1. Column 11
                    // itself becomes 1.0, and a zero divisor leaves 0.
                    if (column == 10)
                    {
                        normalizeNumberPercent = number / 100;
                    }
                    else
                    {
                        if (normalizeColumn != 0)
                        {
                            normalizeNumberPercent = number / normalizeColumn;
                        }
                    }
                    chartControlFocusedRow.Series[0].Points.Add(new SeriesPoint(column, normalizeNumberPercent));
                    diagram.AxisX.CustomLabels.Add(new CustomAxisLabel(argument, column));
                }
                chartControlFocusedRow.EndInit();
            }
        }

        /// <summary>
        /// Does nothing for a null focus or column 0, which holds labels. Otherwise it plots one
        /// point per row at x = row index, labelled from column 0. Source reads use AbsoluteIndex,
        /// so grid column order must match source column order.
        /// </summary>
        private void gridView_FocusedColumnChanged(GridView gridView)
        {
            if (gridView.FocusedColumn != null && gridView.FocusedColumn.AbsoluteIndex != 0)
            {
                chartControlFocusdColumn.BeginInit();
                BindableRowList data = gridView.DataSource as BindableRowList;
                XYDiagram diagram = chartControlFocusdColumn.Diagram as XYDiagram;
                diagram.AxisX.CustomLabels.Clear();
                chartControlFocusdColumn.Titles.Clear();
                DevExpress.XtraCharts.ChartTitle title = new DevExpress.XtraCharts.ChartTitle();
                title.Text = data.GetColumnName(gridView.FocusedColumn.AbsoluteIndex);
                chartControlFocusdColumn.Titles.Add(title);
                chartControlFocusdColumn.Series[0].PointOptions.PointView = PointView.Values;
                chartControlFocusdColumn.Series[0].Points.Clear();
                int column = gridView.FocusedColumn.AbsoluteIndex;
                for (int i = 0; i < data.GetRowCount(); i++)
                {
                    object value = data.GetSource().ReadValue(i, column);
                    double number = -1;
                    if (value.GetType() == typeof(double))
                    {
                        number = (double)value;
                    }
                    else if (value.GetType() == typeof(int))
                    {
                        number = (int)value;
                    }
                    chartControlFocusdColumn.Series[0].Points.Add(new SeriesPoint(i, number));
                    diagram.AxisX.CustomLabels.Add(new CustomAxisLabel((string)data.GetSource().ReadValue(i, 0), i));
                }
                chartControlFocusdColumn.EndInit();
            }            
        }

        /// <summary>
        /// Gives every page the same text. With no pages it does nothing.
        /// </summary>
        public static void SetTabTooltips(XtraTabControl tabControl, string text)
        {
            for (int i = 0; i < tabControl.TabPages.Count; i++)
            {
                tabControl.TabPages[i].Tooltip = text;
            }  
        }

        /// <summary>
        /// Clears the pages even when result is null, so a null project leaves an empty tab
        /// control.
        /// </summary>
        public static void PopulateTabs(XtraTabControl tabControl, Project result)
        {
            tabControl.TabPages.Clear();
            if (result != null)
            {
                for (int i = 0; i < result.ItemCount(); i++)
                {
                    XtraTabPage tabPage = new XtraTabPage();
                    tabPage.Name = "xtraTabPage" + i.ToString();
                    tabPage.Text = _GetTableName(i, result);
                    tabControl.TabPages.Add(tabPage);
                }
            }
        }

        /// <summary>
        /// Adapts the event signature to the overload above. The event args are ignored, and the
        /// chart rereads the view's current focus.
        /// </summary>
        private void gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            gridView_FocusedRowChanged(sender as GridView);
        }

        private void gridView_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            gridView_FocusedColumnChanged(sender as GridView);
        }

        private void gridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Highlighting applies only when the current options have a master source.
            if (Report.CurrentOptions().MasterSource() != null)
            {
                if (e.RowHandle != GridControl.InvalidRowHandle)
                {          
                    if (e.Column.AbsoluteIndex == 1 || e.Column.AbsoluteIndex == 2 || e.Column.AbsoluteIndex == 5 || e.Column.AbsoluteIndex == 9)
                    {
                        double value = Convert.ToDouble(e.CellValue);
                        if (value > 0)
                        {
                            e.Appearance.BackColor = rowColor;
                            e.Appearance.ForeColor = Color.DarkBlue;
                            e.Appearance.Font = boldFont ?? (boldFont = new Font(e.Appearance.Font, FontStyle.Bold));
                        }
                    }
                    else if (e.Column.AbsoluteIndex == 10)  // Progress Bar
                    {         
                        double value = Convert.ToDouble(e.CellValue);
                        // Progress under 100 is highlighted, and 100 or more turns green. A null
                        // cell converts to 0 and so counts as incomplete.
                        if (value < 100)
                        {
                            e.Appearance.BackColor = rowColor;
                            e.Appearance.Font = boldFont ?? (boldFont = new Font(e.Appearance.Font, FontStyle.Bold));
                        }
                        else
                        {
                            e.Appearance.BackColor = Color.Green;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fires when a tab switch shows this grid, so both charts follow whichever page is on
        /// screen. ViewCollection[0] is the GridView added in _LinkGridWithChart.
        /// </summary>
        private void grid_VisibleChanged(object sender, EventArgs e)
        {
            GridControl grid = sender as GridControl;
            if (grid.Visible)
            {
                GridView gridView = grid.ViewCollection[0] as GridView;
                this.gridView_FocusedRowChanged(gridView);
                this.gridView_FocusedColumnChanged(gridView);
            }
        }

        /// <summary>
        /// Wired to the row chart in the designer. Points start at source column 1, so index 7 is
        /// the point for column 8, and it is painted red.
        /// </summary>
        private void chart_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
        {
            int index = e.Series.Points.IndexOf(e.SeriesPoint);
            if (index == 7)
            {
                e.SeriesDrawOptions.Color = Color.Red;
            }
        }

        private void btn_ItemClick(object sender, ItemClickEventArgs e)
        {
            if ((e.Item as BarButtonItem).Tag is Project )
            {
                Project result = (e.Item as BarButtonItem).Tag as Project;
                _CreateTabPages(result);
            }
            else
            {
                int l = (int)(e.Item as BarButtonItem).Tag;
                _LoadTabPage(l);
            }
            e.Item.Enabled = false;
        }
    }        
}
