namespace QuataTro.Automation
{
  /// <summary>
  /// What the system keeps of one of its tools.
  /// </summary>
  public interface IToolInfo : IComponentInfo, ILocatable
  {
    ComponentType ToolType { get; }

    string GetTypeName();

    void DetachFromGroups(IGroup group);
  }
}
