/// <summary>
/// Markers under which the container registers each presenter and binding.
/// </summary>
internal interface IPresenter {
}
internal interface IPresenter<out T0, out T1> : IResultPair<T0, T1> where T0 : class where T1 : class {
}
internal interface IViewBinder<out T0, out T1> : IPresenter<T0, T1> where T0 : class where T1 : class {
}
internal interface IBindable2<TModel, TView> : IProviderPair<TModel, TView> where TModel : class, IViewBase where TView : class, IEntityBase {
}
internal interface IBindable {
}
internal interface IBindable3 {
}
internal interface IPresenter2 {
}
internal interface IPresenter3 {
}
internal interface IWorkspacePresenter {
}
internal interface IViewPresenter {
}
internal interface IViewBinding {
}
internal interface IView {
}
internal interface ISyncController {
}
internal interface ISettingsPresenter {
}
internal interface IRecordRoot {
}
internal interface IPresenterBinding {
}
internal interface IMappable {
}
internal interface IListBinding {
}
internal interface IGridBindable {
}
internal interface IConnectable {
}
internal interface IConfigPresenter {
}
internal interface IBoundView {
}
internal interface IBindingMarker {
}
internal interface IBindingHost {
}
internal interface IActivatable {
}
internal interface IViewModelBinder {
}
internal interface IViewModelMapper {
}
internal interface IProfileBinding {
}
internal interface IMetadataBinding {
}
internal interface IPairBinder {
}
internal interface ISearchHost {
}
internal interface IModelViewBinder {
}
internal interface IHostedServiceBinding {
}
