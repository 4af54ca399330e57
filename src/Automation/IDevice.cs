namespace QuataTro.Automation
{
  /// <summary>
  /// A device of the system.
  /// </summary>
  public interface IDevice : ISystemComponent
  {
    ComponentType DeviceType { get; }

    string ProductSubType { get; }

    IEgdConfig EgdConfig { get; }
  }
}
