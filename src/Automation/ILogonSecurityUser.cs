namespace QuataTro.Automation
{
  /// <summary>
  /// A user, the role given to the user and the HMI resources the user may use.
  /// </summary>
  public interface ILogonSecurityUser : ILocatable, IXmlSerialize, IModifiable
  {
    string Name { get; set; }

    ILogonSecurityRole Role { get; }

    string RoleName { get; set; }

    ILogonSecurityHmiResourceList HmiResources { get; }

    string HmiResourceCommaSepList { get; set; }
  }
}
