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
  /// IAlarmClass
  /// </summary>
  public interface IAlarmClass
  {
    string Name { get; }

    int AckBackgroundColor { get; }

    int AckForegroundColor { get; }

    int AlarmBackgroundColor { get; }

    int AlarmForegroundColor { get; }

    int NormalBackgroundColor { get; }

    int NormalForegroundColor { get; }

    int BlinkBackgroundColor { get; }

    int BlinkForegroundColor { get; }

    bool BlinkEnabled { get; }

    int Priority { get; }

    string SoundReference { get; }

    string Description { get; }

    string DescriptionAlt { get; }

    bool IsIntrinsic { get; }
  }
}
