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
  /// Options of a search.
  /// </summary>
  [Flags]
  public enum SearchOptions
  {
    None = 0,
    /// <summary>Upper and lower case must match.</summary>
    MatchCase = 1,
    /// <summary>The item may be edited before it is replaced.</summary>
    AllowEditBeforeReplacement = 2,
  }
}
