namespace QuataTro.DocumentView
{
  /// <summary>
  /// The editor workspace that shows a system.
  /// </summary>
  public interface IWorkspace
  {
    void SetModified(bool modified);
  }
}
