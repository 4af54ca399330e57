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
using GeIndsysNetworkCoe.EgdConfig;
using QuataTro.WorkstationST;
using QuataTro.Sdi;

namespace QuataTro.Config.SystemConfig
{
  /// <summary>
  /// NetworkList
  /// </summary>
  public class NetworkList : INetworkList
  {
    public void Add(Network network)
    {
      throw new NotImplementedException("TODO");
    }

    public INetwork this[string name] 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public void Remove(string name)
    {
      throw new NotImplementedException("TODO");
    }

    public IEnumerator GetEnumerator()
    {
      throw new NotImplementedException("TODO");
    }
  }
}
