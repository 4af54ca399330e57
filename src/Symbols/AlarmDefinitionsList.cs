using QuataTro.Automation;

namespace QuataTro.Config.Symbols
{
  /// <summary>
  /// The system's alarm definitions.
  /// </summary>
  public class AlarmDefinitionsList : SymbolList<AlarmDefinition>, IAlarmDefinitionsList
  {
    public const string XmlElementName = "AlarmDefinitions";

    public AlarmDefinitionsList(ISystem system)
      : base(system, FileName)
    {
    }

    /// <summary>
    /// The list's document in the system's working directory.
    /// </summary>
    public static string FileName
    {
      get { return "AlarmDefinitions.xml"; }
    }
  }
}
