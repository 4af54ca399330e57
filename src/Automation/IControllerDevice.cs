namespace QuataTro.Automation
{
  /// <summary>
  /// A controller device: the I/O it reaches over its networks.
  /// </summary>
  public interface IControllerDevice
  {
    IDistributedIO DistributedIO { get; }
  }
}
