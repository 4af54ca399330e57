using System;
using System.ComponentModel;
using System.Globalization;

namespace QuataTro.Util
{
  /// <summary>
  /// Shows a date and time, and a blank where none is set (DateTime.MinValue).
  /// </summary>
  public class DateTimeBlankConverterEx : DateTimeConverter
  {
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType == typeof(string) && value is DateTime && (DateTime)value == DateTime.MinValue)
      {
        return string.Empty;
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}
