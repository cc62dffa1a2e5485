/// <summary>
/// Holds one boolean value; the second constructor assigns its initial value.
/// </summary>
sealed class BooleanItem : SingleValueBase2<bool> {
    public BooleanItem() {}

    public BooleanItem(bool value) {
        Assign(value);
    }
}
