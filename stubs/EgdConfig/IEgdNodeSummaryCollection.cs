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
  /// IEgdNodeSummaryCollection
  /// </summary>
  public interface IEgdNodeSummaryCollection : ICollection
  {
    IEgdNodeSummary this[string name] { get; }

    IEgdNodeSummary this[uint producerId] { get; }

    IEgdNodeSummary Add(string name, uint producerId);

    void Remove(IEgdNodeSummary nodeSummary);
  }
}
