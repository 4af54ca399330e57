using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using QuataTro.Automation;
using QuataTro.Util;
using QuataTro.Config;
using QuataTro.DocumentView;
using EgdCfgClientLibrary;
using GeIndsysNetworkCoe.EgdConfig;
using QuataTro.WorkstationST;
using QuataTro.Sdi;

namespace QuataTro.InternalInterfaces
{
  /// <summary>
  /// ISystemInternal
  /// </summary>
  public interface ISystemInternal : ISystem
  {
    IDevice LoadDeviceAttributes(string deviceName, IErrorContext errorContext);

    bool IsComponentCurrentlyLoaded(string compName);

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
