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
  /// PlantAreas
  /// </summary>
  public class PlantAreas : IPlantAreas
  {
    public PlantAreas(ISystem system)
    {
      // TODO
    }

    public string[] AreaArray()
    {
      throw new NotImplementedException("TODO");
    }

    public void Open()
    {
      throw new NotImplementedException("TODO");
    }

    public bool Search(string searchText, HowToSearch howTo, SearchOptions options, SearchResults results)
    {
      throw new NotImplementedException("TODO");
    }
  }
}
