/*
 * Main window of a data-matching application: a ribbon with file and help commands sits above a
 * tab strip whose pages cover data sources, profiling, cleaning, field mapping, field matching,
 * the match run, review and scheduled runs. The data browser page owns the current project, and
 * the ActiveDocument property is the one route through which every other page and command reaches
 * it. When the browser reports a data change, UpdateChildForms pushes that project to the other
 * pages. A refresh on the options panel starts RunMatch, and the results callback rebinds the
 * options panel and switches back to its tab. New, Open and closing the window first go through
 * ConfirmPendingChanges, which can cancel them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Text;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraEditors;
using App;
using Analysis;
using Import;

namespace App2
{
    /// <summary>
    /// Describes the application main form.
    /// </summary>
    public class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Declarations

        #region Design Time Fields

        /// <summary>
        /// Owns the components created with it (popup menus, controller, image collections, tooltip
        /// controller, timer), so disposing it in Dispose releases all of them together.
        /// </summary>
        private System.ComponentModel.IContainer               icoContainer;
        private DevExpress.XtraBars.Ribbon.RibbonControl       c_RibbonControl;
        private DevExpress.XtraBars.Ribbon.RibbonPage          c_HomeRibbonPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup     c_FileRibbonPageGroup;
        /// <summary>
        /// Single shared controller; the constructor attaches every page's bar manager to it so all
        /// toolbars use the same look and feel.
        /// </summary>
        private DevExpress.XtraBars.BarAndDockingController    c_BarAndDockingController;
        private DevExpress.XtraBars.BarButtonItem              c_NewBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem              c_SaveAsBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem              c_OpenBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem              c_SaveBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory  c_ViewRibbonPageCategory;
        private DevExpress.XtraBars.BarButtonItem              c_ExportResultsBarButtonItem;
        private DevExpress.Utils.ImageCollection               c_SmallImageCollection;
        private DevExpress.Utils.ImageCollection               c_LargeImageCollection;
        private DevExpress.Utils.ToolTipController             c_ToolTipController;
        private DevExpress.XtraBars.BarButtonItem              c_UserGuideBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem              c_HomePageBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem              c_AboutBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup     c_HelpRibbonPageGroup;
        private DevExpress.XtraBars.PopupMenu                  c_ApplicationPopupMenu;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar     c_RibbonStatusBar;
        private DevExpress.XtraBars.BarButtonItem              c_ImportFileMappingBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem              c_ExportFileMappingBarButtonItem;
        private DevExpress.XtraBars.PopupMenu                  c_StepsPopupMenu;
        private DevExpress.XtraBars.BarButtonItem              c_ProcessMappingBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem              c_ViewStepsBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem              c_ViewGridBarButtonItem;
        private System.Windows.Forms.HelpProvider c_HelpProvider;
        private XtraTabPage c_ProcessTabPage;
        /// <summary>
        /// Runs matches and raises ResultsCallback when a run completes; the constructor subscribes
        /// two handlers to that callback.
        /// </summary>
        private global::Analysis.MatchResultsControl c_ProcessPage;
        private XtraTabPage c_ImportFileGridTabPage;
        private DevExpress.XtraGrid.GridControl     c_ImportFileGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView c_ImportFileGridView;
        private XtraTabPage c_ExportFileGridTabPage;
        private DevExpress.XtraGrid.GridControl     c_ExportFileGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView c_ExportFileGridView;
        private XtraTabPage c_FieldMappingTabPage;
        private TabbedGridControl                   c_FieldMappingPage;
        private XtraTabPage c_CleaningTabPage;
        private ReportPagesControl                  c_CleaningPage;
        private XtraTabPage c_ProfileTabPage;
        private ReportDashboard                     c_ProfilePage;
        private XtraTabPage c_DataSourcesTabPage;
        private DataBrowserControl                  c_DataSourcesPage;
        private XtraTabControl c_TabControl;
        private XtraTabPage c_FieldMatchingTabPage;
        private OptionsPanel                        c_FieldMatching;
        private XtraTabPage c_ScheduledRunsTabPage;
        /// <summary>
        /// Created with the Config record collection in InitializeComponent, and its model is saved
        /// when the form has closed.
        /// </summary>
        private RecordsControl                      c_ScheduledRunsPage;
        private XtraTabPage c_ReviewTabPage;
        private TabbedPanel                         c_ReviewPage;
        private DevExpress.XtraBars.BarButtonItem c_RegisterBarButtonItem;
        /// <summary>
        /// Enabled by the Register button; its ticks drive intClickCount until the registration
        /// dialog opens.
        /// </summary>
        private System.Windows.Forms.Timer threadTimer;
        /// <summary>
        /// Label docked above the scheduled runs page inside the same tab page, which starts hidden
        /// (PageVisible is false).
        /// </summary>
        private DevExpress.XtraEditors.LabelControl c_CompilationNotice;
        private DevExpress.XtraBars.BarButtonItem c_ContactBarButtonItem;
        
        #endregion
        
        #region Miscellaneous

        /// <summary>
        /// Base caption captured from Text at the end of the constructor; UpdateCaption appends the
        /// project name to it.
        /// </summary>
        private String                  strTitle = null;
        /// <summary>
        /// Counts timer ticks since the Register button was pressed; it is reset to zero once the
        /// dialog is shown.
        /// </summary>
        private int                     intClickCount = 0;
        
        #endregion

        #endregion

        #region Interface

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public MainForm()
        {
            this.InitializeComponent();

            #region Mark the field mapping tab page

            // Appends a single trademark character to the caption text the designer assigned to
            // this tab.
            this.c_FieldMappingTabPage.Text += '™';

            #endregion

            #region Minimize Main Ribbon

            c_RibbonControl.Minimized = true;

            #endregion

            // Runs before the data browser events are hooked up below, so any event raised while
            // this first catalog is created reaches none of those handlers.
            this.NewProject();

            #region Connect Forms with Controller

            {
                /// Connect forms with Bar Controllers
                this.c_DataSourcesPage.barManager.Controller            = this.c_BarAndDockingController;
                // All six pages get the same controller, so a skin change on it applies to every
                // toolbar at once.
                this.c_ProfilePage.ToolbarManager.Controller            = this.c_BarAndDockingController;
                this.c_CleaningPage.ToolBarManager.Controller           = this.c_BarAndDockingController;
                this.c_ScheduledRunsPage.barManager.Controller          = this.c_BarAndDockingController;
                this.c_FieldMappingPage.BarController                   = this.c_BarAndDockingController;
                this.c_ProcessPage.BarController                        = this.c_BarAndDockingController;

                // Publishes the controller's look and feel globally so code outside this form can
                // match it.
                global::App.AppSettings.LookAndFeel = this.c_BarAndDockingController.LookAndFeel;
            }

            #endregion

            #region Create Associations

            {
                /// Runs the match when the options panel requests a refresh
                this.c_FieldMatching.onRefresh += new OptionsPanel.RefreshHandler(this.RunMatch);

                /// Creates association between form and the data browser
                this.c_DataSourcesPage.CloseRequested += new DataBrowserControl.CloseRequestedHandler(this.RefreshProject);
                // Each data change in the browser re-pushes the current project to all dependent
                // pages.
                this.c_DataSourcesPage.DataChanged    += new DataBrowserControl.DataChangedHandler(this.UpdateChildForms);

                /// Creates association between form and match results
                this.c_ProcessPage.ResultsCallback += new global::Analysis.MatchResultsControl.ResultsCallbackDelegate(this.c_FieldMatching.BindSecondGrid);
                // Multicast handlers run in subscription order: the options panel binds the
                // results grid first, then this form switches to the options tab.
                this.c_ProcessPage.ResultsCallback += new global::Analysis.MatchResultsControl.ResultsCallbackDelegate(this.SelectReportTab);
            }

            #endregion

            #region Initialize Global Variable

            // The expected version numbers are static and are set before the license check below
            // creates its instance.
            global::App2.LicenseManager.ExpectedMinor = 1;
            global::App2.LicenseManager.ExpectedMajor = 1;

            #endregion

            #region Check Licence

            LicenseManager v_LicenseManager = new LicenseManager();
            // Activation is attempted only when CheckTraces returns false; the result of Activate
            // is not examined.
            if (!v_LicenseManager.CheckTraces())
            {
                v_LicenseManager.Activate();
            }

            #endregion

            // Text holds the designer caption at this point, because no caption update has run
            // yet.
            this.Title = this.Text;
            
            SecureSettings v_Security = new SecureSettings();
            String v_AppName = System.Windows.Forms.Application.ExecutablePath;
            // The record cache is enabled only when VerifyFile accepts the running executable's
            // path.
            global::App.RecordPresenter.EnableCache = v_Security.VerifyFile(v_AppName);
        }

        #endregion

        #region Destructors

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only managed components are released here, and only on an explicit dispose; the base
            // class handles the rest in both cases.
            if( disposing && icoContainer != null )
            {
                icoContainer.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Methods

        /// <summary>
        /// Required method for Designer support - do not modify the contents of the method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.icoContainer = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            global::Import.RecordCollection Config = new global::Import.RecordCollection();

            this.c_RibbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.c_ApplicationPopupMenu = new DevExpress.XtraBars.PopupMenu(this.icoContainer);
            this.c_NewBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.c_SaveAsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.c_OpenBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.c_ExportResultsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.c_StepsPopupMenu = new DevExpress.XtraBars.PopupMenu(this.icoContainer);
            this.c_ImportFileMappingBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.c_ExportFileMappingBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.c_ProcessMappingBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.c_ViewStepsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.c_ViewGridBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.c_BarAndDockingController = new DevExpress.XtraBars.BarAndDockingController(this.icoContainer);
            this.c_SmallImageCollection = new DevExpress.Utils.ImageCollection(this.icoContainer);
            this.c_UserGuideBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.c_HomePageBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.c_AboutBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.c_RegisterBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.c_ContactBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.c_LargeImageCollection = new DevExpress.Utils.ImageCollection(this.icoContainer);
            this.c_HomeRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.c_FileRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.c_HelpRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.c_RibbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.c_SaveBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.c_ViewRibbonPageCategory = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.c_ToolTipController = new DevExpress.Utils.ToolTipController(this.icoContainer);
            this.c_ProcessPage = new global::Analysis.MatchResultsControl();
            this.c_FieldMappingPage = new TabbedGridControl();
            this.c_CleaningPage = new ReportPagesControl();
            this.c_ProfilePage = new ReportDashboard();
            this.c_DataSourcesPage = new DataBrowserControl();
            this.c_FieldMatching = new OptionsPanel();
            this.c_ScheduledRunsPage = new RecordsControl();
            this.c_ReviewPage = new TabbedPanel();
            this.c_HelpProvider = new System.Windows.Forms.HelpProvider();
            this.c_ProcessTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.c_ImportFileGridTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.c_ImportFileGridControl = new DevExpress.XtraGrid.GridControl();
            this.c_ImportFileGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.c_ExportFileGridTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.c_ExportFileGridControl = new DevExpress.XtraGrid.GridControl();
            this.c_ExportFileGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.c_FieldMappingTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.c_CleaningTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.c_ProfileTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.c_DataSourcesTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.c_TabControl = new DevExpress.XtraTab.XtraTabControl();
            this.c_FieldMatchingTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.c_ReviewTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.c_ScheduledRunsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.c_CompilationNotice = new DevExpress.XtraEditors.LabelControl();
            this.threadTimer = new System.Windows.Forms.Timer(this.icoContainer);
            ((System.ComponentModel.ISupportInitialize)(this.c_ApplicationPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_StepsPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_BarAndDockingController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_SmallImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_LargeImageCollection)).BeginInit();
            this.c_ProcessTabPage.SuspendLayout();
            this.c_ImportFileGridTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c_ImportFileGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_ImportFileGridView)).BeginInit();
            this.c_ExportFileGridTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c_ExportFileGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_ExportFileGridView)).BeginInit();
            this.c_FieldMappingTabPage.SuspendLayout();
            this.c_CleaningTabPage.SuspendLayout();
            this.c_ProfileTabPage.SuspendLayout();
            this.c_DataSourcesTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c_TabControl)).BeginInit();
            this.c_TabControl.SuspendLayout();
            this.c_FieldMatchingTabPage.SuspendLayout();
            this.c_ReviewTabPage.SuspendLayout();
            this.c_ScheduledRunsTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // c_RibbonControl
            // 
            this.c_RibbonControl.ApplicationButtonDropDownControl = this.c_ApplicationPopupMenu;
            this.c_RibbonControl.ApplicationButtonKeyTip = "";
            this.c_RibbonControl.ApplicationIcon = ((System.Drawing.Bitmap)(resources.GetObject(global::App.Resources2.GetString(""))));
            this.c_RibbonControl.AutoSizeItems = true;
            this.c_RibbonControl.Controller = this.c_BarAndDockingController;
            this.c_HelpProvider.SetHelpKeyword(this.c_RibbonControl, global::App.Resources2.GetString(""));
            this.c_HelpProvider.SetHelpNavigator(this.c_RibbonControl, System.Windows.Forms.HelpNavigator.Topic);
            this.c_RibbonControl.Images = this.c_SmallImageCollection;
            this.c_RibbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.c_NewBarButtonItem,
            this.c_SaveAsBarButtonItem,
            this.c_OpenBarButtonItem,
            this.c_ExportResultsBarButtonItem,
            this.c_UserGuideBarButtonItem,
            this.c_HomePageBarButtonItem,
            this.c_AboutBarButtonItem,
            this.c_ImportFileMappingBarButtonItem,
            this.c_ExportFileMappingBarButtonItem,
            this.c_ProcessMappingBarButtonItem,
            this.c_ViewStepsBarButtonItem,
            this.c_ViewGridBarButtonItem,
            this.c_RegisterBarButtonItem,
            this.c_ContactBarButtonItem});
            this.c_RibbonControl.LargeImages = this.c_LargeImageCollection;
            this.c_RibbonControl.Location = new System.Drawing.Point(0, 0);
            this.c_RibbonControl.MaxItemId = 23;
            this.c_RibbonControl.Name = global::App.Resources2.GetString("");
            this.c_RibbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.c_HomeRibbonPage});
            this.c_RibbonControl.SelectedPage = this.c_HomeRibbonPage;
            this.c_HelpProvider.SetShowHelp(this.c_RibbonControl, true);
            this.c_RibbonControl.Size = new System.Drawing.Size(1016, 149);
            this.c_RibbonControl.StatusBar = this.c_RibbonStatusBar;
            this.c_RibbonControl.Toolbar.ItemLinks.Add(this.c_NewBarButtonItem);
            this.c_RibbonControl.Toolbar.ItemLinks.Add(this.c_SaveAsBarButtonItem);
            this.c_RibbonControl.Toolbar.ItemLinks.Add(this.c_OpenBarButtonItem);
            this.c_RibbonControl.Toolbar.ItemLinks.Add(this.c_UserGuideBarButtonItem);
            this.c_RibbonControl.Toolbar.ItemLinks.Add(this.c_ContactBarButtonItem);
            this.c_RibbonControl.Toolbar.ItemLinks.Add(this.c_HomePageBarButtonItem);
            this.c_RibbonControl.Toolbar.ItemLinks.Add(this.c_AboutBarButtonItem);
            this.c_RibbonControl.Toolbar.ItemLinks.Add(this.c_RegisterBarButtonItem);
            // 
            // c_ApplicationPopupMenu
            // 
            this.c_ApplicationPopupMenu.ItemLinks.Add(this.c_NewBarButtonItem);
            this.c_ApplicationPopupMenu.ItemLinks.Add(this.c_SaveAsBarButtonItem);
            this.c_ApplicationPopupMenu.ItemLinks.Add(this.c_OpenBarButtonItem);
            this.c_ApplicationPopupMenu.ItemLinks.Add(this.c_ExportResultsBarButtonItem);
            this.c_ApplicationPopupMenu.MenuDrawMode = DevExpress.XtraBars.MenuDrawMode.LargeImagesText;
            this.c_ApplicationPopupMenu.Name = global::App.Resources2.GetString("");
            this.c_ApplicationPopupMenu.Ribbon = this.c_RibbonControl;
            // 
            // c_NewBarButtonItem
            // 
            this.c_NewBarButtonItem.Caption = global::App.Resources2.GetString("");
            this.c_NewBarButtonItem.Hint = global::App.Resources2.GetString("");
            this.c_NewBarButtonItem.Id = 0;
            this.c_NewBarButtonItem.ImageIndex = 9;
            this.c_NewBarButtonItem.ImageIndexDisabled = 58;
            this.c_NewBarButtonItem.LargeImageIndex = 9;
            this.c_NewBarButtonItem.Name = global::App.Resources2.GetString("");
            this.c_NewBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NewBarButtonItem_ItemClick);
            // 
            // c_SaveAsBarButtonItem
            // 
            this.c_SaveAsBarButtonItem.Caption = global::App.Resources2.GetString("");
            this.c_SaveAsBarButtonItem.Enabled = false;
            this.c_SaveAsBarButtonItem.Hint = global::App.Resources2.GetString("");
            this.c_SaveAsBarButtonItem.Id = 2;
            this.c_SaveAsBarButtonItem.ImageIndex = 12;
            this.c_SaveAsBarButtonItem.ImageIndexDisabled = 61;
            this.c_SaveAsBarButtonItem.LargeImageIndex = 12;
            this.c_SaveAsBarButtonItem.LargeImageIndexDisabled = 61;
            this.c_SaveAsBarButtonItem.Name = global::App.Resources2.GetString("");
            this.c_SaveAsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SaveAsBarButtonItem_ItemClick);
            // 
            // c_OpenBarButtonItem
            // 
            this.c_OpenBarButtonItem.Caption = global::App.Resources2.GetString("");
            this.c_OpenBarButtonItem.Hint = global::App.Resources2.GetString("");
            this.c_OpenBarButtonItem.Id = 3;
            this.c_OpenBarButtonItem.ImageIndex = 14;
            this.c_OpenBarButtonItem.ImageIndexDisabled = 63;
            this.c_OpenBarButtonItem.LargeImageIndex = 14;
            this.c_OpenBarButtonItem.LargeImageIndexDisabled = 63;
            this.c_OpenBarButtonItem.Name = global::App.Resources2.GetString("");
            this.c_OpenBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenBarButtonItem_ItemClick);
            // 
            // c_ExportResultsBarButtonItem
            // 
            this.c_ExportResultsBarButtonItem.Caption = global::App.Resources2.GetString("");
            this.c_ExportResultsBarButtonItem.DropDownControl = this.c_StepsPopupMenu;
            this.c_ExportResultsBarButtonItem.Hint = global::App.Resources2.GetString("");
            this.c_ExportResultsBarButtonItem.Id = 7;
            this.c_ExportResultsBarButtonItem.ImageIndex = 10;
            this.c_ExportResultsBarButtonItem.ImageIndexDisabled = 59;
            this.c_ExportResultsBarButtonItem.LargeImageIndex = 10;
            this.c_ExportResultsBarButtonItem.LargeImageIndexDisabled = 59;
            this.c_ExportResultsBarButtonItem.Name = global::App.Resources2.GetString("");
            this.c_ExportResultsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportResultsBarButtonItem_ItemClick);
            // 
            // c_StepsPopupMenu
            // 
            this.c_StepsPopupMenu.ItemLinks.Add(this.c_ImportFileMappingBarButtonItem);
            this.c_StepsPopupMenu.ItemLinks.Add(this.c_ExportFileMappingBarButtonItem);
            this.c_StepsPopupMenu.ItemLinks.Add(this.c_ProcessMappingBarButtonItem);
            this.c_StepsPopupMenu.ItemLinks.Add(this.c_ViewStepsBarButtonItem);
            this.c_StepsPopupMenu.ItemLinks.Add(this.c_ViewGridBarButtonItem);
            this.c_StepsPopupMenu.Name = global::App.Resources2.GetString("");
            this.c_StepsPopupMenu.Ribbon = this.c_RibbonControl;
            // 
            // c_ImportFileMappingBarButtonItem
            // 
            this.c_ImportFileMappingBarButtonItem.Caption = global::App.Resources2.GetString("");
            this.c_ImportFileMappingBarButtonItem.Id = 14;
            this.c_ImportFileMappingBarButtonItem.Name = global::App.Resources2.GetString("");
            this.c_ImportFileMappingBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // c_ExportFileMappingBarButtonItem
            // 
            this.c_ExportFileMappingBarButtonItem.Caption = global::App.Resources2.GetString("");
            this.c_ExportFileMappingBarButtonItem.Id = 15;
            this.c_ExportFileMappingBarButtonItem.Name = global::App.Resources2.GetString("");
            this.c_ExportFileMappingBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // c_ProcessMappingBarButtonItem
            // 
            this.c_ProcessMappingBarButtonItem.Caption = global::App.Resources2.GetString("");
            this.c_ProcessMappingBarButtonItem.Id = 17;
            this.c_ProcessMappingBarButtonItem.Name = global::App.Resources2.GetString("");
            this.c_ProcessMappingBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // c_ViewStepsBarButtonItem
            // 
            this.c_ViewStepsBarButtonItem.Caption = global::App.Resources2.GetString("");
            this.c_ViewStepsBarButtonItem.Id = 18;
            this.c_ViewStepsBarButtonItem.Name = global::App.Resources2.GetString("");
            this.c_ViewStepsBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // c_ViewGridBarButtonItem
            // 
            this.c_ViewGridBarButtonItem.Caption = global::App.Resources2.GetString("");
            this.c_ViewGridBarButtonItem.Id = 19;
            this.c_ViewGridBarButtonItem.Name = global::App.Resources2.GetString("");
            this.c_ViewGridBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // c_BarAndDockingController
            // 
            this.c_BarAndDockingController.LookAndFeel.SkinName = global::App.Resources2.GetString("");
            this.c_BarAndDockingController.LookAndFeel.UseDefaultLookAndFeel = false;
            this.c_BarAndDockingController.PropertiesBar.AllowLinkLighting = false;
            // 
            // c_SmallImageCollection
            // 
            this.c_SmallImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(global::App.Resources2.GetString(""))));
            // 
            // c_UserGuideBarButtonItem
            // 
            this.c_UserGuideBarButtonItem.Caption = global::App.Resources2.GetString("");
            this.c_UserGuideBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject(global::App.Resources2.GetString(""))));
            this.c_UserGuideBarButtonItem.Id = 8;
            this.c_UserGuideBarButtonItem.Name = global::App.Resources2.GetString("");
            this.c_UserGuideBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UserGuideBarButtonItem_ItemClick);
            // 
            // c_HomePageBarButtonItem
            // 
            this.c_HomePageBarButtonItem.Caption = global::App.Resources2.GetString("");
            this.c_HomePageBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject(global::App.Resources2.GetString(""))));
            this.c_HomePageBarButtonItem.Id = 9;
            this.c_HomePageBarButtonItem.Name = global::App.Resources2.GetString("");
            this.c_HomePageBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_Click_Help_HelpLinkReferences);
            // 
            // c_AboutBarButtonItem
            // 
            this.c_AboutBarButtonItem.Caption = global::App.Resources2.GetString("");
            this.c_AboutBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject(global::App.Resources2.GetString(""))));
            this.c_AboutBarButtonItem.Id = 10;
            this.c_AboutBarButtonItem.Name = global::App.Resources2.GetString("");
            this.c_AboutBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_Click_Help_About);
            // 
            // c_RegisterBarButtonItem
            // 
            this.c_RegisterBarButtonItem.Caption = global::App.Resources2.GetString("");
            this.c_RegisterBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject(global::App.Resources2.GetString(""))));
            this.c_RegisterBarButtonItem.Id = 20;
            this.c_RegisterBarButtonItem.Name = global::App.Resources2.GetString("");
            this.c_RegisterBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RegisterBarButtonItem_ItemClick);
            // 
            // c_ContactBarButtonItem
            // 
            this.c_ContactBarButtonItem.Caption = global::App.Resources2.GetString("");
            this.c_ContactBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject(global::App.Resources2.GetString(""))));
            this.c_ContactBarButtonItem.Id = 22;
            this.c_ContactBarButtonItem.Name = global::App.Resources2.GetString("");
            this.c_ContactBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_Click_Help_Contact);
            // 
            // c_LargeImageCollection
            // 
            this.c_LargeImageCollection.ImageSize = new System.Drawing.Size(48, 48);
            this.c_LargeImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(global::App.Resources2.GetString(""))));
            // 
            // c_HomeRibbonPage
            // 
            this.c_HomeRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.c_FileRibbonPageGroup,
            this.c_HelpRibbonPageGroup});
            this.c_HomeRibbonPage.KeyTip = "";
            this.c_HomeRibbonPage.Name = global::App.Resources2.GetString("");
            this.c_HomeRibbonPage.Text = global::App.Resources2.GetString("");
            // 
            // c_FileRibbonPageGroup
            // 
            this.c_FileRibbonPageGroup.ItemLinks.Add(this.c_NewBarButtonItem);
            this.c_FileRibbonPageGroup.ItemLinks.Add(this.c_OpenBarButtonItem);
            this.c_FileRibbonPageGroup.ItemLinks.Add(this.c_SaveAsBarButtonItem);
            this.c_FileRibbonPageGroup.KeyTip = "";
            this.c_FileRibbonPageGroup.Name = global::App.Resources2.GetString("");
            this.c_FileRibbonPageGroup.Text = global::App.Resources2.GetString("");
            // 
            // c_HelpRibbonPageGroup
            // 
            this.c_HelpRibbonPageGroup.ItemLinks.Add(this.c_UserGuideBarButtonItem);
            this.c_HelpRibbonPageGroup.ItemLinks.Add(this.c_HomePageBarButtonItem);
            this.c_HelpRibbonPageGroup.ItemLinks.Add(this.c_AboutBarButtonItem);
            this.c_HelpRibbonPageGroup.ItemLinks.Add(this.c_RegisterBarButtonItem);
            this.c_HelpRibbonPageGroup.ItemLinks.Add(this.c_ContactBarButtonItem);
            this.c_HelpRibbonPageGroup.KeyTip = "";
            this.c_HelpRibbonPageGroup.Name = global::App.Resources2.GetString("");
            this.c_HelpRibbonPageGroup.Text = global::App.Resources2.GetString("");
            // 
            // c_RibbonStatusBar
            // 
            this.c_RibbonStatusBar.Location = new System.Drawing.Point(0, 744);
            this.c_RibbonStatusBar.Name = global::App.Resources2.GetString("");
            this.c_RibbonStatusBar.Ribbon = this.c_RibbonControl;
            this.c_RibbonStatusBar.Size = new System.Drawing.Size(1016, 23);
            // 
            // c_SaveBarButtonItem
            // 
            this.c_SaveBarButtonItem.Caption = global::App.Resources2.GetString("");
            this.c_SaveBarButtonItem.Id = 1;
            this.c_SaveBarButtonItem.Name = global::App.Resources2.GetString("");
            // 
            // c_ViewRibbonPageCategory
            // 
            this.c_ViewRibbonPageCategory.Color = System.Drawing.Color.Empty;
            this.c_ViewRibbonPageCategory.Name = global::App.Resources2.GetString("");
            // 
            // c_ProcessPage
            // 
            this.c_ProcessPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_ProcessPage.SelectedGroup = null;
            this.c_HelpProvider.SetHelpKeyword(this.c_ProcessPage, global::App.Resources2.GetString(""));
            this.c_HelpProvider.SetHelpNavigator(this.c_ProcessPage, System.Windows.Forms.HelpNavigator.Topic);
            this.c_ProcessPage.Matcher = null;
            this.c_ProcessPage.Location = new System.Drawing.Point(0, 0);
            this.c_ProcessPage.Name = global::App.Resources2.GetString("");
            this.c_ProcessPage.Session = null;
            this.c_HelpProvider.SetShowHelp(this.c_ProcessPage, true);
            this.c_ProcessPage.Size = new System.Drawing.Size(1007, 565);
            this.c_ProcessPage.StartTime = new System.DateTime(((long)(0)));
            this.c_ToolTipController.SetSuperTip(this.c_ProcessPage, null);
            this.c_ProcessPage.TabIndex = 0;
            // 
            // c_FieldMappingPage
            // 
            this.c_FieldMappingPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_HelpProvider.SetHelpKeyword(this.c_FieldMappingPage, global::App.Resources2.GetString(""));
            this.c_HelpProvider.SetHelpNavigator(this.c_FieldMappingPage, System.Windows.Forms.HelpNavigator.Topic);
            this.c_FieldMappingPage.Location = new System.Drawing.Point(0, 0);
            this.c_FieldMappingPage.Name = global::App.Resources2.GetString("");
            this.c_FieldMappingPage.dataModel = null;
            this.c_HelpProvider.SetShowHelp(this.c_FieldMappingPage, true);
            this.c_FieldMappingPage.Size = new System.Drawing.Size(1007, 565);
            this.c_ToolTipController.SetSuperTip(this.c_FieldMappingPage, null);
            this.c_FieldMappingPage.TabIndex = 0;
            this.c_FieldMappingPage.selectedTabIndex = 0;
            // 
            // c_CleaningPage
            // 
            this.c_CleaningPage.SelectedView = null;
            this.c_CleaningPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_HelpProvider.SetHelpKeyword(this.c_CleaningPage, global::App.Resources2.GetString(""));
            this.c_HelpProvider.SetHelpNavigator(this.c_CleaningPage, System.Windows.Forms.HelpNavigator.Topic);
            this.c_CleaningPage.Location = new System.Drawing.Point(0, 0);
            this.c_CleaningPage.Name = global::App.Resources2.GetString("");
            this.c_CleaningPage.CurrentProject = null;
            this.c_HelpProvider.SetShowHelp(this.c_CleaningPage, true);
            this.c_CleaningPage.Size = new System.Drawing.Size(1007, 565);
            this.c_ToolTipController.SetSuperTip(this.c_CleaningPage, null);
            this.c_CleaningPage.TabIndex = 0;
            this.c_CleaningPage.SelectedIndex = 0;
            // 
            // c_ProfilePage
            // 
            this.c_ProfilePage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_HelpProvider.SetHelpKeyword(this.c_ProfilePage, global::App.Resources2.GetString(""));
            this.c_HelpProvider.SetHelpNavigator(this.c_ProfilePage, System.Windows.Forms.HelpNavigator.Topic);
            this.c_ProfilePage.Location = new System.Drawing.Point(0, 0);
            this.c_ProfilePage.Name = global::App.Resources2.GetString("");
            this.c_ProfilePage.Report = null;
            this.c_HelpProvider.SetShowHelp(this.c_ProfilePage, true);
            this.c_ProfilePage.Size = new System.Drawing.Size(1007, 565);
            this.c_ToolTipController.SetSuperTip(this.c_ProfilePage, null);
            this.c_ProfilePage.TabIndex = 0;
            // 
            // c_DataSourcesPage
            // 
            this.c_DataSourcesPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_HelpProvider.SetHelpKeyword(this.c_DataSourcesPage, global::App.Resources2.GetString(""));
            this.c_HelpProvider.SetHelpNavigator(this.c_DataSourcesPage, System.Windows.Forms.HelpNavigator.Topic);
            this.c_DataSourcesPage.Location = new System.Drawing.Point(0, 0);
            this.c_DataSourcesPage.Name = global::App.Resources2.GetString("");
            this.c_DataSourcesPage.Catalog = null;
            this.c_HelpProvider.SetShowHelp(this.c_DataSourcesPage, true);
            this.c_DataSourcesPage.Size = new System.Drawing.Size(1007, 565);
            this.c_ToolTipController.SetSuperTip(this.c_DataSourcesPage, null);
            this.c_DataSourcesPage.TabIndex = 0;
            // 
            // c_FieldMatching
            // 
            this.c_FieldMatching.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_HelpProvider.SetHelpKeyword(this.c_FieldMatching, global::App.Resources2.GetString(""));
            this.c_HelpProvider.SetHelpNavigator(this.c_FieldMatching, System.Windows.Forms.HelpNavigator.Topic);
            this.c_FieldMatching.Location = new System.Drawing.Point(0, 0);
            this.c_FieldMatching.Name = global::App.Resources2.GetString("");
            this.c_FieldMatching.SetModel(null);
            this.c_HelpProvider.SetShowHelp(this.c_FieldMatching, true);
            this.c_FieldMatching.Size = new System.Drawing.Size(1007, 565);
            this.c_ToolTipController.SetSuperTip(this.c_FieldMatching, null);
            this.c_FieldMatching.TabIndex = 0;
            // 
            // c_ScheduledRunsPage
            // 
            this.c_ScheduledRunsPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_ScheduledRunsPage.Location = new System.Drawing.Point(0, 13);
            this.c_ScheduledRunsPage.Name = global::App.Resources2.GetString("");
            this.c_ScheduledRunsPage.SetModel(Config);
            this.c_ScheduledRunsPage.Size = new System.Drawing.Size(1007, 552);
            this.c_ToolTipController.SetSuperTip(this.c_ScheduledRunsPage, null);
            this.c_ScheduledRunsPage.TabIndex = 0;
            // 
            // c_ReviewPage
            // 
            this.c_ReviewPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_ReviewPage.Scale = 0F;
            this.c_ReviewPage.Document = null;
            this.c_HelpProvider.SetHelpKeyword(this.c_ReviewPage, global::App.Resources2.GetString(""));
            this.c_HelpProvider.SetHelpNavigator(this.c_ReviewPage, System.Windows.Forms.HelpNavigator.Topic);
            this.c_ReviewPage.Options = null;
            this.c_ReviewPage.Location = new System.Drawing.Point(0, 0);
            this.c_ReviewPage.Name = global::App.Resources2.GetString("");
            this.c_ReviewPage.Model = null;
            this.c_HelpProvider.SetShowHelp(this.c_ReviewPage, true);
            this.c_ReviewPage.Size = new System.Drawing.Size(1007, 565);
            this.c_ToolTipController.SetSuperTip(this.c_ReviewPage, null);
            this.c_ReviewPage.TabIndex = 0;
            // 
            // c_HelpProvider
            // 
            this.c_HelpProvider.HelpNamespace = global::App.Resources2.GetString("");
            // 
            // c_ProcessTabPage
            // 
            this.c_ProcessTabPage.Controls.Add(this.c_ProcessPage);
            this.c_ProcessTabPage.Name = global::App.Resources2.GetString("");
            this.c_ProcessTabPage.Size = new System.Drawing.Size(1007, 565);
            this.c_ProcessTabPage.Text = global::App.Resources2.GetString("");
            // 
            // c_ImportFileGridTabPage
            // 
            this.c_ImportFileGridTabPage.Controls.Add(this.c_ImportFileGridControl);
            this.c_ImportFileGridTabPage.Name = global::App.Resources2.GetString("");
            this.c_ImportFileGridTabPage.Size = new System.Drawing.Size(1007, 564);
            this.c_ImportFileGridTabPage.Text = global::App.Resources2.GetString("");
            this.c_ImportFileGridTabPage.Tooltip = global::App.Resources2.GetString("");
            // 
            // c_ImportFileGridControl
            // 
            this.c_ImportFileGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_ImportFileGridControl.EmbeddedNavigator.Name = "";
            this.c_ImportFileGridControl.Location = new System.Drawing.Point(0, 0);
            this.c_ImportFileGridControl.MainView = this.c_ImportFileGridView;
            this.c_ImportFileGridControl.Name = global::App.Resources2.GetString("");
            this.c_ImportFileGridControl.Size = new System.Drawing.Size(1007, 564);
            this.c_ImportFileGridControl.TabIndex = 1;
            this.c_ImportFileGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.c_ImportFileGridView});
            // 
            // c_ImportFileGridView
            // 
            this.c_ImportFileGridView.GridControl = this.c_ImportFileGridControl;
            this.c_ImportFileGridView.Name = global::App.Resources2.GetString("");
            // 
            // c_ExportFileGridTabPage
            // 
            this.c_ExportFileGridTabPage.Controls.Add(this.c_ExportFileGridControl);
            this.c_ExportFileGridTabPage.Name = global::App.Resources2.GetString("");
            this.c_ExportFileGridTabPage.Size = new System.Drawing.Size(1007, 564);
            this.c_ExportFileGridTabPage.Text = global::App.Resources2.GetString("");
            this.c_ExportFileGridTabPage.Tooltip = global::App.Resources2.GetString("");
            // 
            // c_ExportFileGridControl
            // 
            this.c_ExportFileGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_ExportFileGridControl.EmbeddedNavigator.Name = "";
            this.c_ExportFileGridControl.Location = new System.Drawing.Point(0, 0);
            this.c_ExportFileGridControl.MainView = this.c_ExportFileGridView;
            this.c_ExportFileGridControl.Name = global::App.Resources2.GetString("");
            this.c_ExportFileGridControl.Size = new System.Drawing.Size(1007, 564);
            this.c_ExportFileGridControl.TabIndex = 0;
            this.c_ExportFileGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.c_ExportFileGridView});
            // 
            // c_ExportFileGridView
            // 
            this.c_ExportFileGridView.GridControl = this.c_ExportFileGridControl;
            this.c_ExportFileGridView.Name = global::App.Resources2.GetString("");
            // 
            // c_FieldMappingTabPage
            // 
            this.c_FieldMappingTabPage.Controls.Add(this.c_FieldMappingPage);
            this.c_FieldMappingTabPage.Name = global::App.Resources2.GetString("");
            this.c_FieldMappingTabPage.Size = new System.Drawing.Size(1007, 565);
            this.c_FieldMappingTabPage.Text = global::App.Resources2.GetString("");
            this.c_FieldMappingTabPage.Tooltip = global::App.Resources2.GetString("");
            // 
            // c_CleaningTabPage
            // 
            this.c_CleaningTabPage.Controls.Add(this.c_CleaningPage);
            this.c_CleaningTabPage.Name = global::App.Resources2.GetString("");
            this.c_CleaningTabPage.Size = new System.Drawing.Size(1007, 565);
            this.c_CleaningTabPage.Text = global::App.Resources2.GetString("");
            this.c_CleaningTabPage.Tooltip = global::App.Resources2.GetString("");
            // 
            // c_ProfileTabPage
            // 
            this.c_ProfileTabPage.Controls.Add(this.c_ProfilePage);
            this.c_ProfileTabPage.Name = global::App.Resources2.GetString("");
            this.c_ProfileTabPage.Size = new System.Drawing.Size(1007, 565);
            this.c_ProfileTabPage.Text = global::App.Resources2.GetString("");
            this.c_ProfileTabPage.Tooltip = global::App.Resources2.GetString("");
            // 
            // c_DataSourcesTabPage
            // 
            this.c_DataSourcesTabPage.Controls.Add(this.c_DataSourcesPage);
            this.c_DataSourcesTabPage.Name = global::App.Resources2.GetString("");
            this.c_DataSourcesTabPage.Size = new System.Drawing.Size(1007, 565);
            this.c_DataSourcesTabPage.Text = global::App.Resources2.GetString("");
            this.c_DataSourcesTabPage.Tooltip = global::App.Resources2.GetString("");
            // 
            // c_TabControl
            // 
            this.c_TabControl.Appearance.Font = new System.Drawing.Font(global::App.Resources2.GetString(""), 16.5F);
            this.c_TabControl.Appearance.Options.UseFont = true;
            this.c_TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_TabControl.Location = new System.Drawing.Point(0, 149);
            this.c_TabControl.Name = global::App.Resources2.GetString("");
            this.c_TabControl.SelectedTabPage = this.c_DataSourcesTabPage;
            this.c_TabControl.Size = new System.Drawing.Size(1016, 595);
            this.c_TabControl.TabIndex = 3;
            this.c_TabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.c_DataSourcesTabPage,
            this.c_ProfileTabPage,
            this.c_CleaningTabPage,
            this.c_FieldMappingTabPage,
            this.c_FieldMatchingTabPage,
            this.c_ProcessTabPage,
            this.c_ReviewTabPage,
            this.c_ScheduledRunsTabPage});
            this.c_TabControl.Text = global::App.Resources2.GetString("");
            // 
            // c_FieldMatchingTabPage
            // 
            this.c_FieldMatchingTabPage.Controls.Add(this.c_FieldMatching);
            this.c_FieldMatchingTabPage.Name = global::App.Resources2.GetString("");
            this.c_FieldMatchingTabPage.Size = new System.Drawing.Size(1007, 565);
            this.c_FieldMatchingTabPage.Text = global::App.Resources2.GetString("");
            this.c_FieldMatchingTabPage.VisibleChanged += new System.EventHandler(this.c_FieldMatchingTabPage_VisibleChanged);
            // 
            // c_ReviewTabPage
            // 
            this.c_ReviewTabPage.Controls.Add(this.c_ReviewPage);
            this.c_ReviewTabPage.Name = global::App.Resources2.GetString("");
            this.c_ReviewTabPage.Size = new System.Drawing.Size(1007, 565);
            this.c_ReviewTabPage.Text = global::App.Resources2.GetString("");
            // 
            // c_ScheduledRunsTabPage
            // 
            this.c_ScheduledRunsTabPage.Controls.Add(this.c_ScheduledRunsPage);
            this.c_ScheduledRunsTabPage.Controls.Add(this.c_CompilationNotice);
            this.c_ScheduledRunsTabPage.Name = global::App.Resources2.GetString("");
            this.c_ScheduledRunsTabPage.PageVisible = false;
            this.c_ScheduledRunsTabPage.Size = new System.Drawing.Size(1007, 565);
            this.c_ScheduledRunsTabPage.Text = global::App.Resources2.GetString("");
            // 
            // c_CompilationNotice
            // 
            this.c_CompilationNotice.Appearance.Font = new System.Drawing.Font(global::App.Resources2.GetString(""), 8.25F, System.Drawing.FontStyle.Bold);
            this.c_CompilationNotice.Appearance.Options.UseFont = true;
            this.c_CompilationNotice.Appearance.Options.UseTextOptions = true;
            this.c_CompilationNotice.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.c_CompilationNotice.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.c_CompilationNotice.Dock = System.Windows.Forms.DockStyle.Top;
            this.c_CompilationNotice.Location = new System.Drawing.Point(0, 0);
            this.c_CompilationNotice.Name = global::App.Resources2.GetString("");
            this.c_CompilationNotice.Size = new System.Drawing.Size(1007, 13);
            this.c_CompilationNotice.TabIndex = 6;
            this.c_CompilationNotice.Text = global::App.Resources2.GetString("") + global::App.Resources2.GetString("");
            // 
            // threadTimer
            // 
            this.threadTimer.Interval = 42;
            this.threadTimer.Tick += new System.EventHandler(this.threadTimer_Tick);
            // 
            // MainForm
            // 
            this.AutoHideRibbon = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 767);
            this.Controls.Add(this.c_TabControl);
            this.Controls.Add(this.c_RibbonControl);
            this.Controls.Add(this.c_RibbonStatusBar);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(global::App.Resources2.GetString(""))));
            this.Name = global::App.Resources2.GetString("");
            this.Ribbon = this.c_RibbonControl;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.StatusBar = this.c_RibbonStatusBar;
            this.c_ToolTipController.SetSuperTip(this, null);
            this.Text = global::App.Resources2.GetString("");
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.c_ApplicationPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_StepsPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_BarAndDockingController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_SmallImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_LargeImageCollection)).EndInit();
            this.c_ProcessTabPage.ResumeLayout(false);
            this.c_ImportFileGridTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c_ImportFileGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_ImportFileGridView)).EndInit();
            this.c_ExportFileGridTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c_ExportFileGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_ExportFileGridView)).EndInit();
            this.c_FieldMappingTabPage.ResumeLayout(false);
            this.c_CleaningTabPage.ResumeLayout(false);
            this.c_ProfileTabPage.ResumeLayout(false);
            this.c_DataSourcesTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c_TabControl)).EndInit();
            this.c_TabControl.ResumeLayout(false);
            this.c_FieldMatchingTabPage.ResumeLayout(false);
            this.c_ReviewTabPage.ResumeLayout(false);
            this.c_ScheduledRunsTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region Associations

        #region Helper methods

        /// <summary>
        /// Gets the project currently held by the data browser.
        /// </summary>
        /// <returns></returns>
        public Project ActiveDocument
        {
            get
            {
                // Stays null when the browser has no catalog, so every caller has to check for
                // null.
                Project v_Return = null;
                if (this.c_DataSourcesPage.Catalog != null)
                {
                    // Removing before adding keeps exactly one subscription, however many times
                    // the getter is read; removing a handler that is not attached does nothing.
                    this.c_DataSourcesPage.Catalog.SavedChanged -= new Project.FlagChangedHandler(this.project_DirtyChanged);
                    this.c_DataSourcesPage.Catalog.SavedChanged += new Project.FlagChangedHandler(this.project_DirtyChanged);
                    v_Return = this.c_DataSourcesPage.Catalog;
                }
                
                return v_Return;
            }
        }

        /// <summary>
        /// Gets or sets the application title.
        /// </summary>
        /// <returns></returns>
        public string Title
        {
            get
            {
                return this.strTitle;
            }
            set
            {
                this.strTitle = value;
            }
        }
        
        #endregion

        #region Event Handlers

        #region Home

        /// <summary>
        /// Instantiate or reset a project.
        /// </summary>
        private void NewProject()
        {
            // Declining or cancelling in the prompt leaves the current project untouched.
            if (this.ConfirmPendingChanges())
            {
                this.c_DataSourcesPage.NewCatalog();
                this.c_TabControl.SelectedTabPage = this.c_DataSourcesTabPage;
                // Marks the new project as saved so an empty project does not count as unsaved
                // work when the next prompt is made.
                this.ActiveDocument.IsSaved(true);
            }
        }

        /// <summary>
        /// Save the current project with a new name.
        /// </summary>
        private void SaveProjectAs()
        {
            // The caption is refreshed afterwards because SaveAs may give the project a new name.
            this.c_DataSourcesPage.SaveAs();
            this.UpdateCaption();
        }

        /// <summary>
        /// Load a project. Called by drag-and-drop operation.
        /// </summary>
        /// <param name="path">File path to the file</param>
        public void OpenFile(string path)
        {
            // A missing path is ignored silently. This route skips ConfirmPendingChanges, unlike
            // OpenProject.
            if (File.Exists(path))
            {
                this.c_DataSourcesPage.LoadCatalog(path);
                this.c_TabControl.SelectedTabPage = this.c_DataSourcesTabPage;
                this.UpdateCaption();
            }
        }

        /// <summary>
        /// Load a project from a file chooser dialog.
        /// </summary>
        private void OpenProject()
        {
            if (this.ConfirmPendingChanges())
            {
                // Clears the results bound into the options panel first, so results from the
                // previous project are not shown with the new one.
                this.c_FieldMatching.ClearSecondGrid();
                this.c_DataSourcesPage.OpenCatalog();
                this.c_TabControl.SelectedTabPage = this.c_DataSourcesTabPage;
                this.UpdateCaption();
            }
        }

        /// <summary>
        /// Updates the form caption.
        /// </summary>
        private void UpdateCaption()
        {
            // Needs a non-null catalog. For example, a title of "Matcher" and a project name of
            // "Customers" give the caption "Matcher - Customers".
            this.Text = this.Title + " - " + this.c_DataSourcesPage.Catalog.ProjectName();
        }

        /// <summary>
        /// Refreshes the project in the data browser.
        /// </summary>
        private void RefreshProject()
        {
            this.c_DataSourcesPage.RefreshCatalog();
        }

        #endregion

        #region Wizard steps

        /// <summary>
        /// Execute project.
        /// </summary>
        private void RunMatch()
        {
            if (this.ActiveDocument != null)
            {
                // Each ActiveDocument read below runs the getter again, which also refreshes the
                // dirty-flag subscription.
                this.ActiveDocument.MatchMode(false);
                // Without a selected item the run is abandoned and the user is sent to the data
                // sources tab.
                if (this.ActiveDocument.GetSelectedItem() == null)
                {
                    MessageBox.Show(Resources2.GetString(""));
                    this.c_TabControl.SelectedTabPage = this.c_DataSourcesTabPage;
                    return;
                }

                // Invalid match options send the user to the field matching tab instead of
                // starting the run.
                if (!this.ActiveDocument.CurrentOptions().IsValid())
                {
                    MessageBox.Show(Resources2.GetString(""));
                    this.c_TabControl.SelectedTabPage = this.c_FieldMatchingTabPage;
                    return;
                }
                this.c_TabControl.SelectedTabPage = this.c_ProcessTabPage;
                // Pumps pending window messages so the switch to the process tab is handled before
                // the match call begins.
                Application.DoEvents();
                // The review page is handed over so the process page can pass its output there;
                // the other four arguments are settings read from the project.
                this.c_ProcessPage.RunMatch(
                    this.c_ReviewPage,
                    this.ActiveDocument.FuzzyLevel(), 
                    this.ActiveDocument.FastCandidateLevel(), 
                    this.ActiveDocument.ExcludeZeroScores(),
                    this.ActiveDocument.FindDuplicatesAcrossTables());

            }
        }

        /// <summary>
        /// Updates the child form values.
        /// </summary>
        private void UpdateChildForms()
        {
            // All five pages receive the same project instance, or null when the browser holds no
            // catalog.
            this.c_ProfilePage.Report = this.ActiveDocument;
            this.c_CleaningPage.CurrentProject = this.ActiveDocument;
            this.c_FieldMappingPage.dataModel = this.ActiveDocument;
            this.c_ProcessPage.Session = this.ActiveDocument;
            this.c_FieldMatching.SetModel(this.ActiveDocument);
        }

        /// <summary>
        /// Exports the match results.
        /// </summary>
        private void ExportResults()
        {
            // Export is delegated wholly to the process page, which holds the results of the last
            // run.
            this.c_ProcessPage.ExportResults();
        }

        #endregion

        #endregion

        #endregion

        #region Inheritable

        /// <summary>
        /// Asks the user about pending changes; returns false when the action is cancelled.
        /// </summary>
        private bool ConfirmPendingChanges()
        {
            // Starts true; only a No answer to the first prompt or a Cancel answer to the second
            // one turns it false.
            bool v_Return = true;

            if (v_Return)
            {
                if (!this.c_FieldMappingPage.HasPendingChanges)
                {
                    // A No answer here cancels the action and sends the user to the field mapping
                    // tab so the mapping can be dealt with.
                    DialogResult result = MessageBox.Show(Resources2.GetString(""), Resources2.GetString(""),
                        MessageBoxButtons.YesNo);

                    if (result == DialogResult.No)
                    {
                        v_Return = false;
                        this.c_TabControl.SelectedTabPage = this.c_FieldMappingTabPage;
                    }
                }

                // Only reached if the first check did not cancel, and only when a project exists
                // and reports unsaved changes.
                if (v_Return && (this.ActiveDocument != null) && !this.ActiveDocument.IsSaved())
                {
                    DialogResult result = MessageBox.Show(Resources2.GetString(""), Resources2.GetString(""), MessageBoxButtons.YesNoCancel);
                    // Yes saves through the Save As flow and then continues. No continues without
                    // saving. Cancel aborts the calling action.
                    if (result == DialogResult.Yes)
                    {
                        this.SaveProjectAs();
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        v_Return = false;
                    }
                }
            }

            return v_Return;

        }

        #endregion
        
        #region Events

        /// <summary>
        /// Shows the options tab page when match results are available.
        /// </summary>
        /// <param name="e"></param>
        public void SelectReportTab(RunCompletedArgs e)
        {
            // The run arguments are ignored; reaching this handler is enough to switch tabs.
            this.c_TabControl.SelectedTabPage = this.c_FieldMatchingTabPage;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NewBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.NewProject();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.OpenProject();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveAsBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.SaveProjectAs();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportResultsBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.ExportResults();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RegisterBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The dialog does not open here; it opens on the fifth timer tick.
            this.threadTimer.Enabled = true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Cancelling the closing event keeps the window open, so FormClosed and the save it
            // performs do not run.
            if (!this.ConfirmPendingChanges())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Saves the scheduled runs collection on every close, whether or not the project
            // itself was saved.
            this.c_ScheduledRunsPage.GetModel().Save();
        }
        #region Wizard steps

        /// <summary>
        /// 
        /// </summary>
        /// <param name="v"></param>
        private void project_DirtyChanged(bool v)
        {
            // The flag comes from the project's SavedChanged event; Save As is enabled while the
            // flag is false and disabled once it is true.
            this.c_SaveAsBarButtonItem.Enabled = !v;
        }

        private void c_FieldMatchingTabPage_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged also fires on hide, so the model is reloaded only when the page
            // becomes visible, which means on every visit.
            if (this.c_FieldMatchingTabPage.Visible)
            {
                this.c_FieldMatching.LoadModel();
            }
        }


        private void threadTimer_Tick(object sender, EventArgs e)
        {
            this.intClickCount = this.intClickCount + 1;
            // With a 42 ms interval, the fifth tick comes about 210 ms after the Register button
            // is pressed.
            if (this.intClickCount == 5)
            {
                // The timer is stopped and the counter reset before the modal dialog opens, so no
                // further ticks are counted while it is shown.
                this.threadTimer.Enabled = false;
                this.intClickCount = 0;
                RegistrationForm Registration = new RegistrationForm();
                // Copies the shared controller's skin so the dialog looks the same as the main
                // window.
                Registration.LookAndFeel.Assign(this.c_BarAndDockingController.LookAndFeel);
                Registration.ShowDialog();
            }
        }

        private void UserGuideBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only the file name of the help namespace is passed, without its directory.
            String v_HelpManualName = Path.GetFileName(this.c_HelpProvider.HelpNamespace);
            Help.ShowHelp(this, v_HelpManualName, HelpNavigator.TableOfContents); 
        }

        private void barButton_Click_Help_HelpLinkReferences(object sender, ItemClickEventArgs e)
        {
            // Opens the home page address through the shell, which uses the default handler for
            // that scheme.
            System.Diagnostics.Process.Start("https://www.datamatch.example/");
        }

        private void barButton_Click_Help_Contact(object sender, ItemClickEventArgs e)
        {
            String developer = "Alex Sample";
            String email = "developer@mail.example";

            StringBuilder v_MailProperties = new StringBuilder();
            v_MailProperties.Append("?subject=data match question&body=I have a data match question for Alex Sample.");
            // Builds a mailto command line from the address and the subject-and-body query, and
            // the shell hands it to the default mail client.
            String v_cmdLine = String.Format("mailto:{1}{2}", developer, email, v_MailProperties.ToString());
            System.Diagnostics.Process.Start(v_cmdLine);
        }

        private void barButton_Click_Help_About(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Shown modally, so the main window stays blocked until the dialog closes.
            AboutForm About = new AboutForm();
            About.ShowDialog();
        }

        #endregion
        
        #endregion
        #endregion Methods
        #endregion
    }


}
