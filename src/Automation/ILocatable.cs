namespace QuataTro.Automation
{
  /// <summary>
  /// An item that can be located down the system tree, searched and replaced in.
  /// </summary>
  public interface ILocatable
  {
    string LocatorID { get; }

    Locator Location { get; }

    ILocatable Find(Locator loc, int index);

    bool Search(string searchText, HowToSearch howTo, SearchOptions options, SearchResults results);

    bool Replace(string toBeReplaced, string toReplaceWith, HowToSearch howTo, SearchOptions options, SearchResults results, out IUndoRecord undoRecord, out ChangeEffectLevel changeEffect);
  }
}
