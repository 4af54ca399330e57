namespace QuataTro.Automation
{
  /// <summary>
  /// Marks a class whose objects are kept as XML documents through <see cref="IXmlSerialize"/>.
  /// </summary>
  public interface IXmlSerializable
  {
  }
}
