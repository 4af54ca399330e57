namespace QuataTro.Automation
{
  /// <summary>
  /// Tells how the local EGD repository stands against the configuration server.
  /// </summary>
  public interface IRepositoryStatus
  {

  }
}
