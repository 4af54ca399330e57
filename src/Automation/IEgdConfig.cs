namespace QuataTro.Automation
{
  /// <summary>
  /// The EGD configuration of a device.
  /// </summary>
  public interface IEgdConfig
  {

  }
}
