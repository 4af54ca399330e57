using QuataTro.Automation;

namespace QuataTro.InternalInterfaces
{
  /// <summary>
  /// The members of a device that only the system sets.
  /// </summary>
  public interface IDeviceInternal : IDevice
  {
    new ISystem TheSystem { set; }

    new string Name { set; }

    string ProductVersion { set; }

    new string ProductSubType { set; }

    void InitializeNewlyCreatedDevice();
  }
}
