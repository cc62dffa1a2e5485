/*
 * Serves as the base control for panels driven through IPanelHost. The host calls SetTag to dock,
 * theme, initialize and parent the control, and Show to hook shortcut clicks on the bar managers a
 * subclass supplies and display it. Hide unhooks those clicks and disposes the control. Subclasses
 * plug in through the virtual hooks: bar managers, help id, session image and the after-show step.
 * F1 opens context help when a subclass provides a help id, and Shown fires the first time the
 * control becomes visible.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;

internal class ShortcutHostControl : UserControl, IPanelHost
{
    private Color? m_mdiTabColor;
    /// <summary>
    /// Raised at most once, because the first-visible flag is set just before it fires.
    /// </summary>
    public EventHandler? Shown;

    /// <summary>
    /// Set by SetEnabled. When false, shortcut item clicks on the hooked bar managers are
    /// cancelled.
    /// </summary>
    private bool m_suppressKeys;
    private bool m_firstTimeVisible;
    private IContainer? components;
    private string m_sessionImageKey = string.Empty;

    public ShortcutHostControl()
    {
        InitializeComponent();
    }

    void IPanelHost.Show()
    {
        foreach (var barManager in GetBarManagers())
        {
            barManager.ShortcutItemClick += ShortcutItemClickHandler;
        }

        Show();
        OnAfterShow();
    }

    /// <summary>
    /// Hide disposes the control, not only hides it, after unhooking the same bar managers that
    /// Show hooked.
    /// </summary>
    void IPanelHost.Hide()
    {
        foreach (var barManager in GetBarManagers())
        {
            barManager.ShortcutItemClick -= ShortcutItemClickHandler;
        }

        Dispose();
    }

    public virtual void OnShowing()
    {
    }

    public virtual void SetEnabled(bool value)
    {
        m_suppressKeys = value;
    }

    void IPanelHost.SetTag(object parent)
    {
        Dock = DockStyle.Fill;

        // Theme and subclass initialization run before Parent is assigned, so both are complete
        // before the control joins its parent.
        ThemedForm.ApplyThemeTo(this, true);
        if (this is IInitializable synchronized)
        {
            synchronized.Initialize();
        }

        Parent = (Control)parent;
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys message)
    {
        // F1 is consumed only when a subclass returns a help id other than -1. Otherwise the key
        // goes on to the base handling.
        if (message == Keys.F1 && GetHelpId() != -1)
        {
            ShowDocumentation();
            return true;
        }

        return base.ProcessCmdKey(ref msg, message);
    }

    protected virtual int GetHelpId()
    {
        return -1;
    }

    protected override void OnVisibleChanged(EventArgs e)
    {
        // Preco tu kontrolujem stav Disposing? pretostaze v metode Dispose je manualne 
        // vyvolavany event VisibleChanged a to nechcem pouzit na strane klienta.
        base.OnVisibleChanged(e);
        if (!m_firstTimeVisible && !Disposing && Visible)
        {
            m_firstTimeVisible = true;
            Shown?.Invoke(this, EventArgs.Empty);
        }
    }

    private void ShowDocumentation()
    {
        if (GetHelpId() != -1)
        {
            HelpLauncher.ShowContextHelp(this, GetHelpId());
        }
    }

    private void ShortcutItemClickHandler(object? sender, ShortcutItemClickEventArgs e)
    {
        // With SetEnabled(true) the click goes through; with SetEnabled(false) or the default it
        // is cancelled.
        e.Cancel = !m_suppressKeys;
    }

    /// <summary>
    /// The base returns no bar managers, so Show and Hide hook nothing unless a subclass overrides
    /// this.
    /// </summary>
    protected virtual BarManager[] GetBarManagers()
    {
        return Array.Empty<BarManager>();
    }

    protected virtual Image? GetSessionImage()
    {
        return null;
    }

    protected virtual void OnAfterShow()
    {
    }

    string IPanelHost.GetName()
    {
        return Text;
    }

    void IPanelHost.SetName(string value)
    {
        Text = value;
    }

    /// <summary>
    /// The title accessors read and write the session image key field, not the control's Text,
    /// which the name accessors use.
    /// </summary>
    string IPanelHost.GetTitle()
    {
        return m_sessionImageKey;
    }

    void IPanelHost.SetTitle(string value)
    {
        m_sessionImageKey = value;
    }

    Image? IPanelHost.GetIcon()
    {
        return GetSessionImage();
    }

    Color? IPanelHost.GetColor()
    {
        return m_mdiTabColor;
    }

    void IPanelHost.SetColor(Color? value)
    {
        m_mdiTabColor = value;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.SuspendLayout();
        // 
        // ShortcutHostControl
        // 
        this.BackColor = System.Drawing.SystemColors.ControlLightLight;
        this.Name = EmbeddedStringTable.GetString(1324648945);
        this.Size = new System.Drawing.Size(295, 209);
        this.ResumeLayout(false);
    }
}
