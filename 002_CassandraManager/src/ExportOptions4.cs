/// <summary>
/// Holds export settings for a keyed item: a kind, a level, hidden, locked and active flags, and a
/// list of SnapshotRecord. One constructor builds defaults from a key string. The other copies a
/// source deeply, and both Duplicate and Clone go through it.
/// </summary>
internal sealed class ExportOptions4 : TextKey, System.ICloneable {
   private ItemKind kind;

   private int level;

   private bool isHidden;

   private bool isLocked;

   private System.Collections.Generic.IList<SnapshotRecord> items;

   private bool isActive;

   internal ExportOptions4(string hash) : base(hash) {
      // Defaults are Standard kind, level 3, an empty list, inactive and unlocked; isHidden keeps
      // the field default false.
      SetKind(ItemKind.Standard);
      SetLevel(3);
      SetItems(new System.Collections.Generic.List<SnapshotRecord>());
      SetIsActive(false);
      SetIsLocked(false);
   }

   internal ExportOptions4(ExportOptions4 source) : base((TextKey)source) {
      SetKind(source.GetKind());
      SetLevel(source.GetLevel());
      SetIsHidden(source.GetIsHidden());
      SetIsLocked(source.GetIsLocked());
      SetIsActive(source.GetIsActive());
      // The copy gets its own list and each record's Duplicate, so adding or removing items in the
      // copy does not change the source's list.
      SetItems(new System.Collections.Generic.List<SnapshotRecord>());
      foreach (SnapshotRecord compareDatabaseObject in source.GetItems()) {
         GetItems().Add(compareDatabaseObject.Duplicate());
      }
   }

   internal ExportOptions4 Duplicate() {
      return new ExportOptions4(this);
   }

   /// <summary>
   /// Explicit ICloneable returns object; code inside the assembly uses the typed Duplicate.
   /// </summary>
   object System.ICloneable.Clone() {
      return Duplicate();
   }

   internal ItemKind GetKind() {
      return kind;
   }

   internal void SetKind(ItemKind value) {
      kind = value;
   }

   internal int GetLevel() {
      return level;
   }

   internal void SetLevel(int value) {
      level = value;
   }

   internal bool GetIsHidden() {
      return isHidden;
   }

   internal void SetIsHidden(bool value) {
      isHidden = value;
   }

   internal bool GetIsLocked() {
      return isLocked;
   }

   internal void SetIsLocked(bool value) {
      isLocked = value;
   }

   internal System.Collections.Generic.IList<SnapshotRecord> GetItems() {
      return items;
   }

   /// <summary>
   /// Stores the given list reference as is, so later changes through the caller's reference show
   /// up here.
   /// </summary>
   internal void SetItems(System.Collections.Generic.IList<SnapshotRecord> value) {
      items = value;
   }

   internal bool GetIsActive() {
      return isActive;
   }

   internal void SetIsActive(bool value) {
      isActive = value;
   }
}
