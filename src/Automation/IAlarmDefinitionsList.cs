namespace QuataTro.Automation
{
  /// <summary>
  /// The system's alarm definitions.
  /// </summary>
  public interface IAlarmDefinitionsList
  {
    void Open();
  }
}
