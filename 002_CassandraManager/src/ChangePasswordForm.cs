/*
 * A dialog collects a user name and a new password typed twice, and shows two check boxes and a
 * log area, all placed on the panels the base dialog provides. The binder constructor builds the
 * controls first, then binds each one and adds a check to the primary view that sets cancel when
 * the two password entries differ. The getters only return the stored bindings.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal sealed class ChangePasswordForm : BaseDialog, IDataSource, IEntityBase
{
    private readonly ControlBinding userNameBinding;

    private readonly ControlBinding newPasswordBinding;

    private readonly ControlBinding confirmPasswordBinding;

    private readonly CheckBinding showPasswordBinding;

    private readonly CheckBinding applyAllBinding;

    private readonly ControlBinding logMemoBinding;

    private readonly INodeSource buttonBinding;

    private IContainer components;

    private LabelControl userNameLabel;

    public TextEdit UserNameEdit;

    private CheckEdit showPasswordCheck;

    private LabelControl newPasswordLabel;

    public TextEdit NewPasswordEdit;

    private LabelControl confirmPasswordLabel;

    public TextEdit ConfirmPasswordEdit;

    private ContentPanelControl logMemo;

    private LabelControl logLabel;

    private CheckEdit applyAllCheck;

    private SimpleButton actionButton;

    /// <summary>
    /// The stored bindings are assigned only in the other constructor, so with this one every
    /// getter returns null.
    /// </summary>
    public ChangePasswordForm()
    {
        InitializeComponent();
    }

    public ChangePasswordForm(ControlBinder binder, Form owner)
        : base(binder, owner)
    {
        // The controls must exist before binding; otherwise null edits would be passed to the
        // binder.
        InitializeComponent();
        userNameBinding = binder.BindText(UserNameEdit, null);
        newPasswordBinding = binder.BindText(NewPasswordEdit, null);
        confirmPasswordBinding = binder.BindText(ConfirmPasswordEdit, null);
        showPasswordBinding = binder.BindCheck(showPasswordCheck, null);
        applyAllBinding = binder.BindCheck(applyAllCheck, null);
        logMemoBinding = binder.BindField(logMemo, null);
        buttonBinding = binder.BindSimpleButton(actionButton);
        GetPrimaryView().AddVisitor(new VisitHandler(ValidatePasswords));
    }

    private void ValidatePasswords(INodeSource source, ref bool cancel)
    {
        // The comparison is ordinal and case-sensitive: "abc" against "ABC" fails, an error is
        // shown, focus returns to the new password box and cancel is set. Two empty fields count
        // as a match.
        if (NewPasswordEdit.Text != ConfirmPasswordEdit.Text)
        {
            MessageDialog messageDialog = new MessageDialog(Form.ActiveForm);
            messageDialog.ShowError(EmbeddedStringTable.GetString(1324696464));
            NewPasswordEdit.Select();
            cancel = true;
        }
    }

    public void SetTitleForState(bool state)
    {
        // A false state gives the same title that InitializeComponent sets as the default.
        Text = ((!state) ? EmbeddedStringTable.GetString(1324696420) : EmbeddedStringTable.GetString(1324696405));
    }

    [SpecialName]
    public ControlBinding GetUserNameBinding()
    {
        return userNameBinding;
    }

    [SpecialName]
    public ControlBinding GetNewPasswordBinding()
    {
        return newPasswordBinding;
    }

    [SpecialName]
    public ControlBinding GetConfirmPasswordBinding()
    {
        return confirmPasswordBinding;
    }

    [SpecialName]
    public CheckBinding GetShowPasswordBinding()
    {
        return showPasswordBinding;
    }

    [SpecialName]
    public CheckBinding GetApplyAllBinding()
    {
        return applyAllBinding;
    }

    [SpecialName]
    public ControlBinding GetLogMemoBinding()
    {
        return logMemoBinding;
    }

    [SpecialName]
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
    /// The BeginInit/EndInit and Suspend/ResumeLayout pairs enclose all property changes, so layout
    /// runs once when they are complete.
    /// </summary>
    private void InitializeComponent()
    {
        userNameLabel = new LabelControl();
        UserNameEdit = new TextEdit();
        showPasswordCheck = new CheckEdit();
        confirmPasswordLabel = new LabelControl();
        ConfirmPasswordEdit = new TextEdit();
        newPasswordLabel = new LabelControl();
        NewPasswordEdit = new TextEdit();
        applyAllCheck = new CheckEdit();
        logLabel = new LabelControl();
        logMemo = new ContentPanelControl();
        actionButton = new SimpleButton();
        ((ISupportInitialize)ButtonPanel).BeginInit();
        ButtonPanel.SuspendLayout();
        ((ISupportInitialize)ContentPanel).BeginInit();
        ContentPanel.SuspendLayout();
        ((ISupportInitialize)UserNameEdit.Properties).BeginInit();
        ((ISupportInitialize)showPasswordCheck.Properties).BeginInit();
        ((ISupportInitialize)ConfirmPasswordEdit.Properties).BeginInit();
        ((ISupportInitialize)NewPasswordEdit.Properties).BeginInit();
        ((ISupportInitialize)applyAllCheck.Properties).BeginInit();
        SuspendLayout();
        ButtonPanel.Appearance.BackColor = SystemColors.Control;
        ButtonPanel.Appearance.ForeColor = Color.FromArgb(40, 40, 40);
        ButtonPanel.Appearance.Options.UseBackColor = true;
        ButtonPanel.Appearance.Options.UseForeColor = true;
        ButtonPanel.Controls.Add(actionButton);
        ButtonPanel.Location = new Point(0, 384);
        ButtonPanel.Margin = new Padding(3, 5, 3, 5);
        ButtonPanel.Size = new Size(622, 50);
        ButtonPanel.Controls.SetChildIndex(RightButton, 0);
        ButtonPanel.Controls.SetChildIndex(LeftButton, 0);
        ButtonPanel.Controls.SetChildIndex(actionButton, 0);
        ContentPanel.Appearance.BackColor = Color.FromArgb(240, 240, 240);
        ContentPanel.Appearance.ForeColor = Color.FromArgb(40, 40, 40);
        ContentPanel.Appearance.Options.UseBackColor = true;
        ContentPanel.Appearance.Options.UseForeColor = true;
        ContentPanel.Controls.Add(logMemo);
        ContentPanel.Controls.Add(logLabel);
        ContentPanel.Controls.Add(applyAllCheck);
        ContentPanel.Controls.Add(newPasswordLabel);
        ContentPanel.Controls.Add(NewPasswordEdit);
        ContentPanel.Controls.Add(confirmPasswordLabel);
        ContentPanel.Controls.Add(ConfirmPasswordEdit);
        ContentPanel.Controls.Add(showPasswordCheck);
        ContentPanel.Controls.Add(userNameLabel);
        ContentPanel.Controls.Add(UserNameEdit);
        ContentPanel.Margin = new Padding(3, 5, 3, 5);
        ContentPanel.Size = new Size(622, 384);
        LeftButton.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        LeftButton.Appearance.Options.UseFont = true;
        LeftButton.Location = new Point(454, 14);
        LeftButton.LookAndFeel.UseDefaultLookAndFeel = false;
        LeftButton.Margin = new Padding(3, 4, 3, 4);
        RightButton.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        RightButton.Appearance.Options.UseFont = true;
        RightButton.DialogResult = DialogResult.Cancel;
        RightButton.Location = new Point(535, 14);
        RightButton.LookAndFeel.UseDefaultLookAndFeel = false;
        RightButton.Margin = new Padding(3, 4, 3, 4);
        userNameLabel.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        userNameLabel.Appearance.Options.UseFont = true;
        userNameLabel.AutoSizeMode = LabelAutoSizeMode.None;
        userNameLabel.Location = new Point(14, 20);
        userNameLabel.Margin = new Padding(3, 4, 3, 4);
        userNameLabel.Name = EmbeddedStringTable.GetString(1324649274);
        userNameLabel.Size = new Size(160, 25);
        userNameLabel.TabIndex = 0;
        userNameLabel.Text = EmbeddedStringTable.GetString(1324696389);
        UserNameEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        UserNameEdit.Location = new Point(181, 18);
        UserNameEdit.Margin = new Padding(3, 4, 3, 4);
        UserNameEdit.Name = EmbeddedStringTable.GetString(1324699342);
        UserNameEdit.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        UserNameEdit.Properties.Appearance.Options.UseFont = true;
        UserNameEdit.Size = new Size(427, 22);
        UserNameEdit.TabIndex = 1;
        showPasswordCheck.Location = new Point(178, 126);
        showPasswordCheck.Margin = new Padding(3, 4, 3, 4);
        showPasswordCheck.Name = EmbeddedStringTable.GetString(1324696373);
        showPasswordCheck.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        showPasswordCheck.Properties.Appearance.Options.UseFont = true;
        showPasswordCheck.Properties.Caption = EmbeddedStringTable.GetString(1324706431);
        showPasswordCheck.Size = new Size(377, 20);
        showPasswordCheck.TabIndex = 6;
        confirmPasswordLabel.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        confirmPasswordLabel.Appearance.Options.UseFont = true;
        confirmPasswordLabel.AutoSizeMode = LabelAutoSizeMode.None;
        confirmPasswordLabel.Location = new Point(14, 91);
        confirmPasswordLabel.Margin = new Padding(3, 4, 3, 4);
        confirmPasswordLabel.Name = EmbeddedStringTable.GetString(1324696359);
        confirmPasswordLabel.Size = new Size(160, 25);
        confirmPasswordLabel.TabIndex = 4;
        confirmPasswordLabel.Text = EmbeddedStringTable.GetString(1324696351);
        ConfirmPasswordEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        ConfirmPasswordEdit.Location = new Point(181, 90);
        ConfirmPasswordEdit.Margin = new Padding(3, 4, 3, 4);
        ConfirmPasswordEdit.Name = EmbeddedStringTable.GetString(1324696820);
        ConfirmPasswordEdit.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        ConfirmPasswordEdit.Properties.Appearance.Options.UseFont = true;
        ConfirmPasswordEdit.Properties.PasswordChar = '*';
        ConfirmPasswordEdit.Size = new Size(251, 22);
        ConfirmPasswordEdit.TabIndex = 5;
        newPasswordLabel.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        newPasswordLabel.Appearance.Options.UseFont = true;
        newPasswordLabel.AutoSizeMode = LabelAutoSizeMode.None;
        newPasswordLabel.Location = new Point(14, 55);
        newPasswordLabel.Margin = new Padding(3, 4, 3, 4);
        newPasswordLabel.Name = EmbeddedStringTable.GetString(1324643716);
        newPasswordLabel.Size = new Size(160, 25);
        newPasswordLabel.TabIndex = 2;
        newPasswordLabel.Text = EmbeddedStringTable.GetString(1324643703);
        NewPasswordEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        NewPasswordEdit.Location = new Point(181, 54);
        NewPasswordEdit.Margin = new Padding(3, 4, 3, 4);
        NewPasswordEdit.Name = EmbeddedStringTable.GetString(1324643684);
        NewPasswordEdit.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        NewPasswordEdit.Properties.Appearance.Options.UseFont = true;
        NewPasswordEdit.Properties.PasswordChar = '*';
        NewPasswordEdit.Size = new Size(251, 22);
        NewPasswordEdit.TabIndex = 3;
        applyAllCheck.Location = new Point(178, 159);
        applyAllCheck.Margin = new Padding(3, 4, 3, 4);
        applyAllCheck.Name = EmbeddedStringTable.GetString(1324696812);
        applyAllCheck.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        applyAllCheck.Properties.Appearance.Options.UseFont = true;
        applyAllCheck.Properties.Caption = EmbeddedStringTable.GetString(1324706415);
        applyAllCheck.Size = new Size(377, 20);
        applyAllCheck.TabIndex = 7;
        logLabel.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        logLabel.Appearance.Options.UseFont = true;
        logLabel.AutoSizeMode = LabelAutoSizeMode.None;
        logLabel.Location = new Point(14, 192);
        logLabel.Margin = new Padding(3, 4, 3, 4);
        logLabel.Name = EmbeddedStringTable.GetString(1324699440);
        logLabel.Size = new Size(160, 25);
        logLabel.TabIndex = 8;
        logLabel.Text = EmbeddedStringTable.GetString(1324659427);
        logMemo.BackColor = SystemColors.ControlLightLight;
        logMemo.Font = new Font(EmbeddedStringTable.GetString(1324672742), 10f);
        logMemo.SetLineNumbersVisible(false);
        logMemo.Location = new Point(181, 192);
        logMemo.Margin = new Padding(5);
        logMemo.Name = EmbeddedStringTable.GetString(1324699410);
        logMemo.SetReadOnlyState(false);
        logMemo.SetText(string.Empty);
        logMemo.Size = new Size(426, 172);
        logMemo.TabIndex = 9;
        actionButton.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        actionButton.Appearance.Options.UseFont = true;
        actionButton.ImageOptions.Image = ImageResources4.GetBitmap17();
        actionButton.Location = new Point(12, 14);
        actionButton.Margin = new Padding(3, 4, 3, 4);
        actionButton.Name = EmbeddedStringTable.GetString(1324699158);
        actionButton.Size = new Size(110, 25);
        actionButton.TabIndex = 5;
        actionButton.Text = EmbeddedStringTable.GetString(1324699143);
        base.AutoScaleDimensions = new SizeF(7f, 16f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.CancelButton = RightButton;
        base.ClientSize = new Size(622, 434);
        base.Margin = new Padding(3, 5, 3, 5);
        base.Name = EmbeddedStringTable.GetString(1324696799);
        Text = EmbeddedStringTable.GetString(1324696420);
        ((ISupportInitialize)ButtonPanel).EndInit();
        ButtonPanel.ResumeLayout(false);
        ((ISupportInitialize)ContentPanel).EndInit();
        ContentPanel.ResumeLayout(false);
        ((ISupportInitialize)UserNameEdit.Properties).EndInit();
        ((ISupportInitialize)showPasswordCheck.Properties).EndInit();
        ((ISupportInitialize)ConfirmPasswordEdit.Properties).EndInit();
        ((ISupportInitialize)NewPasswordEdit.Properties).EndInit();
        ((ISupportInitialize)applyAllCheck.Properties).EndInit();
        ResumeLayout(false);
    }
}
