using QuataTro.Automation;

namespace QuataTro.Config.Symbols
{
  /// <summary>
  /// The system's groups of alarms that are inhibited together.
  /// </summary>
  public class AlarmInhibitGroupList : SymbolList<AlarmInhibitGroup>, IAlarmInhibitGroupList
  {
    public const string XmlElementName = "AlarmInhibitGroups";

    public AlarmInhibitGroupList(ISystem system)
      : base(system, FileName)
    {
    }

    /// <summary>
    /// The list's document in the system's working directory.
    /// </summary>
    public static string FileName
    {
      get { return "AlarmInhibitGroups.xml"; }
    }
  }
}
