// Stand-in: TODO
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using QuataTro.Automation;
using QuataTro.Util;
using QuataTro.Config;
using QuataTro.InternalInterfaces;
using QuataTro.DocumentView;
using EgdCfgClientLibrary;
using QuataTro.WorkstationST;
using QuataTro.Sdi;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// EgdProfile
  /// </summary>
  public class EgdProfile
  {
    public bool EqualToOther(EgdProfile other)
    {
      throw new NotImplementedException("TODO");
    }
  }
}
