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
using EgdCfgClientLibrary;
using GeIndsysNetworkCoe.EgdConfig;
using QuataTro.WorkstationST;
using QuataTro.Sdi;

namespace QuataTro.DocumentView
{
  /// <summary>
  /// IDiagramStyle
  /// </summary>
  public interface IDiagramStyle : IXmlSerialize
  {

  }
}
