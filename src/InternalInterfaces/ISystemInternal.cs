/*
 * Extends ISystem with what only the library's own parts use: loading a device's attributes,
 * opening a device by name, releasing a component, checking whether a component is loaded, the EGD
 * configuration server's settings and repository, and publishing the system configuration.
 */
using QuataTro.Automation;
using GeIndsysNetworkCoe.EgdConfig;

namespace QuataTro.InternalInterfaces
{
  /// <summary>
  /// The members of a system that only the library's own parts call.
  /// </summary>
  public interface ISystemInternal : ISystem
  {
    IDevice LoadDeviceAttributes(string deviceName, IErrorContext errorContext);

    bool IsComponentCurrentlyLoaded(string compName);

    /// <summary>
    /// OpenDevice takes a refer object, as ReleaseComponent does for a component.
    /// </summary>
    IDevice OpenDevice(string deviceName, IErrorContext errorContext, object refer);

    bool ReleaseComponent(ISystemComponent component, object refer);

    bool EgdCfgServerEnableAndOnline { get; }

    string EgdCfgServerHostName { get; }

    string EgdCfgServerPath { get; }

    int EgdCfgServerPort { get; }

    int EgdCfgServerTimeout { get; }

    bool EgdCfgServerUseIeProxy { get; }

    string EgdCfgServerLocalCacheDirectory { get; }

    IEgdRepositoryEx RepositoryReaderWriter { get; }

    void PublishSystemConfig();
  }
}
