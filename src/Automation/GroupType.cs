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
  /// What a group holds; the names in one line are one kind written two ways.
  /// </summary>
  public enum GroupType
  {
    /// <summary>A group the user made in the system.</summary>
    System,
    User = System,
    Job = System,
    /// <summary>A group holding devices.</summary>
    Device,
    Devices = Device,
    /// <summary>A group holding tools.</summary>
    Tool,
    Tools = Tool,
    Component = Tool,
    /// <summary>A group holding library containers.</summary>
    Library,
    LibraryContainer = Library,
  }
}
