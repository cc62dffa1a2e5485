using System;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;

sealed partial class ProgressDialog : BaseDialog2, IProgressReporter
{
    private System.ComponentModel.IContainer components = null;

    private event CloseHandler OnClosed;

    private bool _IsFinished;
    private readonly int _ownerThreadID;
    private bool _hasErrors;

    public PanelControl ButtonPanel;
    private SimpleButton abort;

    private SeparatorLine pBar;
    private OutputView complog;

    public ProgressDialog()
    {
        InitializeComponent();

        _ownerThreadID = Thread.CurrentThread.ManagedThreadId;
        complog.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
    }

    public void SetBusy(bool mdiModal)
    {
        abort.Text = mdiModal ? "Exit" : "Abort";
        abort.Left = (ButtonPanel.Width - abort.Width) / 2;

        ShowDialog();
    }

    public void Cancel()
    {
        _IsFinished = true;
        Close();
    }

    public void ReportStatus(string step, bool isFinished)
    {
        if (InvokeRequired)
        {
            BeginInvoke(new StringBoolHandler(ReportStatus), step, isFinished);
            return;
        }

        if (isFinished)
            complog.AppendPrimary(step + Environment.NewLine);
        else
            complog.Append(step + Environment.NewLine);

        complog.ScrollToEnd();
    }

    private void Step(string txt)
    {
        complog.Append(txt + Environment.NewLine);

        complog.ScrollToEnd();
    }

    public void ReportError(Exception ex)
    {
        if (InvokeRequired)
        {
            BeginInvoke(new ErrorHandler(ReportError), ex);
            return;
        }

        _hasErrors = true;
        Text = "Error";

        complog.AppendPrimary(AppEnvironment.GetExceptionText(ex) + Environment.NewLine);
    }

    public void Start()
    {
        if (InvokeRequired)
        {
            Invoke(new DisableHandler(Start));
            return;
        }

        Step("Abort");
        abort.Text = "Close";
        abort.Enabled = false;
    }

    public void Finish()
    {
        if (InvokeRequired)
        {
            Invoke(new EnableHandler(Finish));
            return;
        }

        abort.Text = "Close";
        abort.Enabled = true;

        if (!_hasErrors)
            Text = "Complete";

        FormBorderStyle = FormBorderStyle.SizableToolWindow;
    }

    public void AddDoneHandler(CloseHandler handler)
    {
        OnClosed += handler;
    }

    public void RemoveDoneHandler(CloseHandler handler)
    {
        OnClosed -= handler;
    }

    private void abort_Click(object sender, EventArgs e)
    {
        OnClosed();
    }

    private void ProcessDialog_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (!_IsFinished)
            e.Cancel = true;
    }

    private void ProcessDialog_SizeChanged(object sender, EventArgs e)
    {
        abort.Left = (ButtonPanel.Width - abort.Width) / 2;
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
        this.ButtonPanel = new DevExpress.XtraEditors.PanelControl();
        this.abort = new DevExpress.XtraEditors.SimpleButton();
        this.pBar = new SeparatorLine();
        this.complog = new OutputView();
        ((System.ComponentModel.ISupportInitialize)(this.ButtonPanel)).BeginInit();
        this.ButtonPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // ButtonPanel
        // 
        this.ButtonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.ButtonPanel.Controls.Add(this.abort);
        this.ButtonPanel.Controls.Add(this.pBar);
        this.ButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.ButtonPanel.Location = new System.Drawing.Point(0, 323);
        this.ButtonPanel.Name = "ButtonPanel";
        this.ButtonPanel.Size = new System.Drawing.Size(647, 50);
        this.ButtonPanel.TabIndex = 5;
        // 
        // abort
        // 
        this.abort.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
        this.abort.Appearance.Options.UseFont = true;
        this.abort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.abort.Location = new System.Drawing.Point(275, 12);
        this.abort.Margin = new System.Windows.Forms.Padding(4);
        this.abort.Name = "abort";
        this.abort.Size = new System.Drawing.Size(75, 25);
        this.abort.TabIndex = 5;
        this.abort.Text = "Abort";
        this.abort.Click += new System.EventHandler(this.abort_Click);
        // 
        // pBar
        // 
        this.pBar.BackColor = System.Drawing.SystemColors.ControlLightLight;
        this.pBar.Dock = System.Windows.Forms.DockStyle.Top;
        this.pBar.SetLineColor(System.Drawing.SystemColors.ScrollBar);
        this.pBar.Location = new System.Drawing.Point(0, 0);
        this.pBar.Name = "pBar";
        this.pBar.Size = new System.Drawing.Size(647, 4);
        this.pBar.TabIndex = 2;
        // 
        // complog
        // 
        this.complog.BackColor = System.Drawing.SystemColors.ControlLightLight;
        this.complog.Font = new System.Drawing.Font("Courier New", 10F);
        this.complog.Location = new System.Drawing.Point(12, 12);
        this.complog.Margin = new System.Windows.Forms.Padding(4);
        this.complog.Name = "complog";
        this.complog.SetReadOnly(true);
        this.complog.Size = new System.Drawing.Size(622, 300);
        this.complog.TabIndex = 6;
        this.complog.WordWrap = true;
        // 
        // ProcessDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.ClientSize = new System.Drawing.Size(647, 373);
        this.ControlBox = false;
        this.Controls.Add(this.complog);
        this.Controls.Add(this.ButtonPanel);
        this.Font = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.MinimumSize = new System.Drawing.Size(300, 200);
        this.Name = "ProcessDialog";
        this.Text = "Initializing";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProcessDialog_FormClosing);
        this.SizeChanged += new System.EventHandler(this.ProcessDialog_SizeChanged);
        ((System.ComponentModel.ISupportInitialize)(this.ButtonPanel)).EndInit();
        this.ButtonPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
