namespace QuataTro.Automation
{
  /// <summary>
  /// A list of opened system components.
  /// </summary>
  public interface ISystemComponentList
  {

  }
}
