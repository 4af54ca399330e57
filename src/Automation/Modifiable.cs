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
  /// Whether a property may be changed.
  /// </summary>
  public enum Modifiable
  {
    /// <summary>Modifiable.</summary>
    Modifiable,
    Yes,
    IsAuthorized,
    AllowedWhenOfflineNoUndo,
    /// <summary>Modifiable by a caller with the property's access right.</summary>
    ReadWrite,
    IsInteractive,
    YesWithCaveats,
    IfModifyEnabled,
    /// <summary>Not modifiable.</summary>
    ReadOnly,
    IsForcedReadOnly,
    CannotModify,
    No,
    Not,
    Never,
  }
}
