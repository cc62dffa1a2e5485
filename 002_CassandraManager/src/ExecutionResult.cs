/// <summary>
/// Begin, End and Reset state holder that reports busy status and takes status-change subscribers.
/// </summary>
internal interface ExecutionResult
{
	void Begin();
	void End();
	void Reset();
	bool IsBusy();
	void AddStatusChanged(StateChangedHandler handler);
	void RemoveStatusChanged(StateChangedHandler handler);
}
