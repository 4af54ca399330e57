namespace QuataTro.Automation
{
  /// <summary>
  /// The rights of a component, each guarded by a password.
  /// </summary>
  public interface IProtection
  {
    bool CanAccess(AccessRight right, bool authorize);

    bool PasswordsValid { get; }
  }
}
