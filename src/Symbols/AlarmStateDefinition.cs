namespace QuataTro.Config.Symbols
{
  /// <summary>
  /// A state an alarm can be in.
  /// </summary>
  public class AlarmStateDefinition : SymbolItem
  {
  }
}
