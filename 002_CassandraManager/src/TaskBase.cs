/// <summary>
/// Start and stop task that reports running state and interval, with tick and finished
/// subscriptions.
/// </summary>
internal interface TaskBase
{
	void Start();
	void Stop();
	bool IsRunning();
	int GetInterval();
	void AddTick(ProgressHandler3 handler);
	void RemoveTick(ProgressHandler3 handler);
	void AddFinished(Starter handler);
	void RemoveFinished(Starter handler);
}
