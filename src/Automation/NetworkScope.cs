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
  /// Where a network reaches.
  /// </summary>
  public enum NetworkScope
  {
    /// <summary>The plant data highway, that the workstations share.</summary>
    Plant,
    /// <summary>A unit's own network, between its controllers.</summary>
    Unit,
  }
}
