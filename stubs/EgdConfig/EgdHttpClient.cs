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
  /// EgdHttpClient
  /// </summary>
  public class EgdHttpClient
  {
    public string ServerIpAddress 
    {
      get { throw new NotImplementedException("TODO"); }
      set { throw new NotImplementedException("TODO"); }
    }

    public string ServerBasePath 
    {
      get { throw new NotImplementedException("TODO"); }
      set { throw new NotImplementedException("TODO"); }
    }

    public int ServerPort 
    {
      get { throw new NotImplementedException("TODO"); }
      set { throw new NotImplementedException("TODO"); }
    }

    public int Timeout 
    {
      get { throw new NotImplementedException("TODO"); }
      set { throw new NotImplementedException("TODO"); }
    }

    public bool UseProxy 
    {
      get { throw new NotImplementedException("TODO"); }
      set { throw new NotImplementedException("TODO"); }
    }

    public string UserAgent 
    {
      get { throw new NotImplementedException("TODO"); }
      set { throw new NotImplementedException("TODO"); }
    }

    public bool IsError()
    {
      throw new NotImplementedException("TODO");
    }

    public string LastErrorMsg 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public void LoadFromRegistry()
    {
      throw new NotImplementedException("TODO");
    }

    public void SaveToRegistry()
    {
      throw new NotImplementedException("TODO");
    }
  }
}
