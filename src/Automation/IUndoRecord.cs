namespace QuataTro.Automation
{
  /// <summary>
  /// A record of a change that can be undone.
  /// </summary>
  public interface IUndoRecord
  {

  }
}
