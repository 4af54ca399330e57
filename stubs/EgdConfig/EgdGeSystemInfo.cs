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
  /// EgdGeSystemInfo
  /// </summary>
  public class EgdGeSystemInfo
  {
    public CultureInfo PrimaryLanguage 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public CultureInfo AlternateLangauge 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public string CustomerName 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public string SiteName 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public string MasterWorkstation 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public string MasterWorkstationPath 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public string PrimaryAlarmServer 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public string SecondaryAlarmServer 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public void AddNetInfo(string name, NetworkScope scope, string description, string gatewayIPAddress, string subnetMask, string media, string transport)
    {
      throw new NotImplementedException("TODO");
    }
  }
}
