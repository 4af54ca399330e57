/*
 * Describes a named role as a set of privilege flags that can each be read and set on their own.
 */
namespace QuataTro.Automation
{
  /// <summary>
  /// A role and its privileges.
  /// </summary>
  public interface ILogonSecurityRole
  {
    string Name { get; set; }

    bool LiveDataModifyPrivilege { get; set; }

    bool LiveDataForcePrivilege { get; set; }

    bool AlarmAckResetPrivilege { get; set; }

    bool LaunchToolboxSTPrivilege { get; set; }

    bool TagOutPrivilege { get; set; }
  }
}
