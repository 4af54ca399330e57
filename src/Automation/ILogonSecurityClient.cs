namespace QuataTro.Automation
{
  /// <summary>
  /// The client of the tool's sign-in service.
  /// </summary>
  public interface ILogonSecurityClient
  {

  }
}
