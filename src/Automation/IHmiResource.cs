namespace QuataTro.Automation
{
  /// <summary>
  /// An HMI resource a user may be given.
  /// </summary>
  public interface IHmiResource
  {
    string Name { get; }

    string Description { get; }

    string DescriptionAlt { get; }

    bool IsIntrinsic { get; }
  }
}
