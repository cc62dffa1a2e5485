using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

internal sealed class ConnectionForm : StatusPanel, IDataProvider
{
	private IStringListStore nameStore;

	private INumericBinding source;

	private ControlBinding reader;

	private ControlBinding writer;

	private INumericBinding target;

	private IStringListStore nameStore2;

	private ChangeArgs changeListeners;

	private IContainer components;

	public LabelControl HostLabel;

	private OpenFileDialog openFileDialog;

	protected SpinEdit PortEdit;

	protected ComboBoxEdit HostEdit;

	protected TextEdit UserEdit;

	protected TextEdit PasswordEdit;

	protected LabelControl UserLabel;

	protected LabelControl PasswordLabel;

	protected LabelControl PortLabel;

	protected ComboBoxEdit DatabaseEdit;

	protected LabelControl DatabaseLabel;

	protected SpinEdit TimeoutEdit;

	protected LabelControl TimeoutLabel;

	public ConnectionForm()
	{
		InitializeComponent();
	}

	public void BindSettings(ControlBinder binder)
	{
		SetNameStore(binder.BindCombo(HostEdit, null));
		SetSource(binder.BindSpin(PortEdit, null));
		SetReader(binder.BindText(UserEdit, UserLabel));
		SetWriter(binder.BindText(PasswordEdit, PasswordLabel));
		SetNameStore2(binder.BindCombo(DatabaseEdit, null));
		SetTimeoutValue(binder.BindSpin(TimeoutEdit, null));
	}

	private void OnPasswordCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
	{
		int length = (e.Value is string text) ? text.Length : 0;
		e.DisplayText = new string('*', length);
	}

	public IStringListStore GetNameStore()
	{
		return nameStore;
	}

	private void SetNameStore(IStringListStore value)
	{
		nameStore = value;
	}

	public INumericBinding GetSource()
	{
		return source;
	}

	private void SetSource(INumericBinding value)
	{
		source = value;
	}

	public ControlBinding GetReader()
	{
		return reader;
	}

	private void SetReader(ControlBinding value)
	{
		reader = value;
	}

	public ControlBinding GetWriter()
	{
		return writer;
	}

	private void SetWriter(ControlBinding value)
	{
		writer = value;
	}

	public INumericBinding GetTarget()
	{
		return target;
	}

	public void SetTimeoutValue(INumericBinding value)
	{
		target = value;
	}

	public IStringListStore GetNameStore2()
	{
		return nameStore2;
	}

	private void SetNameStore2(IStringListStore value)
	{
		nameStore2 = value;
	}

	public void AddChangeListener(ChangeArgs value)
	{
		ChangeArgs current = changeListeners;
		ChangeArgs previous;
		do
		{
			previous = current;
			ChangeArgs combined = (ChangeArgs)Delegate.Combine(previous, value);
			current = Interlocked.CompareExchange(ref changeListeners, combined, previous);
		}
		while (current != previous);
	}

	public void RemoveChangeListener(ChangeArgs value)
	{
		ChangeArgs current = changeListeners;
		ChangeArgs previous;
		do
		{
			previous = current;
			ChangeArgs remaining = (ChangeArgs)Delegate.Remove(previous, value);
			current = Interlocked.CompareExchange(ref changeListeners, remaining, previous);
		}
		while (current != previous);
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
		this.HostLabel = new DevExpress.XtraEditors.LabelControl();
		this.HostEdit = new DevExpress.XtraEditors.ComboBoxEdit();
		this.PortLabel = new DevExpress.XtraEditors.LabelControl();
		this.UserLabel = new DevExpress.XtraEditors.LabelControl();
		this.UserEdit = new DevExpress.XtraEditors.TextEdit();
		this.PasswordLabel = new DevExpress.XtraEditors.LabelControl();
		this.PasswordEdit = new DevExpress.XtraEditors.TextEdit();
		this.PortEdit = new DevExpress.XtraEditors.SpinEdit();
		this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
		this.DatabaseEdit = new DevExpress.XtraEditors.ComboBoxEdit();
		this.DatabaseLabel = new DevExpress.XtraEditors.LabelControl();
		this.TimeoutEdit = new DevExpress.XtraEditors.SpinEdit();
		this.TimeoutLabel = new DevExpress.XtraEditors.LabelControl();
		((System.ComponentModel.ISupportInitialize)this.HostEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.UserEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.PasswordEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.PortEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.DatabaseEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.TimeoutEdit.Properties).BeginInit();
		base.SuspendLayout();
		this.HostLabel.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.HostLabel.Location = new System.Drawing.Point(0, 3);
		this.HostLabel.Margin = new System.Windows.Forms.Padding(4);
		this.HostLabel.Name = EmbeddedStringTable.GetString(1324643839);
		this.HostLabel.Size = new System.Drawing.Size(25, 16);
		this.HostLabel.TabIndex = 0;
		this.HostLabel.Text = EmbeddedStringTable.GetString(1324643818);
		this.HostEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.HostEdit.EditValue = string.Empty;
		this.HostEdit.Location = new System.Drawing.Point(85, 0);
		this.HostEdit.Margin = new System.Windows.Forms.Padding(4);
		this.HostEdit.Name = EmbeddedStringTable.GetString(1324643799);
		this.HostEdit.Properties.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.HostEdit.Properties.Appearance.Options.UseFont = true;
		this.HostEdit.Properties.AppearanceDropDown.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.HostEdit.Properties.AppearanceDropDown.Options.UseFont = true;
		this.HostEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
		{
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
		});
		this.HostEdit.Size = new System.Drawing.Size(284, 25);
		this.HostEdit.TabIndex = 1;
		this.PortLabel.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.PortLabel.Location = new System.Drawing.Point(0, 37);
		this.PortLabel.Margin = new System.Windows.Forms.Padding(4);
		this.PortLabel.Name = EmbeddedStringTable.GetString(1324643778);
		this.PortLabel.Size = new System.Drawing.Size(23, 16);
		this.PortLabel.TabIndex = 2;
		this.PortLabel.Text = EmbeddedStringTable.GetString(1324643761);
		this.UserLabel.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.UserLabel.Location = new System.Drawing.Point(0, 70);
		this.UserLabel.Margin = new System.Windows.Forms.Padding(4);
		this.UserLabel.Name = EmbeddedStringTable.GetString(1324643770);
		this.UserLabel.Size = new System.Drawing.Size(62, 16);
		this.UserLabel.TabIndex = 4;
		this.UserLabel.Text = EmbeddedStringTable.GetString(1324643753);
		this.UserEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.UserEdit.Location = new System.Drawing.Point(85, 66);
		this.UserEdit.Margin = new System.Windows.Forms.Padding(4);
		this.UserEdit.Name = EmbeddedStringTable.GetString(1324643737);
		this.UserEdit.Properties.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.UserEdit.Properties.Appearance.Options.UseFont = true;
		this.UserEdit.Size = new System.Drawing.Size(203, 25);
		this.UserEdit.TabIndex = 5;
		this.PasswordLabel.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.PasswordLabel.Location = new System.Drawing.Point(0, 103);
		this.PasswordLabel.Margin = new System.Windows.Forms.Padding(4);
		this.PasswordLabel.Name = EmbeddedStringTable.GetString(1324643716);
		this.PasswordLabel.Size = new System.Drawing.Size(55, 16);
		this.PasswordLabel.TabIndex = 6;
		this.PasswordLabel.Text = EmbeddedStringTable.GetString(1324643703);
		this.PasswordEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.PasswordEdit.Location = new System.Drawing.Point(85, 99);
		this.PasswordEdit.Margin = new System.Windows.Forms.Padding(4);
		this.PasswordEdit.Name = EmbeddedStringTable.GetString(1324643684);
		this.PasswordEdit.Properties.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.PasswordEdit.Properties.Appearance.Options.UseFont = true;
		this.PasswordEdit.Size = new System.Drawing.Size(203, 25);
		this.PasswordEdit.TabIndex = 7;
		this.PasswordEdit.Properties.PasswordChar = '*';
		this.PasswordEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(OnPasswordCustomDisplayText);
		this.PortEdit.EditValue = new decimal(new int[4] { 3306, 0, 0, 0 });
		this.PortEdit.Location = new System.Drawing.Point(85, 33);
		this.PortEdit.Margin = new System.Windows.Forms.Padding(4);
		this.PortEdit.Name = EmbeddedStringTable.GetString(1324643671);
		this.PortEdit.Properties.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.PortEdit.Properties.Appearance.Options.UseFont = true;
		this.PortEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
		{
			new DevExpress.XtraEditors.Controls.EditorButton()
		});
		this.PortEdit.Properties.IsFloatValue = false;
		this.PortEdit.Properties.Mask.EditMask = EmbeddedStringTable.GetString(1324650866);
		this.PortEdit.Properties.MaxValue = new decimal(new int[4] { 65000, 0, 0, 0 });
		this.PortEdit.Properties.MinValue = new decimal(new int[4] { 1, 0, 0, 0 });
		this.PortEdit.Size = new System.Drawing.Size(83, 25);
		this.PortEdit.TabIndex = 3;
		this.openFileDialog.FileName = EmbeddedStringTable.GetString(1324643650);
		this.openFileDialog.Filter = HiddenText.ToFilter(EmbeddedStringTable.GetString(1324677847));
		this.DatabaseEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.DatabaseEdit.EditValue = string.Empty;
		this.DatabaseEdit.Location = new System.Drawing.Point(85, 165);
		this.DatabaseEdit.Margin = new System.Windows.Forms.Padding(4);
		this.DatabaseEdit.Name = EmbeddedStringTable.GetString(1324643636);
		this.DatabaseEdit.Properties.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.DatabaseEdit.Properties.Appearance.Options.UseFont = true;
		this.DatabaseEdit.Properties.AppearanceDropDown.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.DatabaseEdit.Properties.AppearanceDropDown.Options.UseFont = true;
		this.DatabaseEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
		{
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
		});
		this.DatabaseEdit.Size = new System.Drawing.Size(284, 25);
		this.DatabaseEdit.TabIndex = 11;
		this.DatabaseEdit.QueryPopUp += delegate(object sender, CancelEventArgs e)
		{
			DatabaseEdit.Properties.Items.BeginUpdate();
			base.Cursor = Cursors.WaitCursor;
			Application.DoEvents();
			try
			{
				DatabaseEdit.Properties.Items.Clear();
				try
				{
					if (changeListeners == null)
					{
						return;
					}
					changeListeners.Invoke(out var names);
					foreach (string item in names)
					{
						DatabaseEdit.Properties.Items.Add(item);
					}
				}
				catch (Exception ex)
				{
					new MessageDialog(Form.ActiveForm).ShowError(EmbeddedStringTable.GetString(1324643353) + ex.Message);
					e.Cancel = true;
				}
			}
			finally
			{
				base.Cursor = Cursors.Default;
				DatabaseEdit.Properties.Items.EndUpdate();
			}
		};
		this.DatabaseLabel.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.DatabaseLabel.Location = new System.Drawing.Point(0, 169);
		this.DatabaseLabel.Margin = new System.Windows.Forms.Padding(4);
		this.DatabaseLabel.Name = EmbeddedStringTable.GetString(1324643623);
		this.DatabaseLabel.Size = new System.Drawing.Size(53, 16);
		this.DatabaseLabel.TabIndex = 10;
		this.DatabaseLabel.Text = EmbeddedStringTable.GetString(1324643606);
		this.TimeoutEdit.EditValue = new decimal(new int[4] { 30, 0, 0, 0 });
		this.TimeoutEdit.Location = new System.Drawing.Point(85, 132);
		this.TimeoutEdit.Margin = new System.Windows.Forms.Padding(4);
		this.TimeoutEdit.Name = EmbeddedStringTable.GetString(1324643591);
		this.TimeoutEdit.Properties.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.TimeoutEdit.Properties.Appearance.Options.UseFont = true;
		this.TimeoutEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
		{
			new DevExpress.XtraEditors.Controls.EditorButton()
		});
		this.TimeoutEdit.Properties.IsFloatValue = false;
		this.TimeoutEdit.Properties.Mask.EditMask = EmbeddedStringTable.GetString(1324650866);
		this.TimeoutEdit.Properties.MaxValue = new decimal(new int[4] { 65000, 0, 0, 0 });
		this.TimeoutEdit.Size = new System.Drawing.Size(83, 25);
		this.TimeoutEdit.TabIndex = 9;
		this.TimeoutLabel.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.TimeoutLabel.Location = new System.Drawing.Point(0, 136);
		this.TimeoutLabel.Margin = new System.Windows.Forms.Padding(4);
		this.TimeoutLabel.Name = EmbeddedStringTable.GetString(1324644087);
		this.TimeoutLabel.Size = new System.Drawing.Size(47, 16);
		this.TimeoutLabel.TabIndex = 8;
		this.TimeoutLabel.Text = EmbeddedStringTable.GetString(1324644071);
		base.Controls.Add(this.TimeoutEdit);
		base.Controls.Add(this.TimeoutLabel);
		base.Controls.Add(this.DatabaseEdit);
		base.Controls.Add(this.DatabaseLabel);
		base.Controls.Add(this.PortEdit);
		base.Controls.Add(this.PasswordLabel);
		base.Controls.Add(this.PasswordEdit);
		base.Controls.Add(this.UserLabel);
		base.Controls.Add(this.UserEdit);
		base.Controls.Add(this.PortLabel);
		base.Controls.Add(this.HostEdit);
		base.Controls.Add(this.HostLabel);
		this.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324672742), 10f);
		base.Margin = new System.Windows.Forms.Padding(4);
		base.Name = EmbeddedStringTable.GetString(1324644053);
		base.Size = new System.Drawing.Size(369, 190);
		((System.ComponentModel.ISupportInitialize)this.HostEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)this.UserEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)this.PasswordEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)this.PortEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)this.DatabaseEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)this.TimeoutEdit.Properties).EndInit();
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}
