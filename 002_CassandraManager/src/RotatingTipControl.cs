/*
 * DevExpress panel that shows a bold title label above a message label. The message can be picked
 * from a list of tip lines by index. Setting TipLines or the index copies the matching line into
 * the message label, and SetMessageText can still overwrite it directly. Initialize applies theme
 * colors after construction. InitializeComponent builds the panel and both labels that every
 * getter and setter relies on.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

[ToolboxItem(true)]
internal sealed class RotatingTipControl : StatusPanel, IInitializable
{
    private StringCollection _propertiesNames;
    /// <summary>
    /// Starts at 0, so assigning a list shows its first line straight away.
    /// </summary>
    private int _selectedPropertyIndex;
    private IContainer _container;
    private LabelControl _propertyLabelControl;
    protected PanelControl TipPanel;
    protected LabelControl MessageLabel;

    public RotatingTipControl()
    {
        InitializeComponent();
        // Created after InitializeComponent, so the designer-built labels exist before any tip
        // line can be shown.
        _propertiesNames = new StringCollection();
    }

    /// <summary>
    /// An index outside the list leaves the current message unchanged. For example, index 3 with
    /// three lines shows nothing new, and index -1 is ignored too.
    /// </summary>
    private void ReloadPropertyTitle()
    {
        if (_selectedPropertyIndex >= 0 && _selectedPropertyIndex < _propertiesNames.Count)
        {
            MessageLabel.Text = _propertiesNames[_selectedPropertyIndex];
        }
    }

    public void Initialize()
    {
        // Colors are read from ThemedForm at this point, so a later theme change is applied only
        // if Initialize runs again.
        TipPanel.Appearance.BackColor = ThemedForm.GetEditorBackColor();
        _propertyLabelControl.Appearance.ForeColor = ThemedForm.GetTextColor();
        MessageLabel.Appearance.ForeColor = ThemedForm.GetTextColor();
    }

    public string GetTitleText()
    {
        return _propertyLabelControl.Text;
    }

    public void SetTitleText(string text)
    {
        _propertyLabelControl.Text = text;
    }

    /// <summary>
    /// Content serialization makes the designer store the individual lines in the existing
    /// collection instead of assigning a new one.
    /// </summary>
    [Editor("System.Windows.Forms.Design.StringCollectionEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public StringCollection TipLines
    {
        get
        {
            return _propertiesNames;
        }
        set
        {
            // Replacing the collection refreshes the message at once using the current index.
            _propertiesNames = value;
            ReloadPropertyTitle();
        }
    }

    public int GetIndex()
    {
        return _selectedPropertyIndex;
    }

    public void SetIndex(int propertyIndex)
    {
        // The index is stored even when it is out of range, so adding lines later does not refresh
        // the message until TipLines or SetIndex is set again.
        _selectedPropertyIndex = propertyIndex;
        ReloadPropertyTitle();
    }

    public string GetMessageText()
    {
        return MessageLabel.Text;
    }

    public void SetMessageText(string value)
    {
        MessageLabel.Text = value;
    }

    public Font GetTitleFont()
    {
        return _propertyLabelControl.Font;
    }

    public void SetTitleFont(Font font)
    {
        _propertyLabelControl.Font = font;
    }

    public Font GetMessageFont()
    {
        return MessageLabel.Font;
    }

    public void SetMessageFont(Font font)
    {
        MessageLabel.Font = font;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && _container != null)
        {
            _container.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        TipPanel = new PanelControl();
        MessageLabel = new LabelControl();
        _propertyLabelControl = new LabelControl();
        ((System.ComponentModel.ISupportInitialize)TipPanel).BeginInit();
        TipPanel.SuspendLayout();
        SuspendLayout();

        TipPanel.Appearance.BackColor = System.Drawing.Color.White;
        TipPanel.Appearance.Options.UseBackColor = true;
        TipPanel.Controls.Add(MessageLabel);
        TipPanel.Controls.Add(_propertyLabelControl);
        TipPanel.Dock = DockStyle.Fill;
        TipPanel.Location = new System.Drawing.Point(0, 0);
        TipPanel.Name = "GlobalPanelControl";
        TipPanel.Size = new System.Drawing.Size(505, 60);
        TipPanel.TabIndex = 6;

        MessageLabel.Location = new System.Drawing.Point(40, 34);
        MessageLabel.Name = "ActualValueLabelControl";
        MessageLabel.Size = new System.Drawing.Size(68, 13);
        MessageLabel.TabIndex = 1;
        MessageLabel.Text = "ActualValue";

        _propertyLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
        _propertyLabelControl.Location = new System.Drawing.Point(20, 8);
        _propertyLabelControl.Name = "PropertyLabelControl";
        _propertyLabelControl.Size = new System.Drawing.Size(95, 13);
        _propertyLabelControl.TabIndex = 0;
        _propertyLabelControl.Text = "Property";

        Controls.Add(TipPanel);
        Name = "CassandraFontsPropertyControl2";
        Size = new System.Drawing.Size(505, 60);
        ((System.ComponentModel.ISupportInitialize)TipPanel).EndInit();
        TipPanel.ResumeLayout(false);
        TipPanel.PerformLayout();
        ResumeLayout(false);
    }
}
