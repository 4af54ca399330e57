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
  /// IXmlTextWriterEx
  /// </summary>
  public interface IXmlTextWriterEx
  {
    void WriteStartElement(string elementName);

    void WriteEndElement();

    void WriteAttributeString(string name, string value);

    void WriteAttr(string name, string value);

    void WriteAttr(string name, int value);

    void WriteAttr(string name, uint value);

    void WriteAttr(string name, bool value);

    void WriteAttr(string name, DateTime value);

    void WriteAttr(string name, Enum value);

    void Export(object xmlSerializable);

    void Export(object xmlSerializable, string elementName);

    void Export(object xmlSerializable, string elementName, bool unknownFlag);
  }
}
