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
  /// IHmiSysScreenList
  /// </summary>
  public interface IHmiSysScreenList
  {
    IHmiSysScreen Add(IHmiSysScreen screen);

    IHmiSysScreen Add(string name);

    void Remove(string name);

    ICollection Screens { get; }

    StringCollection GetListAddedScreens();

    IDictionary GetListDeletedSceens();

    StringCollection GetUniqueDeviceNames();

    bool AdjustWorkstationsWithHMIsList(string name, bool bEnable);

    void Open();
  }
}
