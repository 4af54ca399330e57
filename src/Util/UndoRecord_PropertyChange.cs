using System.Collections.Generic;
using QuataTro.Automation;

namespace QuataTro.Util
{
  /// <summary>
  /// The undo record of property changes made to one object: each changed property with its old
  /// and new value.
  /// </summary>
  public class UndoRecord_PropertyChange : IUndoRecord
  {
    #region ChangedValue

    /// <summary>
    /// One changed property.
    /// </summary>
    public class ChangedValue
    {
      private string m_PropertyName;
      private object m_OldValue;
      private object m_NewValue;
      private ChangeEffectLevel m_ChangeLevel;

      public ChangedValue(string propertyName, object oldValue, object newValue, ChangeEffectLevel changeLevel)
      {
        m_PropertyName = propertyName;
        m_OldValue = oldValue;
        m_NewValue = newValue;
        m_ChangeLevel = changeLevel;
      }

      public string PropertyName
      {
        get { return m_PropertyName; }
      }

      public object OldValue
      {
        get { return m_OldValue; }
      }

      public object NewValue
      {
        get { return m_NewValue; }
      }

      public ChangeEffectLevel ChangeLevel
      {
        get { return m_ChangeLevel; }
      }
    }

    #endregion

    #region private data

    private List<ChangedValue> m_Changes = new List<ChangedValue>();

    #endregion

    /// <summary>
    /// Takes the object whose properties changed and a description; nothing reads them back, so
    /// they are not kept.
    /// </summary>
    public UndoRecord_PropertyChange(object target, string description)
    {
    }

    /// <summary>
    /// The changes in the order they were made.
    /// </summary>
    public IList<ChangedValue> Changes
    {
      get { return m_Changes.AsReadOnly(); }
    }

    public void AddChangedValue(string propertyName, object oldValue, object newValue, ChangeEffectLevel changeLevel)
    {
      m_Changes.Add(new ChangedValue(propertyName, oldValue, newValue, changeLevel));
    }
  }
}
