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
  /// IHmiSysScreen
  /// </summary>
  public interface IHmiSysScreen : IXmlSerialize
  {
    string Name { get; }

    string SourceFile { get; }

    long Size_Master { get; }

    DateTime Date_Master { get; }

    string CMSStatus { get; }

    DateTime DateLocked { get; }

    string User { get; }

    IHmiSysWsDeviceList HmiWorkstations { get; }
  }
}
