using System.Collections.Generic;

namespace QuataTro.Automation
{
  /// <summary>
  /// The HMI resources a user may use.
  /// </summary>
  public interface ILogonSecurityHmiResourceList : IEnumerable<string>
  {
    void Add(string resourceName);

    void Remove(string resourceName);
  }
}
