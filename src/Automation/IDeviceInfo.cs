namespace QuataTro.Automation
{
  /// <summary>
  /// What the system keeps of one of its devices.
  /// </summary>
  public interface IDeviceInfo : IComponentInfo, ILocatable
  {
    ComponentType DeviceType { get; }

    string ProductSubType { get; }

    string GetTypeName();

    void DetachFromGroups(IGroup group);
  }
}
