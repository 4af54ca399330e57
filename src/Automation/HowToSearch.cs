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
  /// How a searched text must stand in a text to match.
  /// </summary>
  public enum HowToSearch
  {
    /// <summary>The text holds the searched text anywhere.</summary>
    Contains,
    /// <summary>The text holds the searched text as a whole word.</summary>
    WholeWord,
  }
}
