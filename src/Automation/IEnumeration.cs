namespace QuataTro.Automation
{
  /// <summary>
  /// A named value of a format specification.
  /// </summary>
  public interface IEnumeration
  {
    string Name { get; }

    string Value { get; }

    string Description { get; }

    string DescriptionAlt { get; }
  }
}
