namespace QuataTro.Automation
{
  /// <summary>
  /// A controller device.
  /// </summary>
  public interface IControllerDevice
  {
    IDistributedIO DistributedIO { get; }
  }
}
