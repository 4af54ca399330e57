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
  /// FormatSpecificationSetList
  /// </summary>
  public class FormatSpecificationSetList : IFormatSpecificationSetList
  {
    public FormatSpecificationSetList(ISystem system)
    {
      // TODO
    }

    public string SdbMeasurementSystem1 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public string SdbMeasurementSystem2 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public void Open()
    {
      throw new NotImplementedException("TODO");
    }

    public bool Search(string searchText, HowToSearch howTo, SearchOptions options, SearchResults results)
    {
      throw new NotImplementedException("TODO");
    }

    public IEnumerator GetEnumerator()
    {
      throw new NotImplementedException("TODO");
    }
  }
}
