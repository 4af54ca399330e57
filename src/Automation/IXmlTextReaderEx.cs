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
  /// IXmlTextReaderEx
  /// </summary>
  public interface IXmlTextReaderEx
  {
    string Name { get; }

    string DocVersion { get; }

    bool HasAttribute(string attributeName);

    string AttrToString();

    string AttrToString(string attributeName);

    int AttrToInt32();

    int AttrToInt32(string attributeName);

    uint AttrToUInt32(string attributeName);

    bool AttrToBoolean();

    bool AttrToBoolean(string attributeName);

    DateTime AttrToDateTime(string attributeName);

    object AttrToObj(Type type);

    object AttrToObj(string attributeName, Type type);

    string FirstChild();

    string NextChild();

    object Import(object xmlSerializable);

    void SkipUnrecognizedElement(string ownerName);
  }
}
