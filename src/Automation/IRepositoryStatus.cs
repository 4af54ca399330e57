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
  /// How the system's EGD configuration repository stands against the configuration server.
  /// </summary>
  public interface IRepositoryStatus
  {
    /// <summary>
    /// Whether the local repository and the server hold the same documents; Unknown when the
    /// server is disabled, offline or unreachable.
    /// </summary>
    CfgRepositoryEquality RepositoryEqualsCfgServer { get; }

    /// <summary>
    /// True when the server is enabled and online but lacks the system's master symbol table.
    /// </summary>
    bool MasterSymboltableAbsentFromEgdCfgServer { get; }
  }
}
