namespace QuataTro.Automation
{
  /// <summary>
  /// What the system keeps of one of its library containers.
  /// </summary>
  public interface ILibContainerInfo : IComponentInfo, ILocatable
  {
    ComponentType LibType { get; }

    void DetachFromGroups(IGroup group);
  }
}
