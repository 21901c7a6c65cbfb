#region

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using App;

#endregion

namespace App2 {
    public partial class SelectionPanel {
        private IContainer components;
        private BarManager barManager;
        private Bar bar;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem selectAllButton;
        private BarButtonItem deselectAllButton;
        private BarButtonItem toggleButton;
        private BarStaticItem columnCaptionItem;
        private BarListItem columnListItem;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof (SelectionPanel));
            barManager = new BarManager(components);
            bar = new Bar();
            selectAllButton = new BarButtonItem();
            deselectAllButton = new BarButtonItem();
            toggleButton = new BarButtonItem();
            columnCaptionItem = new BarStaticItem();
            columnListItem = new BarListItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            ((ISupportInitialize) barManager).BeginInit();
            SuspendLayout();

            barManager.Bars.AddRange(new Bar[] {bar});
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Items.AddRange(new BarItem[] {
                selectAllButton,
                deselectAllButton,
                toggleButton,
                columnCaptionItem,
                columnListItem
            });
            barManager.MaxItemId = 6;

            bar.BarName = Resources2.C("");
            bar.DockCol = 0;
            bar.DockRow = 0;
            bar.DockStyle = BarDockStyle.Top;
            bar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(selectAllButton),
                new LinkPersistInfo(deselectAllButton),
                new LinkPersistInfo(toggleButton),
                new LinkPersistInfo(columnCaptionItem),
                new LinkPersistInfo(columnListItem)
            });
            bar.Text = Resources2.C("");

            selectAllButton.Caption = Resources2.C("");
            selectAllButton.Glyph = (Image) resources.GetObject(Resources2.C(""));
            selectAllButton.Id = 1;
            selectAllButton.Name = Resources2.C("");
            selectAllButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            selectAllButton.ItemClick += selectAllButton_ItemClick;

            deselectAllButton.Caption = Resources2.C("");
            deselectAllButton.Glyph = (Image) resources.GetObject(Resources2.C(""));
            deselectAllButton.Id = 2;
            deselectAllButton.Name = Resources2.C("");
            deselectAllButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            deselectAllButton.ItemClick += deselectAllButton_ItemClick;

            toggleButton.Caption = Resources2.C("");
            toggleButton.Glyph = (Image) resources.GetObject(Resources2.C(""));
            toggleButton.Id = 3;
            toggleButton.Name = Resources2.C("");
            toggleButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            toggleButton.ItemClick += toggleButton_ItemClick;

            columnCaptionItem.Caption = "...";
            columnCaptionItem.Id = 4;
            columnCaptionItem.Name = Resources2.C("");
            columnCaptionItem.OwnFont = new Font(Resources2.C(""), 11f, FontStyle.Bold, GraphicsUnit.World);
            columnCaptionItem.TextAlignment = StringAlignment.Near;
            columnCaptionItem.UseOwnFont = true;

            columnListItem.Caption = Resources2.C("");
            columnListItem.Id = 5;
            columnListItem.Name = Resources2.C("");

            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = Resources2.C("");
            Size = new Size(518, 47);
            ((ISupportInitialize) barManager).EndInit();
            ResumeLayout(false);
        }
    }
}
