using System.ComponentModel;

namespace QuataTro.Util
{
  /// <summary>
  /// The converter a property editor uses for a component's protection; the protection is shown,
  /// not edited, there.
  /// </summary>
  public class ProtectionConverter : TypeConverter
  {
  }
}
