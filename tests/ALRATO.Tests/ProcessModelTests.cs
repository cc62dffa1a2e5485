using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ALRATO.MVP.ProcessModel.Model;
using ALRATO.MVP.ProcessModel.Presenter;
using ALRATO.MVP.ProcessModel.View;
using Xunit;

public class ProcessModelTests
{
	class RecordingView : IProgressView
	{
		public readonly List<string> Calls = new List<string>();
		readonly TaskCompletionSource<bool> closed = new TaskCompletionSource<bool>();
		public Task ShowView(bool allowAbort) { Calls.Add("show"); return closed.Task; }
		public void CloseView() { Calls.Add("close"); closed.TrySetResult(true); }
		public void SetStatusMessage(string message, bool isWarning) => Calls.Add(message);
		public void SetError(Exception e) => Calls.Add("error");
		public void SetStopping() => Calls.Add("stopping");
		public void SetFinished() => Calls.Add("finished");
		public event NotifyEvent OnClose;
		public void UserCloses() => OnClose();
	}

	[Fact]
	public async Task ProgressPresenterRunsAnActionReportsItAndAbortsOnRequest()
	{
		var view = new RecordingView();
		var presenter = new ProgressPresenter(new ProgressModel { CloseOnSuccess = true }, view);
		await presenter.Model.Start(manager => manager.SetStatusMessage("half way", false));
		Assert.Equal(new[] { "show", "half way", "finished", "close" }, view.Calls);
		Assert.False(presenter.Model.IsAborted);

		var abortView = new RecordingView();
		var abortable = new ProgressPresenter(new ProgressModel { AllowAbort = true }, abortView);
		var started = new ManualResetEventSlim();
		var closed = new ManualResetEventSlim();
		// The action ends only once the user's close has been handled.
		var run = abortable.Model.Start(manager => { started.Set(); closed.Wait(); });
		started.Wait();
		abortView.UserCloses();
		closed.Set();
		await run;
		Assert.True(abortable.Model.IsAborted);
		Assert.Equal(new[] { "show", "close" }, abortView.Calls);
	}
}
