namespace QuataTro.Config.SymbolConfig
{
  /// <summary>
  /// An item whose name a search-and-replace may change.
  /// </summary>
  public interface ISymbol
  {
    string Name { set; }
  }
}
