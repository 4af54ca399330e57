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
  /// IFormatSpecification
  /// </summary>
  public interface IFormatSpecification
  {
    string Name { get; }

    string MeasurementSystem { get; }

    string UnitsDisplayString { get; }

    double EngineeringMin { get; }

    double EngineeringMax { get; }

    int Precision { get; }

    string Description { get; }

    string DescriptionAlt { get; }

    bool HasEnumerations { get; }

    IEnumerable Enumerations { get; }
  }
}
