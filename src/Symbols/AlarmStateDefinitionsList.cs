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

namespace QuataTro.Config.Symbols
{
  /// <summary>
  /// AlarmStateDefinitionsList
  /// </summary>
  public class AlarmStateDefinitionsList : IAlarmStateDefinitionsList
  {
    public AlarmStateDefinitionsList(ISystem system)
    {
      // TODO
    }

    public static string FileName 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public void Open()
    {
      throw new NotImplementedException("TODO");
    }
  }
}
