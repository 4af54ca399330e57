using System.ComponentModel;

namespace QuataTro.Util
{
  /// <summary>
  /// Offers a property editor the strings a handler gives at the moment it asks.
  /// </summary>
  public class StringSelectConverterWithGetChoiceHandler : StringSelectConverter
  {
    /// <summary>
    /// Gives the current choices.
    /// </summary>
    public delegate string[] GetChoiceHandler();

    private GetChoiceHandler m_GetChoices;

    public StringSelectConverterWithGetChoiceHandler(GetChoiceHandler getChoices, bool allowOtherValues)
      : base(null, allowOtherValues)
    {
      m_GetChoices = getChoices;
    }

    public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
      return new StandardValuesCollection(m_GetChoices());
    }
  }
}
