/// <summary>
/// Gets, sets and resets an ExecutionResult state, and reports active and busy.
/// </summary>
internal interface DocumentSource
{
	ExecutionResult GetState();
	void Reset();
	void SetState(ExecutionResult value);
	bool IsActive();
	bool IsBusy();
}
