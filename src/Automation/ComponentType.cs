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
  /// ComponentType
  /// </summary>
  public enum ComponentType
  {
    Null,
    BlockLibrary,
    ComponentCCLinkDevice,
    ComponentEgdDevice,
    ComponentModbusClientDevice,
    ComponentModbusTcpServerDevice,
    ComponentPowerlinkDevice,
    Controller,
    DeviceLibrary,
    EX2100,
    EgdCoeExternalDevice,
    EgdLibrary,
    EipLibrary,
    ExternalSpecificProduct,
    G3DGenericProtocolEGD,
    G3DIOPackEGD,
    GSDManager,
    Geometer,
    GuiStationPd,
    Hpgl2_20,
    ICS_Debug,
    IOTask,
    IntouchSystem,
    LS2100,
    LS2100E,
    LanIO,
    Mark2_00,
    MarkStat,
    MarkStation,
    MarkVI,
    MarkVIe,
    MarkVIeS,
    MarkVie,
    Network,
    OutputTrigger,
    ProductLibrary,
    SchematicLibrary,
    SimplexPanelMarkVIe,
    SoftwareDataBase,
    SymbolCommunity,
    SymbolLibrary,
    System,
    TIF20,
    ToolConfiguration,
    ToolLibrary,
    ToolboxPalette,
    ToolboxStation,
    VectraCEDevice,
    VectraDevice,
    VectraFIPIODevice,
    VectraPlc5Device,
    VectraSlcDevice,
    VectraVmeDevice,
    Workstation,
    WorkstationAgent,
    WorkstationEgd,
    WorkstationPd,
    WorkstationSdg,
  }
}
