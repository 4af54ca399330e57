/*
 * Describes a system, which is itself a system component: its languages, master workstation,
 * groups, devices, HMI resources and EGD repository reader, with lookups and calls that open named
 * devices, tools and libraries.
 */
using System;
using System.Collections;
using System.Globalization;
using GeIndsysNetworkCoe.EgdConfig;

namespace QuataTro.Automation
{
  /// <summary>
  /// A system: its settings, components and repositories.
  /// </summary>
  public interface ISystem : ISystemComponent, IModifiable
  {
    CultureInfo PrimaryLanguage { get; }

    CultureInfo AlternateLanguage { get; }

    DateTime DocumentModificationTime { set; }

    string MasterWorkstation { get; }

    string MasterWorkstationPath { get; }

    ArrayList Groups { get; }

    IDeviceInfoList Devices { get; }

    IHmiResources HmiResources { get; }

    IEgdRepositoryReaderEx RepositoryReader { get; }

    /// <summary>
    /// Both overloads search the given groups; one takes a device and the other a library
    /// container.
    /// </summary>
    IGroup FindGroup(ArrayList groups, IDeviceInfo dev);

    IGroup FindGroup(ArrayList groups, ILibContainerInfo lib);

    bool IsComponentNameUsed(string name);

    void PurgeDeleteFolder(string name);

    void RenameFolder(string oldName, string newName);

    IDevice OpenDevice(string deviceName, IErrorContext errorContext);

    ITool OpenTool(string toolName, IErrorContext errorContext);

    ILibraryContainer OpenLibrary(string libraryName, IErrorContext errorContext);

    /// <summary>
    /// PropertyModifiableInfo.UpdateDiffs calls this after a checked property change, either on the
    /// system itself or on a component's TheSystem.
    /// </summary>
    void Modified();
  }
}
