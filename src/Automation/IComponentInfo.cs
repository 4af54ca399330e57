namespace QuataTro.Automation
{
  /// <summary>
  /// What the system keeps of one of its components while the component itself is closed.
  /// </summary>
  public interface IComponentInfo
  {
    string Name { get; }
  }
}
