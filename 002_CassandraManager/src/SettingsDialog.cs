/*
 * A modal settings dialog on top of a navigation dialog with General and Advanced pages. The
 * binding constructor creates the controls first, then hands each check box, combo and button to a
 * ControlBinder, and the getters return the resulting bindings. A paged/user radio pair is read
 * and written through IsPaged and SetPaged. Confirm handlers added with AddReport are asked on
 * every close and can cancel it. Activate shows the dialog modally and Deactivate closes it.
 */
using FastColoredTextBoxNS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;

class SettingsDialog : NavigationDialog, IPageEditor, IEntityBase
{
    private INodeSource primaryView;

    private INodeSource secondaryView;
    private CheckBinding firstColumnDef;

    private CheckBinding secondColumnDef;
    private IStringListStore firstNames;

    private readonly CheckBinding thirdColumnDef;

    private readonly IStringListStore secondNames;

    private readonly IStringListStore thirdNames;

    private readonly CheckBinding fourthColumnDef;
    /// <summary>
    /// A multicast delegate, changed only by compare-exchange in AddReport and RemoveReport and
    /// read in FormClosing. It is null when no handler is registered.
    /// </summary>
    private ConfirmResultHandler confirmHandlers;

    private System.ComponentModel.IContainer components;

    private DevExpress.XtraEditors.CheckEdit firstOptionCheck;

    private DevExpress.XtraEditors.CheckEdit secondOptionCheck;

    public DevExpress.XtraTab.XtraTabPage GeneralPage;

    public System.Windows.Forms.GroupBox ExtrasGroup;

    private DevExpress.XtraEditors.CheckEdit userRadio;

    private DevExpress.XtraEditors.CheckEdit pagedRadio;

    protected DevExpress.XtraEditors.CheckEdit SecondaryOption;

    private DevExpress.XtraEditors.ComboBoxEdit secondNamesCombo;

    private DevExpress.XtraEditors.LabelControl secondNamesLabel;

    public DevExpress.XtraTab.XtraTabPage AdvancedPage;

    private DevExpress.XtraEditors.ComboBoxEdit thirdNamesCombo;

    private DevExpress.XtraEditors.LabelControl thirdNamesLabel;

    protected DevExpress.XtraEditors.CheckEdit advancedOption;

    private DevExpress.XtraEditors.LabelControl noteLabel;

    /// <summary>
    /// Builds the controls only. No binder runs, so every binding getter returns null.
    /// </summary>
    public SettingsDialog()
    {
        InitializeComponent();
    }

    /// <summary>
    /// InitializeComponent must run before binding because it creates the controls passed to the
    /// binder. firstNames is not bound here; it stays null until SetCurrentSelection sets it.
    /// </summary>
    public SettingsDialog(ControlBinder binder)
    {
        if (binder == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324640810));
        }

        InitializeComponent();
        SetFirstColumnDef(binder.BindCheck(firstOptionCheck, null));
        SetSecondColumnDef(binder.BindCheck(secondOptionCheck, null));
        thirdColumnDef = binder.BindCheck(SecondaryOption, null);
        secondNames = binder.BindCombo(secondNamesCombo, null);
        thirdNames = binder.BindCombo(thirdNamesCombo, null);
        fourthColumnDef = binder.BindCheck(advancedOption, null);
        SetPrimaryView(binder.BindSimpleButton(primaryButton));
        SetSecondaryView(binder.BindSimpleButton(secondaryButton));
        // The caption depends on the account running the process. It is the current user name
        // placed between two table strings.
        userRadio.Text = EmbeddedStringTable.GetString(1324640791) + Environment.UserName + EmbeddedStringTable.GetString(1324673698);
    }

    public void Activate()
    {
        // ShowDialog blocks until the form closes, so Activate returns only after Deactivate or
        // the user closes it.
        ShowDialog();
    }

    public void Deactivate()
    {
        Close();
    }

    private void SettingsDialog_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
        // With no handlers the close always proceeds. With several handlers, each runs in turn and
        // the out value left by the last one decides, so an earlier refusal is overwritten.
        if (confirmHandlers != null)
        {
            confirmHandlers(out var confirmed);
            e.Cancel = !confirmed;
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public INodeSource GetPrimaryView()
    {
        return primaryView;
    }

    private void SetPrimaryView(INodeSource value)
    {
        primaryView = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public INodeSource GetSecondaryView()
    {
        return secondaryView;
    }

    private void SetSecondaryView(INodeSource value)
    {
        secondaryView = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public CheckBinding GetFirstColumnDef()
    {
        return firstColumnDef;
    }

    private void SetFirstColumnDef(CheckBinding value)
    {
        firstColumnDef = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public CheckBinding GetSecondColumnDef()
    {
        return secondColumnDef;
    }

    private void SetSecondColumnDef(CheckBinding value)
    {
        secondColumnDef = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public IStringListStore GetFirstNames()
    {
        return firstNames;
    }

    protected void SetCurrentSelection(IStringListStore value)
    {
        firstNames = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public CheckBinding GetThirdColumnDef()
    {
        return thirdColumnDef;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public IStringListStore GetSecondNames()
    {
        return secondNames;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public IStringListStore GetThirdNames()
    {
        return thirdNames;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public CheckBinding GetFourthColumnDef()
    {
        return fourthColumnDef;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsPaged()
    {
        // pagedRadio and userRadio share RadioGroupIndex 95 and so act as a pair. pagedRadio
        // starts checked.
        return pagedRadio.Checked;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetPaged(bool value)
    {
        // Both boxes are set explicitly, keeping exactly one checked whichever value is passed.
        pagedRadio.Checked = value;
        userRadio.Checked = !value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddReport(ConfirmResultHandler handler)
    {
        // A lock-free add: it combines the handler with the value read, then swaps only if the
        // field still holds that value. If another thread changed the field in between, the swap
        // fails, current gets the newer value and the loop retries. For example, with handlers A
        // then B racing, one swap fails and retries on top of the other, so the field ends as A+B
        // rather than losing one.
        ConfirmResultHandler previous;
        ConfirmResultHandler current = confirmHandlers;
        do
        {
            previous = current;
            ConfirmResultHandler combined = (ConfirmResultHandler)Delegate.Combine(previous, handler);
            current = Interlocked.CompareExchange(ref confirmHandlers, combined, previous);
        }
        while (current != previous);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveReport(ConfirmResultHandler handler)
    {
        // The same retry loop as AddReport. Removing a handler that is not present yields the same
        // delegate, so the swap is harmless. Removing the last handler leaves null, which makes
        // FormClosing skip confirmation.
        ConfirmResultHandler previous;
        ConfirmResultHandler current = confirmHandlers;
        do
        {
            previous = current;
            ConfirmResultHandler remaining = (ConfirmResultHandler)Delegate.Remove(previous, handler);
            current = Interlocked.CompareExchange(ref confirmHandlers, remaining, previous);
        }
        while (current != previous);
    }

    protected override void Dispose(bool disposing)
    {
        // Designer components are released only on an explicit Dispose, not from a finalizer.
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Every inherited and new control is put into BeginInit and SuspendLayout before its
    /// properties are set, then released in matching EndInit and ResumeLayout calls at the end. The
    /// third names combo and its label start hidden. Pressing Escape triggers secondaryButton as
    /// the CancelButton, and the FormClosing handler is attached here.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsDialog));
        GeneralPage = new DevExpress.XtraTab.XtraTabPage();
        firstOptionCheck = new DevExpress.XtraEditors.CheckEdit();
        secondOptionCheck = new DevExpress.XtraEditors.CheckEdit();
        ExtrasGroup = new System.Windows.Forms.GroupBox();
        userRadio = new DevExpress.XtraEditors.CheckEdit();
        pagedRadio = new DevExpress.XtraEditors.CheckEdit();
        SecondaryOption = new DevExpress.XtraEditors.CheckEdit();
        AdvancedPage = new DevExpress.XtraTab.XtraTabPage();
        advancedOption = new DevExpress.XtraEditors.CheckEdit();
        thirdNamesCombo = new DevExpress.XtraEditors.ComboBoxEdit();
        thirdNamesLabel = new DevExpress.XtraEditors.LabelControl();
        secondNamesCombo = new DevExpress.XtraEditors.ComboBoxEdit();
        secondNamesLabel = new DevExpress.XtraEditors.LabelControl();
        noteLabel = new DevExpress.XtraEditors.LabelControl();
        ((System.ComponentModel.ISupportInitialize)bottomPanel).BeginInit();
        ((System.Windows.Forms.Control)bottomPanel).SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)mainSplitContainer).BeginInit();
        ((System.Windows.Forms.Control)mainSplitContainer).SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)contentPanel).BeginInit();
        ((System.Windows.Forms.Control)contentPanel).SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)navigationTree).BeginInit();
        ((System.ComponentModel.ISupportInitialize)pageImages).BeginInit();
        ((System.ComponentModel.ISupportInitialize)tabControl).BeginInit();
        ((System.Windows.Forms.Control)tabControl).SuspendLayout();
        ((System.Windows.Forms.Control)firstTabPage).SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)buttonsPanel).BeginInit();
        ((System.Windows.Forms.Control)buttonsPanel).SuspendLayout();
        ((System.Windows.Forms.Control)GeneralPage).SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)firstOptionCheck.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)secondOptionCheck.Properties).BeginInit();
        ((System.Windows.Forms.Control)ExtrasGroup).SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)userRadio.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)pagedRadio.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)SecondaryOption.Properties).BeginInit();
        ((System.Windows.Forms.Control)AdvancedPage).SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)advancedOption.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)thirdNamesCombo.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)secondNamesCombo.Properties).BeginInit();
        SuspendLayout();
        ((System.Windows.Forms.Control)bottomPanel).Location = new System.Drawing.Point(0, 343);
        ((System.Windows.Forms.Control)bottomPanel).Size = new System.Drawing.Size(623, 50);
        ((System.Windows.Forms.Control)mainSplitContainer).Size = new System.Drawing.Size(623, 343);
        ((System.Windows.Forms.Control)contentPanel).Location = new System.Drawing.Point(170, 0);
        ((System.Windows.Forms.Control)contentPanel).Size = new System.Drawing.Size(453, 343);
        ((System.Windows.Forms.Control)navigationTree).Size = new System.Drawing.Size(170, 343);
        pageImages.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject(EmbeddedStringTable.GetString(1324671955));
        pageImages.Images.SetKeyName(1, EmbeddedStringTable.GetString(1324641265));
        pageImages.Images.SetKeyName(2, EmbeddedStringTable.GetString(1324641251));
        pageImages.Images.SetKeyName(3, EmbeddedStringTable.GetString(1324641236));
        tabControl.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        tabControl.Appearance.Options.UseFont = true;
        tabControl.AppearancePage.Header.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        tabControl.AppearancePage.Header.Options.UseFont = true;
        ((System.Windows.Forms.Control)tabControl).Size = new System.Drawing.Size(453, 343);
        tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[2] { GeneralPage, AdvancedPage });
        ((System.Windows.Forms.Control.ControlCollection)tabControl.Controls).SetChildIndex(AdvancedPage, 0);
        ((System.Windows.Forms.Control.ControlCollection)tabControl.Controls).SetChildIndex(GeneralPage, 0);
        ((System.Windows.Forms.Control.ControlCollection)tabControl.Controls).SetChildIndex(firstTabPage, 0);
        ((System.Windows.Forms.Control)firstTabPage).Controls.Add(SecondaryOption);
        ((System.Windows.Forms.Control)firstTabPage).Controls.Add(ExtrasGroup);
        ((System.Windows.Forms.Control)firstTabPage).Controls.Add(secondOptionCheck);
        firstTabPage.ImageIndex = 2;
        firstTabPage.Size = new System.Drawing.Size(453, 318);
        ((System.Windows.Forms.Control)firstTabPage).Text = EmbeddedStringTable.GetString(1324641231);
        ((System.Windows.Forms.Control)buttonsPanel).Location = new System.Drawing.Point(317, 2);
        ((System.Windows.Forms.Control)buttonsPanel).Size = new System.Drawing.Size(306, 48);
        primaryButton.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        primaryButton.Appearance.Options.UseFont = true;
        primaryButton.DialogResult = System.Windows.Forms.DialogResult.None;
        ((System.Windows.Forms.Control)primaryButton).Location = new System.Drawing.Point(57, 11);
        primaryButton.LookAndFeel.SkinName = EmbeddedStringTable.GetString(1324671804);
        secondaryButton.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        secondaryButton.Appearance.Options.UseFont = true;
        ((System.Windows.Forms.Control)secondaryButton).Location = new System.Drawing.Point(138, 11);
        thirdButton.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        thirdButton.Appearance.Options.UseFont = true;
        ((System.Windows.Forms.Control)thirdButton).Location = new System.Drawing.Point(219, 11);
        ((System.Windows.Forms.Control)GeneralPage).Controls.Add(firstOptionCheck);
        GeneralPage.ImageIndex = 2;
        ((System.Windows.Forms.Control)GeneralPage).Name = EmbeddedStringTable.GetString(1324641185);
        GeneralPage.Size = new System.Drawing.Size(312, 243);
        ((System.Windows.Forms.Control)GeneralPage).Text = EmbeddedStringTable.GetString(1324641175);
        ((System.Windows.Forms.Control)firstOptionCheck).Location = new System.Drawing.Point(12, 12);
        ((System.Windows.Forms.Control)firstOptionCheck).Name = EmbeddedStringTable.GetString(1324641163);
        firstOptionCheck.Properties.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        firstOptionCheck.Properties.Appearance.Options.UseFont = true;
        firstOptionCheck.Properties.Caption = EmbeddedStringTable.GetString(1324641151);
        ((System.Windows.Forms.Control)firstOptionCheck).Size = new System.Drawing.Size(329, 21);
        ((System.Windows.Forms.Control)firstOptionCheck).TabIndex = 8;
        ((System.Windows.Forms.Control)secondOptionCheck).Location = new System.Drawing.Point(12, 12);
        ((System.Windows.Forms.Control)secondOptionCheck).Name = EmbeddedStringTable.GetString(1324641093);
        secondOptionCheck.Properties.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        secondOptionCheck.Properties.Appearance.Options.UseFont = true;
        secondOptionCheck.Properties.Caption = EmbeddedStringTable.GetString(1324641083);
        ((System.Windows.Forms.Control)secondOptionCheck).Size = new System.Drawing.Size(329, 21);
        ((System.Windows.Forms.Control)secondOptionCheck).TabIndex = 9;
        ((System.Windows.Forms.Control)ExtrasGroup).BackColor = System.Drawing.SystemColors.ControlLightLight;
        ((System.Windows.Forms.Control)ExtrasGroup).Controls.Add(userRadio);
        ((System.Windows.Forms.Control)ExtrasGroup).Controls.Add(pagedRadio);
        ((System.Windows.Forms.Control)ExtrasGroup).Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        ((System.Windows.Forms.Control)ExtrasGroup).Location = new System.Drawing.Point(12, 108);
        ((System.Windows.Forms.Control)ExtrasGroup).Name = EmbeddedStringTable.GetString(1324641050);
        ((System.Windows.Forms.Control)ExtrasGroup).Size = new System.Drawing.Size(429, 81);
        ((System.Windows.Forms.Control)ExtrasGroup).TabIndex = 18;
        ExtrasGroup.TabStop = false;
        ((System.Windows.Forms.Control)ExtrasGroup).Text = EmbeddedStringTable.GetString(1324641525);
        ((System.Windows.Forms.Control)userRadio).Location = new System.Drawing.Point(6, 49);
        ((System.Windows.Forms.Control)userRadio).Name = EmbeddedStringTable.GetString(1324641500);
        userRadio.Properties.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        userRadio.Properties.Appearance.Options.UseFont = true;
        userRadio.Properties.Caption = EmbeddedStringTable.GetString(1324641462);
        userRadio.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;
        userRadio.Properties.RadioGroupIndex = 95;
        ((System.Windows.Forms.Control)userRadio).Size = new System.Drawing.Size(415, 21);
        ((System.Windows.Forms.Control)userRadio).TabIndex = 17;
        userRadio.TabStop = false;
        pagedRadio.EditValue = true;
        ((System.Windows.Forms.Control)pagedRadio).Location = new System.Drawing.Point(6, 22);
        ((System.Windows.Forms.Control)pagedRadio).Name = EmbeddedStringTable.GetString(1324641454);
        pagedRadio.Properties.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        pagedRadio.Properties.Appearance.Options.UseFont = true;
        pagedRadio.Properties.Caption = EmbeddedStringTable.GetString(1324641415);
        pagedRadio.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;
        pagedRadio.Properties.RadioGroupIndex = 95;
        ((System.Windows.Forms.Control)pagedRadio).Size = new System.Drawing.Size(415, 21);
        ((System.Windows.Forms.Control)pagedRadio).TabIndex = 16;
        ((System.Windows.Forms.Control)SecondaryOption).Location = new System.Drawing.Point(12, 195);
        ((System.Windows.Forms.Control)SecondaryOption).Name = EmbeddedStringTable.GetString(1324641367);
        SecondaryOption.Properties.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        SecondaryOption.Properties.Appearance.Options.UseFont = true;
        SecondaryOption.Properties.Caption = EmbeddedStringTable.GetString(1324641330);
        ((System.Windows.Forms.Control)SecondaryOption).Size = new System.Drawing.Size(329, 21);
        ((System.Windows.Forms.Control)SecondaryOption).TabIndex = 19;
        ((System.Windows.Forms.Control)AdvancedPage).Controls.Add(noteLabel);
        ((System.Windows.Forms.Control)AdvancedPage).Controls.Add(advancedOption);
        ((System.Windows.Forms.Control)AdvancedPage).Controls.Add(thirdNamesCombo);
        ((System.Windows.Forms.Control)AdvancedPage).Controls.Add(thirdNamesLabel);
        ((System.Windows.Forms.Control)AdvancedPage).Controls.Add(secondNamesCombo);
        ((System.Windows.Forms.Control)AdvancedPage).Controls.Add(secondNamesLabel);
        AdvancedPage.ImageIndex = 3;
        ((System.Windows.Forms.Control)AdvancedPage).Name = EmbeddedStringTable.GetString(1324641296);
        AdvancedPage.Size = new System.Drawing.Size(453, 318);
        ((System.Windows.Forms.Control)AdvancedPage).Text = EmbeddedStringTable.GetString(1324641286);
        ((System.Windows.Forms.Control)advancedOption).Location = new System.Drawing.Point(10, 71);
        ((System.Windows.Forms.Control)advancedOption).Name = EmbeddedStringTable.GetString(1324641789);
        advancedOption.Properties.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        advancedOption.Properties.Appearance.Options.UseFont = true;
        advancedOption.Properties.Caption = EmbeddedStringTable.GetString(1324641750);
        ((System.Windows.Forms.Control)advancedOption).Size = new System.Drawing.Size(431, 21);
        ((System.Windows.Forms.Control)advancedOption).TabIndex = 9;
        ((System.Windows.Forms.Control)thirdNamesCombo).Location = new System.Drawing.Point(115, 43);
        ((System.Windows.Forms.Control)thirdNamesCombo).Name = EmbeddedStringTable.GetString(1324641708);
        thirdNamesCombo.Properties.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        thirdNamesCombo.Properties.Appearance.Options.UseFont = true;
        thirdNamesCombo.Properties.AppearanceDropDown.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        thirdNamesCombo.Properties.AppearanceDropDown.Options.UseFont = true;
        thirdNamesCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        thirdNamesCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        ((System.Windows.Forms.Control)thirdNamesCombo).Size = new System.Drawing.Size(57, 25);
        ((System.Windows.Forms.Control)thirdNamesCombo).TabIndex = 5;
        ((System.Windows.Forms.Control)thirdNamesCombo).Visible = false;
        thirdNamesLabel.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        thirdNamesLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        ((System.Windows.Forms.Control)thirdNamesLabel).Location = new System.Drawing.Point(12, 45);
        ((System.Windows.Forms.Control)thirdNamesLabel).Name = EmbeddedStringTable.GetString(1324641695);
        ((System.Windows.Forms.Control)thirdNamesLabel).Size = new System.Drawing.Size(88, 20);
        ((System.Windows.Forms.Control)thirdNamesLabel).TabIndex = 4;
        ((System.Windows.Forms.Control)thirdNamesLabel).Text = EmbeddedStringTable.GetString(1324641678);
        ((System.Windows.Forms.Control)thirdNamesLabel).Visible = false;
        ((System.Windows.Forms.Control)secondNamesCombo).Location = new System.Drawing.Point(115, 12);
        ((System.Windows.Forms.Control)secondNamesCombo).Name = EmbeddedStringTable.GetString(1324641662);
        secondNamesCombo.Properties.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        secondNamesCombo.Properties.Appearance.Options.UseFont = true;
        secondNamesCombo.Properties.AppearanceDropDown.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        secondNamesCombo.Properties.AppearanceDropDown.Options.UseFont = true;
        secondNamesCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        secondNamesCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        ((System.Windows.Forms.Control)secondNamesCombo).Size = new System.Drawing.Size(125, 25);
        ((System.Windows.Forms.Control)secondNamesCombo).TabIndex = 3;
        secondNamesLabel.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        secondNamesLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        ((System.Windows.Forms.Control)secondNamesLabel).Location = new System.Drawing.Point(12, 14);
        ((System.Windows.Forms.Control)secondNamesLabel).Name = EmbeddedStringTable.GetString(1324641619);
        ((System.Windows.Forms.Control)secondNamesLabel).Size = new System.Drawing.Size(88, 20);
        ((System.Windows.Forms.Control)secondNamesLabel).TabIndex = 2;
        ((System.Windows.Forms.Control)secondNamesLabel).Text = EmbeddedStringTable.GetString(1324641630);
        noteLabel.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        noteLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        ((System.Windows.Forms.Control)noteLabel).Location = new System.Drawing.Point(12, 296);
        ((System.Windows.Forms.Control)noteLabel).Name = EmbeddedStringTable.GetString(1324641587);
        ((System.Windows.Forms.Control)noteLabel).Size = new System.Drawing.Size(429, 20);
        ((System.Windows.Forms.Control)noteLabel).TabIndex = 14;
        ((System.Windows.Forms.Control)noteLabel).Text = EmbeddedStringTable.GetString(1324641576);
        base.CancelButton = secondaryButton;
        base.ClientSize = new System.Drawing.Size(623, 393);
        base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        base.Name = EmbeddedStringTable.GetString(1324642026);
        base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = EmbeddedStringTable.GetString(1324659427);
        base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(SettingsDialog_FormClosing);
        ((System.ComponentModel.ISupportInitialize)bottomPanel).EndInit();
        ((System.Windows.Forms.Control)bottomPanel).ResumeLayout(performLayout: false);
        ((System.ComponentModel.ISupportInitialize)mainSplitContainer).EndInit();
        ((System.Windows.Forms.Control)mainSplitContainer).ResumeLayout(performLayout: false);
        ((System.ComponentModel.ISupportInitialize)contentPanel).EndInit();
        ((System.Windows.Forms.Control)contentPanel).ResumeLayout(performLayout: false);
        ((System.ComponentModel.ISupportInitialize)navigationTree).EndInit();
        ((System.ComponentModel.ISupportInitialize)pageImages).EndInit();
        ((System.ComponentModel.ISupportInitialize)tabControl).EndInit();
        ((System.Windows.Forms.Control)tabControl).ResumeLayout(performLayout: false);
        ((System.Windows.Forms.Control)firstTabPage).ResumeLayout(performLayout: false);
        ((System.ComponentModel.ISupportInitialize)buttonsPanel).EndInit();
        ((System.Windows.Forms.Control)buttonsPanel).ResumeLayout(performLayout: false);
        ((System.Windows.Forms.Control)GeneralPage).ResumeLayout(performLayout: false);
        ((System.ComponentModel.ISupportInitialize)firstOptionCheck.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)secondOptionCheck.Properties).EndInit();
        ((System.Windows.Forms.Control)ExtrasGroup).ResumeLayout(performLayout: false);
        ((System.ComponentModel.ISupportInitialize)userRadio.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)pagedRadio.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)SecondaryOption.Properties).EndInit();
        ((System.Windows.Forms.Control)AdvancedPage).ResumeLayout(performLayout: false);
        ((System.ComponentModel.ISupportInitialize)advancedOption.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)thirdNamesCombo.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)secondNamesCombo.Properties).EndInit();
        ResumeLayout(false);
    }
}
