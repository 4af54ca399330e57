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
  /// HasLastConfigErrorBase
  /// </summary>
  public class HasLastConfigErrorBase
  {
    public bool IsError()
    {
      throw new NotImplementedException("TODO");
    }

    public string LastErrorMsg 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    protected void ClearLastError()
    {
      throw new NotImplementedException("TODO");
    }

    protected void SetLastError(ConfigStatusCode code, string message)
    {
      throw new NotImplementedException("TODO");
    }

    protected void SetLastError(ConfigError error)
    {
      throw new NotImplementedException("TODO");
    }
  }
}
