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
  /// Network
  /// </summary>
  public class Network : INetwork
  {
    public Network(ISystem system)
    {
      // TODO
    }

    public Network(ISystem system, string name)
    {
      // TODO
    }

    public string Name 
    {
      get { throw new NotImplementedException("TODO"); }
      set { throw new NotImplementedException("TODO"); }
    }

    public NetworkScope Scope 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public string Description 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public string GatewayIPAddress 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public string SubnetMask 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public string Media 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public string Transport 
    {
      get { throw new NotImplementedException("TODO"); }
    }
  }
}
