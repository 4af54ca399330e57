using System;

namespace QuataTro.Automation
{
  /// <summary>
  /// An HMI screen of the system and the workstations that show it.
  /// </summary>
  public interface IHmiSysScreen : IXmlSerialize
  {
    string Name { get; }

    string SourceFile { get; }

    long Size_Master { get; }

    DateTime Date_Master { get; }

    string CMSStatus { get; }

    DateTime DateLocked { get; }

    string User { get; }

    IHmiSysWsDeviceList HmiWorkstations { get; }
  }
}
