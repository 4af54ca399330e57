/*
 * Gives a property editor a fixed list of strings. The constructor stores the choices and a flag,
 * GetStandardValues returns the stored array, and the flag decides whether a typed value outside
 * the list is accepted.
 */
using System.ComponentModel;

namespace QuataTro.Util
{
  /// <summary>
  /// Offers a property editor a fixed list of strings to choose from.
  /// </summary>
  public class StringSelectConverter : StringConverter
  {
    private string[] m_Choices;
    private bool m_AllowOtherValues;

    public StringSelectConverter(string[] choices, bool allowOtherValues)
    {
      m_Choices = choices;
      m_AllowOtherValues = allowOtherValues;
    }

    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
      return true;
    }

    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
      // True limits the editor to the listed choices.
      return !m_AllowOtherValues;
    }

    public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
      return new StandardValuesCollection(m_Choices);
    }
  }
}
