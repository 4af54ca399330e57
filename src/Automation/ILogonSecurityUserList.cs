using System.Collections;

namespace QuataTro.Automation
{
  /// <summary>
  /// The users of a system, by name whatever its case.
  /// </summary>
  public interface ILogonSecurityUserList : ICollection, IXmlSerialize
  {
    ILogonSecurityUser Add(string userName);

    void Add(ILogonSecurityUser user);

    void Remove(ILogonSecurityUser user);

    void Remove(string userName);
  }
}
