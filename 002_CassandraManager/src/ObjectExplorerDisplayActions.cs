/// <summary>
/// TriggerModel callback, subscribed through ISessionContext's AddTriggerSelected and
/// RemoveTriggerSelected.
/// </summary>
internal delegate void ItemAction(TriggerModel p0);
