using System.Collections.Generic;

namespace QuataTro.Automation
{
  /// <summary>
  /// The modify information of a class's properties, by property name.
  /// </summary>
  public class PropertyModifiableInfoList
  {
    private Dictionary<string, PropertyModifiableInfo> m_Infos = new Dictionary<string, PropertyModifiableInfo>();

    /// <summary>
    /// Adds or replaces the information of one property.
    /// </summary>
    public void Add(PropertyModifiableInfo info)
    {
      m_Infos[info.PropName] = info;
    }

    /// <summary>
    /// The information of the property, or null when it has none.
    /// </summary>
    public PropertyModifiableInfo this[string propName]
    {
      get
      {
        PropertyModifiableInfo info;
        return propName != null && m_Infos.TryGetValue(propName, out info) ? info : null;
      }
    }
  }
}
