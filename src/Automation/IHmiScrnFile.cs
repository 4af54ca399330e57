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
  /// IHmiScrnFile
  /// </summary>
  public interface IHmiScrnFile
  {
    string Name { get; }

    bool Use { get; set; }

    long Size { get; }

    long SizeLocal { get; }

    DateTime Date { get; }

    DateTime DateLocal { get; }

    int NeededDownloadState { get; }

    HmiScreenFileStatus StatusCode { get; }

    string Status { get; }

    string User { get; }

    DateTime DateLocked { get; }

    void SetFileStatusData(long fileSizeLocal, DateTime fileDateLocal, long fileSize, DateTime fileDate, HmiScreenFileStatus fileStatusCode, bool use);

    void SetFileCheckoutData(DateTime fileCheckoutDate, string fileStatus, string fileCheckoutUser);
  }
}
