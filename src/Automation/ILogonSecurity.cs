namespace QuataTro.Automation
{
  /// <summary>
  /// The users and roles of a system.
  /// </summary>
  public interface ILogonSecurity
  {
    int UserLogupTimoutInterval { get; set; }

    ILogonSecurityRoleList Roles { get; }

    ILogonSecurityUserList Users { get; }
  }
}
