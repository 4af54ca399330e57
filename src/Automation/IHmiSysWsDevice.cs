using System;

namespace QuataTro.Automation
{
  /// <summary>
  /// A workstation that shows one HMI screen, with its copy's state.
  /// </summary>
  public interface IHmiSysWsDevice
  {
    string Name { get; }

    bool Use { get; set; }

    long Size { get; }

    DateTime Date { get; }

    HmiScreenFileStatus StatusCode { get; }
  }
}
