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
using QuataTro.Config;
using QuataTro.InternalInterfaces;
using QuataTro.DocumentView;
using EgdCfgClientLibrary;
using GeIndsysNetworkCoe.EgdConfig;
using QuataTro.WorkstationST;
using QuataTro.Sdi;

namespace QuataTro.Util
{
  /// <summary>
  /// GeTrace
  /// </summary>
  public static class GeTrace
  {
    public static bool TraceError 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static bool TraceWarning 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static void WriteLine(string message)
    {
      throw new NotImplementedException("TODO");
    }

    public static void WriteLineIf(bool condition, string message)
    {
      throw new NotImplementedException("TODO");
    }
  }
}
