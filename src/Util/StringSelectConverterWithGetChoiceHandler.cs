using System.ComponentModel;

namespace QuataTro.Util
{
  /// <summary>
  /// Offers a property editor the strings a handler gives at the moment it asks.
  /// </summary>
  public class StringSelectConverterWithGetChoiceHandler : StringConverter
  {
    /// <summary>
    /// Gives the current choices.
    /// </summary>
    public delegate string[] GetChoiceHandler();

    private readonly GetChoiceHandler m_GetChoices;
    private readonly bool m_AllowOtherValues;

    public StringSelectConverterWithGetChoiceHandler(GetChoiceHandler getChoices, bool allowOtherValues)
    {
      m_GetChoices = getChoices;
      m_AllowOtherValues = allowOtherValues;
    }

    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
      return true;
    }

    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
      return !m_AllowOtherValues;
    }

    public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
      return new StandardValuesCollection(m_GetChoices());
    }
  }
}
