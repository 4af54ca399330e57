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
  /// ISystemComponent
  /// </summary>
  public interface ISystemComponent : ILocatable, IXmlSerialize, IDisposable
  {
    string Name { get; }

    ISystem TheSystem { get; }

    string FileName { get; }

    string WorkingDirectory { get; }

    IErrorContext ErrorContext { set; }

    IProtection Protection { get; }

    bool CanAccess(AccessRight right, bool authorize);
  }
}
