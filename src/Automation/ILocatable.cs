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
  /// ILocatable
  /// </summary>
  public interface ILocatable
  {
    string LocatorID { get; }

    Locator Location { get; }

    ILocatable Find(Locator loc, int index);

    bool Search(string searchText, HowToSearch howTo, SearchOptions options, SearchResults results);

    bool Replace(string toBeReplaced, string toReplaceWith, HowToSearch howTo, SearchOptions options, SearchResults results, out IUndoRecord undoRecord, out ChangeEffectLevel changeEffect);
  }
}
