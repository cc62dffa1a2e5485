/// <summary>
/// Entity exposing exactly two ControlBinding getters, one for name and one for value.
/// </summary>
internal interface ISortableSource : IEntityBase {
	ControlBinding GetNameBinding();

	ControlBinding GetValueBinding();
}
