/*
 * Dialog with a name field, two masked fields, a check box and a Validate button. The binder
 * constructor binds each input and keeps the bindings so callers can read them through the
 * getters. It also registers OnValidate, which cancels when the two masked fields differ.
 */
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed class PasswordChangeForm : BaseDialog, IBasicSource, IEntityBase
{
	private ControlBinding nameBinding;

	private ControlBinding newPasswordBinding;

	private ControlBinding confirmPasswordBinding;

	private CheckBinding checkBinding;

	private readonly INodeSource buttonBinding;

	private IContainer components;

	private LabelControl serviceAccountLabel;

	public TextEdit NameEdit;

	private CheckEdit logCheckEdit;

	private LabelControl passwordLabel;

	public TextEdit NewPasswordEdit;

	private LabelControl confirmPasswordLabel;

	public TextEdit ConfirmPasswordEdit;

	private SimpleButton validateButton;

	public PasswordChangeForm()
	{
		InitializeComponent();
	}

	/// <summary>
	/// The parameterless constructor only builds the controls, so every getter returns null there;
	/// use this constructor when the bindings are needed.
	/// </summary>
	public PasswordChangeForm(ControlBinder binder, Form owner)
		: base(binder, owner)
	{
		InitializeComponent();
		SetNameBinding(binder.BindText(NameEdit, null));
		SetNewPasswordBinding(binder.BindText(NewPasswordEdit, null));
		SetConfirmPasswordBinding(binder.BindText(ConfirmPasswordEdit, null));
		SetCheckBinding(binder.BindCheck(logCheckEdit, null));
		buttonBinding = binder.BindSimpleButton(validateButton);
		NameEdit.Select();
		// Registering OnValidate lets this dialog veto the primary view's processing through the
		// ref cancel flag.
		GetPrimaryView().AddVisitor(new VisitHandler(OnValidate));
	}

	/// <summary>
	/// Uses exact string comparison, so two empty fields pass. On a mismatch it shows an error,
	/// moves focus to NewPasswordEdit and sets cancel.
	/// </summary>
	private void OnValidate(INodeSource source, ref bool cancel)
	{
		if (NewPasswordEdit.Text != ConfirmPasswordEdit.Text)
		{
			MessageDialog dialog = new MessageDialog(Form.ActiveForm);
			dialog.ShowError("All authentication fields must contain the same text");
			NewPasswordEdit.Select();
			cancel = true;
		}
	}

	/// <summary>
	/// Only the title changes; InitializeComponent starts with the DBA text.
	/// </summary>
	public void UpdateTitle(bool isService)
	{
		Text = (isService ? "DBMS Service Account Credentials" : "DBMS DBA Account Credentials");
	}

	public ControlBinding GetNameBinding()
	{
		return nameBinding;
	}

	private void SetNameBinding(ControlBinding binding)
	{
		nameBinding = binding;
	}

	public ControlBinding GetNewPasswordBinding()
	{
		return newPasswordBinding;
	}

	private void SetNewPasswordBinding(ControlBinding binding)
	{
		newPasswordBinding = binding;
	}

	public ControlBinding GetConfirmPasswordBinding()
	{
		return confirmPasswordBinding;
	}

	private void SetConfirmPasswordBinding(ControlBinding binding)
	{
		confirmPasswordBinding = binding;
	}

	public CheckBinding GetShowPasswordBinding()
	{
		return checkBinding;
	}

	private void SetCheckBinding(CheckBinding binding)
	{
		checkBinding = binding;
	}

	public INodeSource GetButtonBinding()
	{
		return buttonBinding;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Each BeginInit and SuspendLayout at the top is paired with an EndInit or ResumeLayout at the
	/// end, so layout is applied once after all properties are set.
	/// </summary>
	private void InitializeComponent()
	{
		serviceAccountLabel = new LabelControl();
		NameEdit = new TextEdit();
		logCheckEdit = new CheckEdit();
		confirmPasswordLabel = new LabelControl();
		ConfirmPasswordEdit = new TextEdit();
		passwordLabel = new LabelControl();
		NewPasswordEdit = new TextEdit();
		validateButton = new SimpleButton();
		((System.ComponentModel.ISupportInitialize)ButtonPanel).BeginInit();
		ButtonPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)ContentPanel).BeginInit();
		ContentPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)NameEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)logCheckEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)ConfirmPasswordEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)NewPasswordEdit.Properties).BeginInit();
		SuspendLayout();
		ButtonPanel.Appearance.BackColor = SystemColors.Control;
		ButtonPanel.Appearance.Options.UseBackColor = true;
		ButtonPanel.Controls.Add(validateButton);
		ButtonPanel.Location = new Point(0, 166);
		ButtonPanel.Margin = new Padding(3, 5, 3, 5);
		ButtonPanel.Size = new Size(622, 50);
		ButtonPanel.Controls.SetChildIndex(RightButton, 0);
		ButtonPanel.Controls.SetChildIndex(LeftButton, 0);
		ButtonPanel.Controls.SetChildIndex(validateButton, 0);
		ContentPanel.Controls.Add(passwordLabel);
		ContentPanel.Controls.Add(NewPasswordEdit);
		ContentPanel.Controls.Add(confirmPasswordLabel);
		ContentPanel.Controls.Add(ConfirmPasswordEdit);
		ContentPanel.Controls.Add(logCheckEdit);
		ContentPanel.Controls.Add(serviceAccountLabel);
		ContentPanel.Controls.Add(NameEdit);
		ContentPanel.Margin = new Padding(3, 5, 3, 5);
		ContentPanel.Size = new Size(622, 166);
		LeftButton.Appearance.Font = new Font("Tahoma", 10f);
		LeftButton.Appearance.Options.UseFont = true;
		LeftButton.Location = new Point(454, 14);
		LeftButton.Margin = new Padding(3, 4, 3, 4);
		RightButton.Appearance.Font = new Font("Tahoma", 10f);
		RightButton.Appearance.Options.UseFont = true;
		RightButton.DialogResult = DialogResult.Cancel;
		RightButton.Location = new Point(535, 14);
		RightButton.Margin = new Padding(3, 4, 3, 4);
		serviceAccountLabel.Appearance.Font = new Font("Tahoma", 10f);
		serviceAccountLabel.AutoSizeMode = LabelAutoSizeMode.None;
		serviceAccountLabel.Location = new Point(14, 20);
		serviceAccountLabel.Margin = new Padding(3, 4, 3, 4);
		serviceAccountLabel.Name = "serviceAccountLabel";
		serviceAccountLabel.Size = new Size(160, 25);
		serviceAccountLabel.TabIndex = 0;
		serviceAccountLabel.Text = "Service Account:";
		NameEdit.Anchor = (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
		NameEdit.Location = new Point(181, 18);
		NameEdit.Margin = new Padding(3, 4, 3, 4);
		NameEdit.Name = "lernmagnet";
		NameEdit.Properties.Appearance.Font = new Font("Tahoma", 10f);
		NameEdit.Properties.Appearance.Options.UseFont = true;
		NameEdit.Size = new Size(427, 25);
		NameEdit.TabIndex = 1;
		logCheckEdit.Location = new Point(178, 126);
		logCheckEdit.Margin = new Padding(3, 4, 3, 4);
		logCheckEdit.Name = "loggedMessageCheckBox";
		logCheckEdit.Properties.Appearance.Font = new Font("Tahoma", 10f);
		logCheckEdit.Properties.Appearance.Options.UseFont = true;
		logCheckEdit.Properties.Caption = "If selected, a log entry will be created for each executed query/procedure";
		logCheckEdit.Size = new Size(377, 21);
		logCheckEdit.TabIndex = 6;
		confirmPasswordLabel.Appearance.Font = new Font("Tahoma", 10f);
		confirmPasswordLabel.AutoSizeMode = LabelAutoSizeMode.None;
		confirmPasswordLabel.Location = new Point(14, 91);
		confirmPasswordLabel.Margin = new Padding(3, 4, 3, 4);
		confirmPasswordLabel.Name = "accountLabel";
		confirmPasswordLabel.Size = new Size(160, 25);
		confirmPasswordLabel.TabIndex = 4;
		confirmPasswordLabel.Text = "Password:";
		ConfirmPasswordEdit.Anchor = (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
		ConfirmPasswordEdit.Location = new Point(181, 90);
		ConfirmPasswordEdit.Margin = new Padding(3, 4, 3, 4);
		ConfirmPasswordEdit.Name = "asasas";
		ConfirmPasswordEdit.Properties.Appearance.Font = new Font("Tahoma", 10f);
		ConfirmPasswordEdit.Properties.Appearance.Options.UseFont = true;
		ConfirmPasswordEdit.Properties.PasswordChar = '*';
		ConfirmPasswordEdit.Size = new Size(251, 25);
		ConfirmPasswordEdit.TabIndex = 5;
		passwordLabel.Appearance.Font = new Font("Tahoma", 10f);
		passwordLabel.AutoSizeMode = LabelAutoSizeMode.None;
		passwordLabel.Location = new Point(14, 55);
		passwordLabel.Margin = new Padding(3, 4, 3, 4);
		passwordLabel.Name = "pass";
		passwordLabel.Size = new Size(160, 25);
		passwordLabel.TabIndex = 2;
		passwordLabel.Text = "Account:";
		NewPasswordEdit.Anchor = (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
		NewPasswordEdit.Location = new Point(181, 54);
		NewPasswordEdit.Margin = new Padding(3, 4, 3, 4);
		NewPasswordEdit.Name = "password";
		NewPasswordEdit.Properties.Appearance.Font = new Font("Tahoma", 10f);
		NewPasswordEdit.Properties.Appearance.Options.UseFont = true;
		NewPasswordEdit.Properties.PasswordChar = '*';
		NewPasswordEdit.Size = new Size(251, 25);
		NewPasswordEdit.TabIndex = 3;
		validateButton.Appearance.Font = new Font("Tahoma", 10f);
		validateButton.Appearance.Options.UseFont = true;
		validateButton.Image = (System.Drawing.Image)ImageResources4.GetBitmap17();
		validateButton.Location = new Point(12, 14);
		validateButton.Margin = new Padding(3, 4, 3, 4);
		validateButton.Name = "ValidateButton";
		validateButton.Size = new Size(110, 25);
		validateButton.TabIndex = 4;
		validateButton.Text = "&Validate";
		base.AutoScaleDimensions = new SizeF(7f, 16f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.CancelButton = RightButton;
		base.ClientSize = new Size(622, 216);
		base.Margin = new Padding(3, 5, 3, 5);
		base.Name = "mamma_do_mia";
		Text = "DBMS DBA Account Credentials";
		((System.ComponentModel.ISupportInitialize)ButtonPanel).EndInit();
		ButtonPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)ContentPanel).EndInit();
		ContentPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)NameEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)logCheckEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)ConfirmPasswordEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)NewPasswordEdit.Properties).EndInit();
		ResumeLayout(false);
	}
}
