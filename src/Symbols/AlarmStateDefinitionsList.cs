using QuataTro.Automation;

namespace QuataTro.Config.Symbols
{
  /// <summary>
  /// The states an alarm can be in, as the system defines them.
  /// </summary>
  public class AlarmStateDefinitionsList : SymbolList<AlarmStateDefinition>, IAlarmStateDefinitionsList
  {
    public const string XmlElementName = "AlarmStateDefinitions";

    public AlarmStateDefinitionsList(ISystem system)
      : base(system, FileName)
    {
    }

    /// <summary>
    /// The list's document in the system's working directory.
    /// </summary>
    public static string FileName
    {
      get { return "AlarmStateDefinitions.xml"; }
    }
  }
}
