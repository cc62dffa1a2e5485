using System;
using MongoDB.Bson;

//===============================================================
/// <summary>
/// Tarea en segundo plano que carga los registros de la fuente de datos y los entrega al sincronizador
/// </summary>
internal sealed class BackgroundSyncTask : TaskBase
{
	//---------------------------------------------------------------
	private event ProgressHandler3? OnLogMsgEvent;
	//---------------------------------------------------------------
	private event Starter? fOnShownFirstTimeEvent;
	//---------------------------------------------------------------
	private readonly SyncHost fHost;
	//---------------------------------------------------------------
	private readonly DataSource fDataSource;
	//---------------------------------------------------------------
	private bool fIniForm;
	//---------------------------------------------------------------
	private int fCount;
	//---------------------------------------------------------------
	private bool fForceStop;
	//---------------------------------------------------------------
	private System.ComponentModel.BackgroundWorker? fBWTask;
	//---------------------------------------------------------------
	private DateTime fLastRef;
	//---------------------------------------------------------------
	// Constructor de la clase
	//---------------------------------------------------------------
	/// <summary>
	/// Constructor para la clase <see cref="BackgroundSyncTask"/>.
	/// </summary>
	/// <param name="iHost">Sincronizador que recibe los registros</param>
	/// <param name="iDataSource">Fuente de los registros</param>
	internal BackgroundSyncTask(SyncHost iHost, DataSource iDataSource)
	{
		fHost = iHost;
		fDataSource = iDataSource;
	}
	//---------------------------------------------------------------
	// Métodos públicos
	//---------------------------------------------------------------
	/// <summary>
	/// Inicia la tarea en segundo plano.
	/// </summary>
	public void Start()
	{
		// Counters, the running flag and the throttle reference are reset on every start, so a
		// restarted task reports from zero and waits a full second before its first count message.
		fCount = 0;
		fForceStop = false;
		fIniForm = true;
		fLastRef = System.DateTime.Now;
		// A new worker is created on each start; handlers are attached to this instance only and
		// detached again by finishThreadTaskSync.
		fBWTask = new System.ComponentModel.BackgroundWorker();
		// Crear el Background worker
		fBWTask.WorkerSupportsCancellation = true;
		fBWTask.WorkerReportsProgress = true;
		// Iniciar el beckground worker 
		fBWTask.RunWorkerCompleted += WorkerTaskCompletedEvent;
		fBWTask.ProgressChanged += WorkerTaskReportProgressEvent;
		fBWTask.DoWork += WorkerTaskDoWorkEvent;
		fBWTask.RunWorkerAsync();
	}
	//---------------------------------------------------------------
	/// <summary>
	/// Detiene la tarea en segundo plano.
	/// </summary>
	public void Stop()
	{
		// The flag is set before asking the host to stop, so progress and completion callbacks
		// already queued return early and report nothing after the stop.
		fForceStop = true;
		fIniForm = false;
		fHost.RequestStop();
		finishThreadTaskSync();
	}
	//---------------------------------------------------------------
	// Métodos privados
	//---------------------------------------------------------------
	/// <summary>
	/// Método invocado desde el BWork que carga los registros y los entrega al sincronizador.
	/// </summary>
	/// <param name="sender">Background Worker que invoca.</param>
	/// <param name="e">Estado actual del BWork.</param>
	private void WorkerTaskDoWorkEvent(object? sender, System.ComponentModel.DoWorkEventArgs e)
	{
		var worker = (System.ComponentModel.BackgroundWorker?)sender;
		// The record handler is registered on the worker thread for the duration of this run only;
		// the finally block removes it even when loading or writing throws.
		fHost.AddHandler(new RecordHandler(SynchroOfCreatedView));
		try
		{
			// The progress percentage carries a MessageLevel value rather than a percentage;
			// WorkerTaskReportProgressEvent casts it back.
			worker?.ReportProgress(3, "Excerpt Preview Started " + System.DateTime.Now);
			worker?.ReportProgress(0, "Querying CSV file...");
			var data = fDataSource.LoadAllRecords();

			worker?.ReportProgress(0, "Analize...");
			worker?.ReportProgress(0, "Process...");

			fHost.WriteAll(data);
		}
		catch (Exception ex)
		{
			// The exception is stored as the result instead of being rethrown, so the completion
			// handler can log its message.
			e.Result = ex;
		}
		finally
		{
			// Removal works with a new delegate instance because delegates to the same method on
			// the same target compare equal.
			fHost.RemoveHandler(new RecordHandler(SynchroOfCreatedView));
		}
	}
	//---------------------------------------------------------------
	/// <summary>
	/// Informa del progreso de las tareas.
	/// </summary>
	/// <param name="sender">Background Worker que invoca.</param>
	/// <param name="e">Estado actual del BWork.</param>
	private void WorkerTaskReportProgressEvent(object? sender, System.ComponentModel.ProgressChangedEventArgs e)
	{
		if (fForceStop) return;
		// Any integer passed to ReportProgress is cast here without checking, so callers must only
		// pass defined MessageLevel values.
		var ev = (MessageLevel)e.ProgressPercentage;
		var longmsg = (string?)e.UserState;
		LogMsg(longmsg ?? "", ev);
	}
	//---------------------------------------------------------------
	/// <summary>
	/// Informa de la finalización de las tareas.
	/// </summary>
	/// <param name="sender">Background Worker que invoca.</param>
	/// <param name="e">Estado actual del BWork.</param>
	private void WorkerTaskCompletedEvent(object? sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
	{
		// After Stop no summary or finished notification is raised, and the handlers have already
		// been detached there.
		if (fForceStop) return;
		fIniForm = false;
		LogMsg($"{fCount}{EmbeddedStringTable.GetString(1324664739)}", MessageLevel.Msg);
		LogMsg("Exported done " + System.DateTime.Now, MessageLevel.Error);
		// Result holds an exception only when WorkerTaskDoWorkEvent caught one; a normal run
		// leaves it null.
		if (e.Result is Exception)
		{
			Exception ex = (Exception)e.Result;
			LogMsg(ex.Message, MessageLevel.Request);
		}
		// Finished subscribers are notified before the worker handlers are detached.
		fOnShownFirstTimeEvent?.Invoke();
		finishThreadTaskSync();
	}
	//---------------------------------------------------------------
	/// <summary>
	/// Transmite un mensaje a los suscriptores del registro.
	/// </summary>
	/// <param name="msg">Mensaje a mostrar.</param>
	/// <param name="traceStyle">Tipo de mensaje según el estilo que se mostrará en la vista.</param>
	private void LogMsg(string msg, MessageLevel traceStyle)
	{
		if (OnLogMsgEvent != null)
		{
			OnLogMsgEvent.Invoke(msg, traceStyle);
		}

	}

	//---------------------------------------------------------------
	/// <summary>
	/// Cuenta cada registro procesado e informa del total como mucho una vez por segundo.
	/// </summary>
	/// <param name="processData">Registro procesado</param>
	/// <param name="existsInViewRef">true si se ha pedido detener la tarea</param>
	private void SynchroOfCreatedView(BsonDocument processData, out bool existsInViewRef)
	{
		// The out flag tells the host to stop feeding records once Stop has been requested.
		existsInViewRef = fForceStop;
		if (fForceStop) return;
		var refTime = new TimeSpan(0, 0, 1);
		fCount++;
		// Throttles progress to at most one message per second: with the last report at
		// 10:00:00.0, records at 10:00:00.4 and 10:00:01.0 are only counted, and one at 10:00:01.1
		// triggers a report.
		if (DateTime.Now - fLastRef <= refTime) return;
		// This is only reached from records passed in while the worker runs, so the worker has
		// already been created by Start.
		fBWTask!.ReportProgress(0, $"{fCount}{EmbeddedStringTable.GetString(1324664739)}");
		fLastRef = DateTime.Now;
	}
	//---------------------------------------------------------------
	/// <summary>
	/// Desconecta los manejadores del Background worker
	/// </summary>
	private void finishThreadTaskSync()
	{
		// Nothing to detach when Start was never called.
		if (fBWTask == null) return;
		fBWTask.RunWorkerCompleted -= WorkerTaskCompletedEvent;
		fBWTask.ProgressChanged -= WorkerTaskReportProgressEvent;
		fBWTask.DoWork -= WorkerTaskDoWorkEvent;
	}
	//---------------------------------------------------------------

	//---------------------------------------------------------------
	// Métodos de acceso a propiedades
	//---------------------------------------------------------------
	/// <summary>
	/// Devuelve true si la tarea está en curso, false en otro caso
	/// </summary>
	public bool IsRunning()
	{
		// True from Start until completion or Stop.
		return fIniForm;
	}
	//---------------------------------------------------------------
	/// <summary>
	/// Número de registros procesados.
	/// </summary>
	public int GetInterval()
	{
		return fCount;
	}
	//---------------------------------------------------------------
	/// <summary>
	/// Suscribe un manejador a los mensajes de la tarea.
	/// </summary>
	public void AddTick(ProgressHandler3 iHandler)
	{
		OnLogMsgEvent += iHandler;
	}
	//---------------------------------------------------------------
	/// <summary>
	/// Anula la suscripción a los mensajes de la tarea.
	/// </summary>
	public void RemoveTick(ProgressHandler3 iHandler)
	{
		OnLogMsgEvent -= iHandler;
	}
	//---------------------------------------------------------------
	/// <summary>
	/// Suscribe un manejador al final de la tarea.
	/// </summary>
	public void AddFinished(Starter iHandler)
	{
		fOnShownFirstTimeEvent += iHandler;
	}
	//---------------------------------------------------------------
	/// <summary>
	/// Anula la suscripción al final de la tarea.
	/// </summary>
	public void RemoveFinished(Starter iHandler)
	{
		fOnShownFirstTimeEvent -= iHandler;
	}
	//---------------------------------------------------------------

} // ~ class
//===============================================================
