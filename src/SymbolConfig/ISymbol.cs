namespace QuataTro.Config.SymbolConfig
{
  /// <summary>
  /// A symbol of the system.
  /// </summary>
  public interface ISymbol
  {
    string Name { set; }
  }
}
