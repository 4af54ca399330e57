namespace QuataTro.Automation
{
  /// <summary>
  /// A component that can be renamed.
  /// </summary>
  public interface IRenameable
  {
    void Rename(string newName);
  }
}
