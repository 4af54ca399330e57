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
  /// ILogonSecurityUser
  /// </summary>
  public interface ILogonSecurityUser : ILocatable, IXmlSerialize, IModifiable
  {
    string Name { get; set; }

    ILogonSecurityRole Role { get; }

    string RoleName { get; set; }

    ILogonSecurityHmiResourceList HmiResources { get; }

    string HmiResourceCommaSepList { get; set; }
  }
}
