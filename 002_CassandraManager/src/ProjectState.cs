/// <summary>
/// Page settings written to and read from a property bag: four counts, an enabled flag, text, a
/// PageState object and a level. Accept writes them, and Notify reads them back with a format
/// version. Both skip the four counts while the flag is set, so the counts round-trip only while it
/// is clear.
/// </summary>
[Priority(2)]
internal sealed class ProjectState : IPageSink
{
  private int firstCount;
  private int secondCount;
  private int thirdCount;
  private int fourthCount;
  private bool enabled;
  private string text;
  private PageState data;
  private int level;

  public ProjectState()
  {
    // The counts and the flag keep their field defaults of 0 and false.
    this.SetText(string.Empty);
    this.SetData(new PageState());
    this.SetLevel(0);
  }

  public void Accept(IPropertyBag bag)
  {
    // The counts are written only while disabled; an enabled page leaves them out of the bag
    // entirely.
    if (!this.IsEnabled())
    {
      bag.SetNumber(EmbeddedStringTable.GetString(1324667266), this.GetFirstCount(), false);
      bag.SetNumber(EmbeddedStringTable.GetString(1324667279), this.GetSecondCount(), false);
      bag.SetNumber(EmbeddedStringTable.GetString(1324667256), this.GetThirdCount(), false);
      bag.SetNumber(EmbeddedStringTable.GetString(1324667236), this.GetFourthCount(), false);
    }
    bag.SetBool(EmbeddedStringTable.GetString(1324667219), this.IsEnabled());
    bag.SetText(EmbeddedStringTable.GetString(1324667203), this.GetText(), false);
    bag.SetObject(EmbeddedStringTable.GetString(1324667184), this.GetData());
    bag.SetNumber(EmbeddedStringTable.GetString(1324667179), this.GetLevel(), false);
  }

  public void Notify(IValueParser reader, int version)
  {
    // The flag is read first because it decides whether the counts are read. Its default of false
    // means a bag without the flag has its counts read.
    this.SetEnabled(reader.GetFlag(EmbeddedStringTable.GetString(1324667219), false));
    this.SetText(reader.GetText(EmbeddedStringTable.GetString(1324667203), string.Empty, false));
    // When the page is enabled, the counts keep their current values, which are 0 on a new
    // instance.
    if (!this.IsEnabled())
    {
      this.SetFirstCount(reader.GetInt(EmbeddedStringTable.GetString(1324667266), 0));
      this.SetSecondCount(reader.GetInt(EmbeddedStringTable.GetString(1324667279), 0));
      this.SetThirdCount(reader.GetInt(EmbeddedStringTable.GetString(1324667256), 0));
      this.SetFourthCount(reader.GetInt(EmbeddedStringTable.GetString(1324667236), 0));
    }
    // Versions below 2 stored a bare page number rather than the PageState. A positive value such
    // as 3 becomes page 3 in descending order, while 0 or a missing key leaves the data unchanged.
    // Version 2 and later pass the existing PageState to SaveRow under the key that Accept writes.
    if (version < 2)
    {
      int pageNumber = reader.GetInt(EmbeddedStringTable.GetString(1324667145), 0);
      if (pageNumber > 0)
      {
        this.GetData().SetPageNumber(pageNumber);
        this.GetData().SetSortOrder(SortDirection.Descending);
      }
    }
    else
      reader.SaveRow(this.GetData(), EmbeddedStringTable.GetString(1324667184), false);
    // The current level is the default, so a missing key keeps it, which is 0 after construction.
    this.SetLevel(reader.GetInt(EmbeddedStringTable.GetString(1324667179), this.GetLevel()));
  }

  public int GetFirstCount() => this.firstCount;

  public void SetFirstCount(int value) => this.firstCount = value;

  public int GetSecondCount() => this.secondCount;

  public void SetSecondCount(int value) => this.secondCount = value;

  public int GetThirdCount() => this.thirdCount;

  public void SetThirdCount(int value) => this.thirdCount = value;

  public int GetFourthCount() => this.fourthCount;

  public void SetFourthCount(int value) => this.fourthCount = value;

  public bool IsEnabled() => this.enabled;

  public void SetEnabled(bool value) => this.enabled = value;

  public string GetText() => this.text;

  public void SetText(string value) => this.text = value;

  public PageState GetData() => this.data;

  public void SetData(PageState value) => this.data = value;

  public int GetLevel() => this.level;

  public void SetLevel(int value) => this.level = value;
}
