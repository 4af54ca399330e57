namespace QuataTro.Automation
{
  /// <summary>
  /// A tool of the system.
  /// </summary>
  public interface ITool : ISystemComponent, IRenameable
  {
    ComponentType ToolType { get; }
  }
}
