namespace QuataTro.Automation
{
  /// <summary>
  /// An I/O module on a controller's network.
  /// </summary>
  public interface ILanModule
  {
    string Name { get; }
  }
}
