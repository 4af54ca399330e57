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
  /// What a change brings about, in rising order of weight.
  /// </summary>
  public enum ChangeEffectLevel
  {
    None,
    NoChange = None,
    NoEffect = None,
    ChangesNothing = None,
    ClearMatches,
    Layout,
    AffectsProductExports,
    SaveAs,
    ReloadRequired,
    High,
    ForceRestart,
  }
}
