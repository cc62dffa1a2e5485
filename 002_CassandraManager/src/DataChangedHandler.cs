/// <summary>
/// Callback that hands an ImportPlan, named mainformdata, to subscribers.
/// </summary>
internal delegate void DataChangedHandler(ImportPlan mainformdata);
