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
  /// A right that Protection grants or refuses.
  /// </summary>
  public enum AccessRight
  {
    /// <summary>Writing values.</summary>
    Write,
    /// <summary>Writing everything, users and roles included.</summary>
    FullWrite,
    /// <summary>Changing the configuration's layout.</summary>
    Configuration,
    /// <summary>Adding, deleting and changing the system's components.</summary>
    xImplementation,
  }
}
