using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;

partial class SearchableTreePanel
{
    private System.ComponentModel.IContainer components;
    private DevExpress.Utils.ImageCollection imageCollection;
    private DevExpress.XtraBars.PopupMenu popupMenu;
    private DevExpress.XtraBars.BarManager barManager;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.Utils.ToolTipController toolTipController;
    private DevExpress.XtraEditors.PanelControl searchPanel;
    private DevExpress.XtraEditors.SimpleButton clearButton;
    private DevExpress.XtraTreeList.TreeList treeList;
    private DevExpress.XtraTreeList.Columns.TreeListColumn valueColumn;
    private DevExpress.XtraEditors.SimpleButton previousButton;
    private DevExpress.XtraEditors.SimpleButton nextButton;
    private DevExpress.XtraEditors.TextEdit searchEdit;
    private DevExpress.XtraEditors.SimpleButton counterButton;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchableTreePanel));
        this.searchEdit = new DevExpress.XtraEditors.TextEdit();
        this.searchPanel = new DevExpress.XtraEditors.PanelControl();
        this.counterButton = new DevExpress.XtraEditors.SimpleButton();
        this.previousButton = new DevExpress.XtraEditors.SimpleButton();
        this.nextButton = new DevExpress.XtraEditors.SimpleButton();
        this.clearButton = new DevExpress.XtraEditors.SimpleButton();
        this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
        this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
        this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
        this.barManager = new DevExpress.XtraBars.BarManager(this.components);
        this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        this.treeList = new DevExpress.XtraTreeList.TreeList();
        this.valueColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        ((System.ComponentModel.ISupportInitialize)(this.searchEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.searchPanel)).BeginInit();
        this.searchPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
        this.SuspendLayout();
        // 
        // searchEdit
        // 
        this.searchEdit.Dock = System.Windows.Forms.DockStyle.Fill;
        this.searchEdit.Location = new System.Drawing.Point(0, 0);
        this.searchEdit.Name = "searchEdit";
        this.searchEdit.Properties.Appearance.Font = new System.Drawing.Font("Times New Roman", 10F);
        this.searchEdit.Properties.Appearance.Options.UseFont = true;
        this.searchEdit.Size = new System.Drawing.Size(123, 22);
        this.searchEdit.TabIndex = 0;
        this.searchEdit.EditValueChanged += new System.EventHandler(this.OnSearchTextChanged);
        this.searchEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnSearchCustomDisplayText);
        // 
        // searchPanel
        // 
        this.searchPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.searchPanel.Controls.Add(this.searchEdit);
        this.searchPanel.Controls.Add(this.counterButton);
        this.searchPanel.Controls.Add(this.previousButton);
        this.searchPanel.Controls.Add(this.nextButton);
        this.searchPanel.Controls.Add(this.clearButton);
        this.searchPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.searchPanel.Location = new System.Drawing.Point(0, 0);
        this.searchPanel.Name = "searchPanel";
        this.searchPanel.Size = new System.Drawing.Size(252, 25);
        this.searchPanel.TabIndex = 0;
        // 
        // counterButton
        // 
        this.counterButton.Appearance.Font = new System.Drawing.Font("Times New Roman", 10F);
        this.counterButton.Appearance.Options.UseFont = true;
        this.counterButton.CausesValidation = false;
        this.counterButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.counterButton.Enabled = false;
        this.counterButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.counterButton.Location = new System.Drawing.Point(123, 0);
        this.counterButton.Name = "counterButton";
        this.counterButton.Size = new System.Drawing.Size(75, 25);
        this.counterButton.TabIndex = 1;
        // 
        // previousButton
        // 
        this.previousButton.Appearance.Font = new System.Drawing.Font("Times New Roman", 10F);
        this.previousButton.Appearance.Options.UseFont = true;
        this.previousButton.CausesValidation = false;
        this.previousButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.previousButton.ImageOptions.Image = ImageResources2.LoadBitmap13();
        this.previousButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.previousButton.Location = new System.Drawing.Point(198, 0);
        this.previousButton.Name = "previousButton";
        this.previousButton.Size = new System.Drawing.Size(18, 25);
        this.previousButton.TabIndex = 2;
        this.previousButton.Text = "<";
        this.previousButton.ToolTip = "<";
        this.previousButton.Click += new System.EventHandler(this.OnPreviousClick);
        // 
        // nextButton
        // 
        this.nextButton.Appearance.Font = new System.Drawing.Font("Times New Roman", 10F);
        this.nextButton.Appearance.Options.UseFont = true;
        this.nextButton.CausesValidation = false;
        this.nextButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.nextButton.ImageOptions.Image = ImageResources2.LoadBitmap11();
        this.nextButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.nextButton.Location = new System.Drawing.Point(216, 0);
        this.nextButton.Name = "nextButton";
        this.nextButton.Size = new System.Drawing.Size(18, 25);
        this.nextButton.TabIndex = 3;
        this.nextButton.Text = ">";
        this.nextButton.ToolTip = ">";
        this.nextButton.Click += new System.EventHandler(this.OnNextClick);
        // 
        // clearButton
        // 
        this.clearButton.Appearance.Font = new System.Drawing.Font("Times New Roman", 10F);
        this.clearButton.Appearance.Options.UseFont = true;
        this.clearButton.CausesValidation = false;
        this.clearButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.clearButton.ImageOptions.Image = ImageResources2.LoadBitmap12();
        this.clearButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.clearButton.Location = new System.Drawing.Point(234, 0);
        this.clearButton.Name = "clearButton";
        this.clearButton.Size = new System.Drawing.Size(18, 25);
        this.clearButton.TabIndex = 4;
        this.clearButton.Text = "×";
        this.clearButton.ToolTip = "Очистить фильтр";
        this.clearButton.Click += new System.EventHandler(this.OnClearClick);
        // 
        // imageCollection
        // 
        this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
        this.imageCollection.Images.SetKeyName(0, "folder.png");
        this.imageCollection.Images.SetKeyName(1, "note6.png");
        // 
        // toolTipController
        // 
        this.toolTipController.Appearance.Font = new System.Drawing.Font("Times New Roman", 10F);
        this.toolTipController.Appearance.Options.UseFont = true;
        this.toolTipController.AppearanceTitle.Font = new System.Drawing.Font("Times New Roman", 10F);
        this.toolTipController.AppearanceTitle.Options.UseFont = true;
        this.toolTipController.InitialDelay = 1000;
        this.toolTipController.ReshowDelay = 1000;
        this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.OnGetActiveObjectInfo);
        // 
        // popupMenu
        // 
        this.popupMenu.Manager = this.barManager;
        this.popupMenu.Name = "popupMenu";
        // 
        // barManager
        // 
        this.barManager.DockControls.Add(this.barDockControlTop);
        this.barManager.DockControls.Add(this.barDockControlBottom);
        this.barManager.DockControls.Add(this.barDockControlLeft);
        this.barManager.DockControls.Add(this.barDockControlRight);
        this.barManager.DockWindowTabFont = new System.Drawing.Font("Scheherazade New", 10F);
        this.barManager.Form = this;
        this.barManager.MaxItemId = 16;
        this.barManager.ShortcutItemClick += new DevExpress.XtraBars.ShortcutItemClickEventHandler(this.OnShortcutItemClick);
        // 
        // barDockControlTop
        // 
        this.barDockControlTop.CausesValidation = false;
        this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
        this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
        this.barDockControlTop.Manager = this.barManager;
        this.barDockControlTop.Margin = new System.Windows.Forms.Padding(4);
        this.barDockControlTop.Size = new System.Drawing.Size(252, 0);
        // 
        // barDockControlBottom
        // 
        this.barDockControlBottom.CausesValidation = false;
        this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.barDockControlBottom.Location = new System.Drawing.Point(0, 377);
        this.barDockControlBottom.Manager = this.barManager;
        this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(4);
        this.barDockControlBottom.Size = new System.Drawing.Size(252, 0);
        // 
        // barDockControlLeft
        // 
        this.barDockControlLeft.CausesValidation = false;
        this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
        this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
        this.barDockControlLeft.Manager = this.barManager;
        this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(4);
        this.barDockControlLeft.Size = new System.Drawing.Size(0, 377);
        // 
        // barDockControlRight
        // 
        this.barDockControlRight.CausesValidation = false;
        this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
        this.barDockControlRight.Location = new System.Drawing.Point(252, 0);
        this.barDockControlRight.Manager = this.barManager;
        this.barDockControlRight.Margin = new System.Windows.Forms.Padding(4);
        this.barDockControlRight.Size = new System.Drawing.Size(0, 377);
        // 
        // treeList
        // 
        this.treeList.Appearance.Row.Font = new System.Drawing.Font("Times New Roman", 10F);
        this.treeList.Appearance.Row.Options.UseFont = true;
        this.treeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
        this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
        this.valueColumn});
        this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
        this.treeList.Font = new System.Drawing.Font("Times New Roman", 10F);
        this.treeList.Location = new System.Drawing.Point(0, 25);
        this.treeList.Margin = new System.Windows.Forms.Padding(4);
        this.treeList.Name = "treeList";
        this.treeList.OptionsBehavior.Editable = false;
        this.treeList.OptionsMenu.EnableColumnMenu = false;
        this.treeList.OptionsMenu.EnableFooterMenu = false;
        this.treeList.OptionsMenu.EnableNodeMenu = false;
        this.treeList.OptionsMenu.ShowAutoFilterRowItem = false;
        this.treeList.OptionsMenu.ShowExpandCollapseItems = false;
        this.treeList.OptionsSelection.InvertSelection = true;
        this.treeList.OptionsSelection.MultiSelect = true;
        this.treeList.OptionsView.ShowColumns = false;
        this.treeList.OptionsView.ShowHorzLines = false;
        this.treeList.OptionsView.ShowIndicator = false;
        this.treeList.OptionsView.ShowVertLines = false;
        this.treeList.OptionsView.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Percent50;
        this.treeList.SelectImageList = this.imageCollection;
        this.treeList.Size = new System.Drawing.Size(252, 352);
        this.treeList.TabIndex = 0;
        this.treeList.ToolTipController = this.toolTipController;
        this.treeList.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.OnBeforeExpand);
        this.treeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
        this.treeList.SelectionChanged += (sender, e) => this.RaiseSelectionChanged();
        this.treeList.CustomDrawNodeCell += (sender, e) =>
        {
            var format = e.Appearance.GetStringFormat();
            var font = e.Appearance.Font;
            e.Cache.FillRectangle(
                new SolidBrush(e.Appearance.BackColor),
                e.Bounds);
            var text = e.CellText;
            if (this.GetSearchText() != string.Empty)
            {
                var start = text.IndexOf(
                    this.GetSearchText(),
                    StringComparison.InvariantCultureIgnoreCase);
                if (start != -1)
                {
                    var prefix = text.Substring(
                        0,
                        start);
                    var prefixSize = e.Cache.CalcTextSize(
                        prefix,
                        font,
                        format,
                        e.Bounds.Width);
                    var match = text.Substring(
                        start,
                        this.GetSearchText().Length);
                    var matchSize = e.Cache.CalcTextSize(
                        match,
                        font,
                        format,
                        e.Bounds.Width);
                    e.Cache.FillRectangle(
                        new SolidBrush(Color.Yellow),
                        new RectangleF(
                            e.Bounds.Left + prefixSize.Width,
                            e.Bounds.Top,
                            matchSize.Width,
                            e.Bounds.Height));
                }
            }
            var item = e.Node.Tag as IDocumentNode;
            Color textColor;
            if ((item != null) && item.IsSelected())
            {
                textColor = Color.Gray;
            }
            else if (!e.Node.Focused && (item != null) && item.GetColor() is Color itemColor)
            {
                textColor = itemColor;
            }
            else
            {
                textColor = e.Appearance.ForeColor;
            }
            var textBrush = new SolidBrush(textColor);
            e.Cache.DrawString(
                text,
                font,
                textBrush,
                e.Bounds,
                format);
            if ((e.Node.Level > 1)
                && (e.Node.Nodes.Count != 0)
                && (item != null)
                && item.IsLeaf())
            {
                var textSize = e.Cache.CalcTextSize(
                    text,
                    font,
                    format,
                    e.Bounds.Width);
                var countBounds = new Rectangle(
                    e.Bounds.Left + (int)textSize.Width,
                    e.Bounds.Top,
                    e.Bounds.Width - (int)textSize.Width,
                    e.Bounds.Height);
                e.Cache.DrawString(
                    $"({e.Node.Nodes.Count})",
                    font,
                    new SolidBrush(ThemedForm.GetLinkColor()),
                    countBounds,
                    format);
            }
            e.Handled = true;
        };
        this.treeList.CustomDrawNodeButton += (sender, e) =>
        {
            Bitmap image;
            if (e.Expanded)
            {
                image = ThemedForm.GetCurrentSkin() != ThemeKind.Dark ? ImageResources2.LoadBitmap09() : ImageResources2.LoadBitmap10();
            }
            else
            {
                image = ThemedForm.GetCurrentSkin() != ThemeKind.Dark ? ImageResources2.LoadBitmap01() : ImageResources2.LoadBitmap02();
            }
            e.Graphics.DrawImage(image, e.Bounds);
            e.Handled = true;
        };
        this.treeList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnTreeMouseClick);
        this.treeList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnTreeDoubleClick);
        // 
        // valueColumn
        // 
        this.valueColumn.Caption = "Value";
        this.valueColumn.FieldName = "Value";
        this.valueColumn.MinWidth = 49;
        this.valueColumn.Name = "valueColumn";
        this.valueColumn.Visible = true;
        this.valueColumn.VisibleIndex = 0;
        // 
        // SearchableTreePanel
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.treeList);
        this.Controls.Add(this.searchPanel);
        this.Controls.Add(this.barDockControlLeft);
        this.Controls.Add(this.barDockControlRight);
        this.Controls.Add(this.barDockControlBottom);
        this.Controls.Add(this.barDockControlTop);
        this.Font = new System.Drawing.Font("Scheherazade New", 10F);
        this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.Name = "SearchableTreePanel";
        this.Size = new System.Drawing.Size(252, 377);
        ((System.ComponentModel.ISupportInitialize)(this.searchEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.searchPanel)).EndInit();
        this.searchPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
