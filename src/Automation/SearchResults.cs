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
  /// SearchResults
  /// </summary>
  public class SearchResults
  {
    public void Add(ILocatable found)
    {
      throw new NotImplementedException("TODO");
    }

    public static bool SearchString(string searchText, string text, HowToSearch howTo, SearchOptions options)
    {
      throw new NotImplementedException("TODO");
    }

    public static bool SearchString(string searchText, string text, HowToSearch howTo, SearchOptions options, bool unknownFlag)
    {
      throw new NotImplementedException("TODO");
    }

    public static bool ReplaceString(string text, out string newText, string toBeReplaced, string toReplaceWith, HowToSearch howTo, SearchOptions options)
    {
      throw new NotImplementedException("TODO");
    }

    public static bool ReplaceString(string text, ref string newText, string toBeReplaced, string toReplaceWith, HowToSearch howTo, SearchOptions options, bool refOverloadDisambiguator = false)
    {
      throw new NotImplementedException("TODO");
    }
  }
}
