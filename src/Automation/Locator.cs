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
  /// Locator
  /// </summary>
  public class Locator
  {
    public Locator()
    {
      // TODO
    }

    public Locator(string locatorId)
    {
      // TODO
    }

    public Locator Add(string locatorId)
    {
      throw new NotImplementedException("TODO");
    }

    public string this[int index] 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public Locator Location 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public bool Contains(Locator locator)
    {
      throw new NotImplementedException("TODO");
    }

    public int Count 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public string IDTypeName(int index)
    {
      throw new NotImplementedException("TODO");
    }

    public string IDInstanceName(int index)
    {
      throw new NotImplementedException("TODO");
    }
  }
}
