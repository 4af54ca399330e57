namespace QuataTro.Config.Symbols
{
  /// <summary>
  /// A group of alarms inhibited together.
  /// </summary>
  public class AlarmInhibitGroup : SymbolItem
  {
  }
}
