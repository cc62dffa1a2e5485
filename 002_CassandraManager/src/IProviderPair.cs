/// <summary>
/// Pairs a view and an entity, constrained to IViewBase and IEntityBase reference types.
/// </summary>
internal interface IProviderPair<TView, TEntity> where TView : class, IViewBase where TEntity : class, IEntityBase {
	TView GetView();

	TEntity GetEntity();
}
