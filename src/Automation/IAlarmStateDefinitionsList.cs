namespace QuataTro.Automation
{
  /// <summary>
  /// The states an alarm can be in, as the system defines them.
  /// </summary>
  public interface IAlarmStateDefinitionsList
  {
    void Open();
  }
}
