using QuataTro.Automation;

namespace QuataTro.Config.Symbols
{
  /// <summary>
  /// The system's alarm classes.
  /// </summary>
  public class AlarmClasses : SymbolList<AlarmClass>, IAlarmClasses
  {
    public const string XmlElementName = "AlarmClasses";

    public AlarmClasses(ISystem system)
      : base(system, FileName)
    {
    }

    /// <summary>
    /// The list's document in the system's working directory.
    /// </summary>
    public static string FileName
    {
      get { return "AlarmClasses.xml"; }
    }
  }
}
