namespace QuataTro.Automation
{
  /// <summary>
  /// An I/O module of a controller's distributed I/O, reached over the LAN.
  /// </summary>
  public interface ILanModule
  {
    string Name { get; }
  }
}
