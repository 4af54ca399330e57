using System.Collections.Generic;

namespace QuataTro.Automation
{
  /// <summary>
  /// The roles of a system, by name whatever its case.
  /// </summary>
  public interface ILogonSecurityRoleList : IEnumerable<ILogonSecurityRole>
  {
    ILogonSecurityRole this[string name] { get; }

    string[] RoleNames { get; }

    ILogonSecurityRole Add(string name);

    void Add(ILogonSecurityRole role);

    void Remove(ILogonSecurityRole role);

    void Remove(string roleName);
  }
}
