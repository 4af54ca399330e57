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
using QuataTro.Config;
using QuataTro.InternalInterfaces;
using QuataTro.DocumentView;
using EgdCfgClientLibrary;
using GeIndsysNetworkCoe.EgdConfig;
using QuataTro.WorkstationST;
using QuataTro.Sdi;

namespace QuataTro.Util
{
  /// <summary>
  /// UndoRecord_PropertyChange
  /// </summary>
  public class UndoRecord_PropertyChange : IUndoRecord
  {
    public UndoRecord_PropertyChange(object target, string unknown)
    {
      // TODO
    }

    public void AddChangedValue(string propertyName, object oldValue, object newValue, ChangeEffectLevel changeLevel)
    {
      throw new NotImplementedException("TODO");
    }
  }
}
