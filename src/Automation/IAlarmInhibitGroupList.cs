namespace QuataTro.Automation
{
  /// <summary>
  /// The system's groups of alarms inhibited together.
  /// </summary>
  public interface IAlarmInhibitGroupList
  {
    void Open();
  }
}
