using System;

namespace QuataTro.Automation
{
  /// <summary>
  /// A component kept as its own document in the system.
  /// </summary>
  public interface ISystemComponent : ILocatable, IXmlSerialize, IDisposable
  {
    string Name { get; }

    ISystem TheSystem { get; }

    string FileName { get; }

    string WorkingDirectory { get; }

    IErrorContext ErrorContext { set; }

    IProtection Protection { get; }

    bool CanAccess(AccessRight right, bool authorize);
  }
}
