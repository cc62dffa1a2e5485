/*
 * Ties a query editor's parts to the matching settings bindings and undoes them on detach, keeps
 * the stored host list and the editor's history in step, and bridges a form controller's events to
 * a progress reporter. License records come from calls that hand an embedded stream and a string
 * key to the lookup table from ResourceLoader, and are then read through getters and flag tests. A
 * package manifest holds five required values, a menu sink opens a formatter's help address, and a
 * named entity adds nothing to its base. In both the view and the bridge, each handler added in
 * the constructor is removed again on teardown, so no subscription outlives the object.
 */
using System;

/// <summary>
/// Pairs an IQueryEditor, reached through GetFirst, with an IConfigSource, reached through
/// GetSecond. Each of the 31 bindings made in the constructor has a matching line in Detach: the
/// two result panels are refreshed there, and each of the other 29 members is unbound.
/// </summary>
internal sealed class SessionView : BindingBase<IQueryEditor, IConfigSource>, IBindable, IProviderPair<IQueryEditor, IConfigSource> {
    public SessionView(IQueryEditor editor, IConfigSource config) : base(editor, config) {
        // Detach undoes these bindings one member per line, so a member added here needs a
        // matching Refresh or Unbind line there.
        IQueryEditor source = GetFirst();
        IConfigSource target = GetSecond();

        // The two result panels use BindingExtensions2.BindTo and all other panels use
        // BindingExtensions.Bind. Keep each panel with the same helper if you reorder these lines.
        // Each member goes to the control of its kind on its page, whatever the designer's caption:
        // the connection test to the hosts page's button, the SSH settings and test to the SSH
        // panel's page, the SSL and certificate settings to the last page.
        BindingExtensions2.BindTo(source.GetPrimaryResult(), target.GetBrowseKeyAction());
        BindingExtensions2.BindTo(source.GetSecondaryResult(), target.GetTestAction());
        BindingExtensions.Bind(source.GetParameters(), target.GetProfileBinding());
        BindingExtensions.Bind(source.GetParameterEditor(), target.GetNameBinding());
        BindingExtensions.Bind(source.GetTimings(), target.GetPortBinding());
        BindingExtensions.Bind(source.GetRowItems(), target.GetUseCredentialsBinding());
        BindingExtensions.Bind(source.GetTextEditor(), target.GetUserNameBinding());
        BindingExtensions.Bind(source.GetOutputEditor(), target.GetPasswordBinding());
        BindingExtensions.Bind(source.GetSnippetItems(), target.GetSavePasswordBinding());
        BindingExtensions.Bind(source.GetCompletionItems(), target.GetUseSslBinding());
        BindingExtensions.Bind(source.GetHoverEditor(), target.GetKeyspaceBinding());
        BindingExtensions.Bind(source.GetWatchItems(), target.GetCompressionBinding());
        BindingExtensions.Bind(source.GetSyntaxTree(), target.GetTimeoutBinding());
        BindingExtensions.Bind(source.GetResultSource(), target.GetConsistencyBinding());
        BindingExtensions.Bind(source.GetCursor(), target.GetColorBinding());
        BindingExtensions.Bind(source.GetErrorItems(), target.GetUseSshBinding());
        BindingExtensions.Bind(source.GetErrorEditor(), target.GetSshHostBinding());
        BindingExtensions.Bind(source.GetStatistics(), target.GetSshPortBinding());
        BindingExtensions.Bind(source.GetFindEditor(), target.GetSshUserBinding());
        BindingExtensions.Bind(source.GetReplaceEditor(), target.GetSshPasswordBinding());
        BindingExtensions.Bind(source.GetMarkerItems(), target.GetSshUseKeyBinding());
        BindingExtensions.Bind(source.GetGutterEditor(), target.GetSshKeyFileBinding());
        BindingExtensions.Bind(source.GetScrollEditor(), target.GetDataCenterBinding());
        BindingExtensions.Bind(source.GetWatchList(), target.GetProtocolBinding());
        BindingExtensions.Bind(source.GetLineItems(), target.GetSshSavePasswordBinding());
        BindingExtensions.Bind(source.GetTokenItems(), target.GetReadOnlyBinding());
        BindingExtensions.Bind(source.GetTokenEditor(), target.GetCommentBinding());
        BindingExtensions.Bind(source.GetIndentEditor(), target.GetGroupBinding());
        BindingExtensions.Bind(source.GetFoldItems(), target.GetUseCertificateBinding());
        BindingExtensions.Bind(source.GetFoldEditor(), target.GetCertificatePathBinding());
        BindingExtensions.Bind(source.GetBreakpointEditor(), target.GetCertificatePasswordBinding());

        // When the settings refresh, the stored history is pulled back into the editor. This is
        // the reverse of LoadFromModel, which pushes the editor's history out to the settings.
        target.AddRefreshRequested(new Refresher(SyncHistory));
    }

    /// <summary>
    /// Copies the settings' host list into the editor's history. It runs whenever the config source
    /// raises its refresh event, so hosts changed on the settings side reach the editor.
    /// </summary>
    private void SyncHistory() {
        GetFirst().SetHistory(GetSecond().GetHosts());
    }

    protected override void LoadFromModel() {
        IQueryEditor source = GetFirst();
        IConfigSource target = GetSecond();
        // The title is set from the running flag first. Then the history is set as the host list,
        // and the warnings are added after it.
        target.UpdateTitle(source.IsRunning());
        target.SetHosts(source.GetHistory());
        target.AddHosts(source.GetWarnings());
    }

    protected override void Detach() {
        // Base teardown runs before the refresh handler is removed. A new Refresher over the same
        // method equals the one added in the constructor, because delegates compare by target and
        // method.
        base.Detach();
        GetSecond().RemoveRefreshRequested(new Refresher(SyncHistory));

        IQueryEditor editor = GetFirst();
        // The result panels were bound with BindTo, and they are refreshed rather than unbound.
        // The Unbind calls that follow mirror the Bind calls in the constructor.
        editor.GetPrimaryResult().Refresh();
        editor.GetSecondaryResult().Refresh();
        editor.GetParameters().Unbind();
        editor.GetParameterEditor().Unbind();
        editor.GetTimings().Unbind();
        editor.GetRowItems().Unbind();
        editor.GetTextEditor().Unbind();
        editor.GetOutputEditor().Unbind();
        editor.GetSnippetItems().Unbind();
        editor.GetCompletionItems().Unbind();
        editor.GetHoverEditor().Unbind();
        editor.GetWatchItems().Unbind();
        editor.GetSyntaxTree().Unbind();
        editor.GetResultSource().Unbind();
        editor.GetCursor().Unbind();
        editor.GetErrorItems().Unbind();
        editor.GetErrorEditor().Unbind();
        editor.GetStatistics().Unbind();
        editor.GetFindEditor().Unbind();
        editor.GetReplaceEditor().Unbind();
        editor.GetMarkerItems().Unbind();
        editor.GetGutterEditor().Unbind();
        editor.GetScrollEditor().Unbind();
        editor.GetWatchList().Unbind();
        editor.GetLineItems().Unbind();
        editor.GetTokenItems().Unbind();
        editor.GetTokenEditor().Unbind();
        editor.GetIndentEditor().Unbind();
        editor.GetFoldItems().Unbind();
        editor.GetFoldEditor().Unbind();
        editor.GetBreakpointEditor().Unbind();
    }
}

/// <summary>
/// License record whose fields can be written only by its private setters and ReadStoredValues.
/// Callers obtain instances from the static factories, which cast whatever the lookup table's
/// Invoke returns, because the constructor is private.
/// </summary>
public sealed class LicenseInfo {
    bool active;
    string key;
    FeatureFlags flags;
    DisplayMode edition;
    DateTime issueDate;
    bool verified;
    DateTime lastChecked;

    private LicenseInfo() {
        // Only the key, issue date and last-checked time are filled here. Active, flags, edition
        // and verified keep their type defaults.
        ReadStoredValues(ref key, ref issueDate, ref lastChecked);
    }

    public static LicenseInfo Load() {
        // Load and LoadBackup differ only in the key string passed to Invoke, and both pass a null
        // argument array. A returned object of another type makes the cast throw
        // InvalidCastException.
        return (LicenseInfo)ResourceLoader.GetLookupTable().Invoke(ResourceLoader.GetEmbeddedStream(), "cemO6g=t9,", null);
    }

    public static LicenseInfo LoadBackup() {
        return (LicenseInfo)ResourceLoader.GetLookupTable().Invoke(ResourceLoader.GetEmbeddedStream(), "k24tMg=t9%", null);
    }

    public static LicenseInfo CreateLicense(string key, FeatureFlags flags, DisplayMode edition, DateTime issueDate) {
        // Arguments are packed as key, flags, edition, issue date. CreateEvaluation uses the same
        // order, so the two factories differ only in the key string.
        object[] args = new object[4] {key, flags, edition, issueDate};
        return (LicenseInfo)ResourceLoader.GetLookupTable().Invoke(ResourceLoader.GetEmbeddedStream(), "+lD)2g=t9&", args);
    }

    public static LicenseInfo CreateEvaluation(string key, FeatureFlags flags, DisplayMode edition, DateTime issueDate) {
        object[] args = new object[4] {key, flags, edition, issueDate};
        return (LicenseInfo)ResourceLoader.GetLookupTable().Invoke(ResourceLoader.GetEmbeddedStream(), "^#.W$g=t9/", args);
    }

    public bool IsActive() {
        return active;
    }

    private void SetActive(bool value) {
        active = value;
    }

    public string GetKey() {
        return key;
    }

    private void SetKey(string value) {
        key = value;
    }

    public string Describe() {
        // The key fills format slot 0 and the display name fills slot 1 of a format string taken
        // from EmbeddedStringTable.
        return string.Format(EmbeddedStringTable.GetString(1324663945), GetKey(), GetDisplayName());
    }

    public FeatureFlags GetFlags() {
        return flags;
    }

    private void SetFlags(FeatureFlags value) {
        flags = value;
    }

    public bool IsBasic() {
        // These flag tests need every bit of the named flag to be set. A flag made of several bits
        // therefore tests true only when all of those bits are present.
        return (GetFlags() & FeatureFlags.Basic) == FeatureFlags.Basic;
    }

    public bool IsPro() {
        return (GetFlags() & FeatureFlags.Pro) == FeatureFlags.Pro;
    }

    public bool IsTrialExpired() {
        // Any of three cases makes this true: the Trial flag is set, the key equals one table
        // string, or the key equals another table string and the issue date matches exactly. The
        // last case needs both parts, and the date comparison includes the time of day.
        return (GetFlags() & FeatureFlags.Trial) == FeatureFlags.Trial ||
               GetKey() == EmbeddedStringTable.GetString(1324663929) ||
               (GetKey() == EmbeddedStringTable.GetString(1324663912) &&
                GetIssueDate() == new DateTime(2018, 9, 15));
    }

    public bool IsLifetime() {
        return (GetFlags() & FeatureFlags.Lifetime) == FeatureFlags.Lifetime;
    }

    public bool IsSubscription() {
        return (GetFlags() & FeatureFlags.Subscription) == FeatureFlags.Subscription;
    }

    public string GetDisplayName() {
        // Order decides the name when several flags hold: Lifetime wins over everything, an
        // expired trial wins over Pro, and Pro wins over Subscription. For example, Pro plus
        // Subscription yields the Pro string. The fallback returns the same string as Pro, so a
        // license with none of these flags reads as Pro.
        if (IsLifetime()) {
            return EmbeddedStringTable.GetString(1324663902);
        } else if (IsTrialExpired()) {
            return EmbeddedStringTable.GetString(1324663865);
        } else if (IsPro()) {
            return EmbeddedStringTable.GetString(1324663829);
        } else if (IsSubscription()) {
            return EmbeddedStringTable.GetString(1324664307);
        } else {
            return EmbeddedStringTable.GetString(1324663829);
        }
    }

    public DisplayMode GetEdition() {
        return edition;
    }

    private void SetEdition(DisplayMode value) {
        edition = value;
    }

    public DateTime GetIssueDate() {
        return issueDate;
    }

    private void SetIssueDate(DateTime value) {
        issueDate = value;
    }

    public bool IsVerified() {
        return verified;
    }

    private void SetVerified(bool value) {
        verified = value;
    }

    public DateTime GetLastChecked() {
        return lastChecked;
    }

    private void SetLastChecked(DateTime value) {
        lastChecked = value;
    }

    private static void ReadStoredValues(ref string key, ref DateTime issueDate, ref DateTime lastChecked) {
        // The three current values go into an array so that Execute can replace them. The finally
        // block copies them back even when Execute throws, so the ref arguments receive whatever
        // the array holds at that point. The casts throw if a slot holds something other than a
        // string or a DateTime.
        object[] param = new object[3];
        param[0] = key;
        param[1] = issueDate;
        param[2] = lastChecked;
        LookupTableFactory function = ResourceLoader.GetLookupTable();
        System.IO.Stream stream = ResourceLoader.GetEmbeddedStream();
        try {
            function.Execute(stream, "Pi(9Pg=t8q", param);
        } finally {
            key = (string)param[0];
            issueDate = (DateTime)param[1];
            lastChecked = (DateTime)param[2];
        }
    }
}

/// <summary>
/// Forwards six controller events to the reporter and turns the reporter's done event into
/// controller.Reset. ControllerReset is the single teardown point and removes all seven handlers,
/// including its own, so the bridge stops reacting after the first reset.
/// </summary>
internal sealed class SessionBridge2 : IPropertyProvider {
    readonly IFormController controller;
    readonly IProgressReporter reporter;
    public SessionBridge2(IFormController a, IProgressReporter b) {
        // Both arguments are checked before any handler is attached, so a null argument never
        // leaves a partly wired bridge.
        if (a == null) {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324660421));
        }
        if (b == null) {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324660430));
        }
        controller = a;
        reporter = b;

        controller.AddClosingHandler(new ErrorHandler(ControllerShowError));
        controller.AddValidateHandler(new ConfirmHandler2(ControllerValidate));
        controller.AddChangedHandler(new ProgressCallback(ControllerChanged));
        controller.AddSaveHandler(new ConfirmHandler2(ControllerSave));
        controller.AddCancelHandler(new ConfirmHandler2(ControllerCancel));
        controller.AddResetHandler(new ConfirmHandler2(ControllerReset));
        reporter.AddDoneHandler(new CloseHandler(ReporterDone));
    }

    private void ReporterDone() {
        // Reporter completion becomes a controller reset.
        controller.Reset();
    }

    private void ControllerReset() {
        // The done handler is removed before Cancel runs, so a done event raised during
        // cancellation no longer reaches ReporterDone.
        reporter.RemoveDoneHandler(new CloseHandler(ReporterDone));
        reporter.Cancel();
        controller.RemoveClosingHandler(new ErrorHandler(ControllerShowError));
        controller.RemoveValidateHandler(new ConfirmHandler2(ControllerValidate));
        controller.RemoveChangedHandler(new ProgressCallback(ControllerChanged));
        controller.RemoveSaveHandler(new ConfirmHandler2(ControllerSave));
        controller.RemoveCancelHandler(new ConfirmHandler2(ControllerCancel));
        controller.RemoveResetHandler(new ConfirmHandler2(ControllerReset));
    }

    private void ControllerCancel() {
        reporter.Start();
    }

    private void ControllerSave() {
        // The busy state follows the controller's dirty flag at the moment of the save.
        reporter.SetBusy(controller.IsDirty());
    }

    private void ControllerChanged(string a, bool b) {
        // The status text and flag pass through unchanged.
        reporter.ReportStatus(a, b);
    }

    private void ControllerValidate() {
        reporter.Finish();
    }

    private void ControllerShowError(Exception a) {
        reporter.ReportError(a);
    }

    public IFormController GetSource() {
        return controller;
    }
}

/// <summary>
/// Holder for five values, each of which must be non-null. The list is stored by reference, so
/// changes made through GetFiles or by the caller who supplied it are visible to everyone holding
/// the manifest.
/// </summary>
internal sealed class PackageManifest {
    readonly string name;
    readonly string path;
    readonly string url;
    readonly string hash;
    readonly System.Collections.Generic.List<string> files;
    public PackageManifest(string a, string b, string c, string d, System.Collections.Generic.List<string> e) {
        // Each null check throws with a parameter name taken from EmbeddedStringTable. The checks
        // run in argument order, so the first null argument is the one reported.
        name = a ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324704562));
        path = b ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324704575));
        url = c ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324704552));
        hash = d ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324704533));
        files = e ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324704542));
    }

    public string GetName() {
        return name;
    }

    public string GetPath() {
        return path;
    }

    public string GetUrl() {
        return url;
    }

    public string GetHash() {
        return hash;
    }

    public System.Collections.Generic.List<string> GetFiles() {
        return files;
    }
}

/// <summary>
/// Ignores the node and the menu item it receives, and opens the formatter's help address through
/// AppEnvironment.OpenFile.
/// </summary>
internal sealed class RequestHandler : IItemSink {
    readonly IValueFormatter formatter;
    public RequestHandler(IValueFormatter a) {
        if (a == null) {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324692702));
        }
        formatter = a;
    }

    public void Accept(IDocumentNode node, MenuItem item) {
        AppEnvironment.OpenFile(formatter.GetHelpUrl());
    }
}

/// <summary>
/// Adds no members and passes the name to NamedEntity unchanged.
/// </summary>
internal sealed class LabelledItem : NamedEntity {
    public LabelledItem(string name) : base(name) {
    }
}
