namespace QuataTro.Automation
{
  /// <summary>
  /// A workstation device.
  /// </summary>
  public interface IWorkstationDevice : IDevice
  {

  }
}
