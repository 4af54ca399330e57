using System.ComponentModel;

namespace QuataTro.Automation
{
  /// <summary>
  /// Whether a property may be changed, who may change it, what the change brings about, and how
  /// an editor shows it.
  /// </summary>
  public class PropertyModifiableInfo
  {
    #region private data

    private string m_PropName;
    private Modifiable m_Modifiable;
    private ChangeEffectLevel m_ChangeLevel;
    private AccessRight m_Access = AccessRight.Write;
    private TypeConverter m_CustomTypeConverter;
    private System.Type m_UseType;
    private bool m_NoUndoRecord;
    private bool m_VisibleInMultipleSelect = true;
    private bool m_Visible = true;

    #endregion

    #region C'tors

    public PropertyModifiableInfo(string propName, Modifiable modifiable)
      : this(propName, modifiable, ChangeEffectLevel.None)
    {
    }

    public PropertyModifiableInfo(string propName, Modifiable modifiable, ChangeEffectLevel changeLevel)
    {
      m_PropName = propName;
      m_Modifiable = modifiable;
      m_ChangeLevel = changeLevel;
    }

    public PropertyModifiableInfo(string propName, Modifiable modifiable, ChangeEffectLevel changeLevel, AccessRight access)
      : this(propName, modifiable, changeLevel)
    {
      m_Access = access;
    }

    public PropertyModifiableInfo(string propName, Modifiable modifiable, TypeConverter customTypeConverter)
      : this(propName, modifiable)
    {
      m_CustomTypeConverter = customTypeConverter;
    }

    #endregion

    #region properties

    public string PropName
    {
      get { return m_PropName; }
    }

    public Modifiable Modifiable
    {
      get { return m_Modifiable; }
      set { m_Modifiable = value; }
    }

    /// <summary>
    /// The right a caller needs to change the property.
    /// </summary>
    public AccessRight Access
    {
      get { return m_Access; }
    }

    public ChangeEffectLevel ChangeLevel
    {
      get { return m_ChangeLevel; }
    }

    /// <summary>
    /// The converter an editor uses for the property, for instance to offer its choices.
    /// </summary>
    public TypeConverter CustomTypeConverter
    {
      get { return m_CustomTypeConverter; }
      set { m_CustomTypeConverter = value; }
    }

    public System.Type UseType
    {
      get { return m_UseType; }
      set { m_UseType = value; }
    }

    public bool NoUndoRecord
    {
      get { return m_NoUndoRecord; }
      set { m_NoUndoRecord = value; }
    }

    public bool VisibleInMultipleSelect
    {
      get { return m_VisibleInMultipleSelect; }
      set { m_VisibleInMultipleSelect = value; }
    }

    public bool Visible
    {
      get { return m_Visible; }
      set { m_Visible = value; }
    }

    /// <summary>
    /// True when the state lets the change be made now.
    /// </summary>
    public bool CanModify
    {
      get
      {
        switch (m_Modifiable)
        {
          case Modifiable.Modifiable:
          case Modifiable.Yes:
          case Modifiable.IsAuthorized:
          case Modifiable.AllowedWhenOfflineNoUndo:
            return true;
          default:
            return false;
        }
      }
    }

    #endregion

    #region methods

    public PropertyModifiableInfo Clone()
    {
      return (PropertyModifiableInfo)MemberwiseClone();
    }

    /// <summary>
    /// Asks the object, with the caller's access rights, whether the property may be changed, and
    /// throws PropertyNotModifiable when it may not. Returns the information to hand to UpdateDiffs
    /// once the value is changed; null when the property has none.
    /// </summary>
    public static PropertyModifiableInfo CheckModify(string propName, IModifiable modifiableObject)
    {
      PropertyModifiableInfo info = modifiableObject.GetPropertyModifiableInfo(propName, true);
      if (info != null && !info.CanModify)
      {
        throw new GEException(ExceptionResources.PropertyNotModifiable, propName);
      }
      return info;
    }

    /// <summary>
    /// Records a change made after CheckModify: the system the component belongs to counts as
    /// modified.
    /// </summary>
    public static void UpdateDiffs(PropertyModifiableInfo info, object versionedComponent)
    {
      if (info == null)
      {
        return;
      }
      ISystem system = versionedComponent as ISystem;
      if (system == null && versionedComponent is ISystemComponent)
      {
        system = ((ISystemComponent)versionedComponent).TheSystem;
      }
      if (system != null)
      {
        system.Modified();
      }
    }

    #endregion
  }
}
