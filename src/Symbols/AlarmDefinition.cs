namespace QuataTro.Config.Symbols
{
  /// <summary>
  /// An alarm definition.
  /// </summary>
  public class AlarmDefinition : SymbolItem
  {
  }
}
