/// <summary>
/// View contract with Activate and Deactivate, item and document setters, BeginUpdate and
/// EndUpdate, log, progress and cancel controls, a TransferState get and set pair, and Add and
/// Remove subscriptions for closing, closed and context events.
/// </summary>
internal interface IViewHandler {
	void Activate();
	void Deactivate();
	void SetItems(ItemList2 p0);
	void SetDocument(IDocumentNode p0);

	void SetTitle(string p0);

	void BeginUpdate();

	void EndUpdate();

	void AppendLog(string p0);

	void SetProgress(int p0);

	void SetCancelEnabled(bool p0);

	TransferState GetTransferState();

	void SetTransferState(TransferState p0);

	void AddClosing(CloseHandler3 p0);

	void RemoveClosing(CloseHandler3 p0);

	void AddClosed(CloseHandler3 p0);

	void RemoveClosed(CloseHandler3 p0);

	void AddContextHandler(ContextHandler p0);

	void RemoveContextHandler(ContextHandler p0);
}
