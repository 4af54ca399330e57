using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using QuataTro.Util;
using QuataTro.Config;
using QuataTro.InternalInterfaces;
using QuataTro.DocumentView;
using EgdCfgClientLibrary;
using GeIndsysNetworkCoe.EgdConfig;
using QuataTro.WorkstationST;
using QuataTro.Sdi;

namespace QuataTro.Automation
{
  /// <summary>
  /// ISystem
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

    IGroup FindGroup(ArrayList groups, IDeviceInfo dev);

    IGroup FindGroup(ArrayList groups, ILibContainerInfo lib);

    bool IsComponentNameUsed(string name);

    void PurgeDeleteFolder(string name);

    void RenameFolder(string oldName, string newName);

    IDevice OpenDevice(string deviceName, IErrorContext errorContext);

    ITool OpenTool(string toolName, IErrorContext errorContext);

    ILibraryContainer OpenLibrary(string libraryName, IErrorContext errorContext);

    void Modified();
  }
}
