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
  /// EgdAlarmClass
  /// </summary>
  public class EgdAlarmClass
  {
    public EgdAlarmClass(string name)
    {
      // TODO
    }

    public int AckBackgroundColor 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public int AckForegroundColor 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public int AlarmBackgroundColor 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public int AlarmForegroundColor 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public int NormalBackgroundColor 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public int NormalForegroundColor 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public int BlinkBackgroundColor 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public int BlinkForegroundColor 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public bool BlinkEnabled 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public int Priority 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public string SoundReference 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public string Description 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public string DescriptionAlt 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public bool IsIntrinsic 
    {
      set { throw new NotImplementedException("TODO"); }
    }
  }
}
