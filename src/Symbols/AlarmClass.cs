/*
 * Holds one alarm class read from the alarm classes document: eight colours, a blink flag, a
 * priority, a sound reference and an intrinsic flag. ImportXmlAttributes lets SymbolItem read the
 * name and both descriptions, then reads each of these attributes by name. The properties only
 * give back what the import set, and nothing else in the class changes them.
 */
using QuataTro.Automation;

namespace QuataTro.Config.Symbols
{
  /// <summary>
  /// An alarm class: the colours its alarms are shown in, their priority and sound.
  /// </summary>
  public class AlarmClass : SymbolItem, IAlarmClass
  {
    #region private data

    /// <summary>
    /// Colours are kept as the integers the document holds, one background and one foreground for
    /// each of four states: acknowledged, alarm, normal and blink.
    /// </summary>
    private int m_AckBackgroundColor;
    private int m_AckForegroundColor;
    private int m_AlarmBackgroundColor;
    private int m_AlarmForegroundColor;
    private int m_NormalBackgroundColor;
    private int m_NormalForegroundColor;
    private int m_BlinkBackgroundColor;
    private int m_BlinkForegroundColor;
    private bool m_BlinkEnabled;
    private int m_Priority;
    /// <summary>
    /// Kept as written; nothing here looks it up in the system's sound list.
    /// </summary>
    private string m_SoundReference;
    private bool m_IsIntrinsic;

    #endregion

    #region IAlarmClass Members

    public int AckBackgroundColor
    {
      get { return m_AckBackgroundColor; }
    }

    public int AckForegroundColor
    {
      get { return m_AckForegroundColor; }
    }

    public int AlarmBackgroundColor
    {
      get { return m_AlarmBackgroundColor; }
    }

    public int AlarmForegroundColor
    {
      get { return m_AlarmForegroundColor; }
    }

    public int NormalBackgroundColor
    {
      get { return m_NormalBackgroundColor; }
    }

    public int NormalForegroundColor
    {
      get { return m_NormalForegroundColor; }
    }

    public int BlinkBackgroundColor
    {
      get { return m_BlinkBackgroundColor; }
    }

    public int BlinkForegroundColor
    {
      get { return m_BlinkForegroundColor; }
    }

    public bool BlinkEnabled
    {
      get { return m_BlinkEnabled; }
    }

    public int Priority
    {
      get { return m_Priority; }
    }

    public string SoundReference
    {
      get { return m_SoundReference; }
    }

    public bool IsIntrinsic
    {
      get { return m_IsIntrinsic; }
    }

    #endregion

    #region IXmlSerialize Members

    public override void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
      // Runs first so Name, Description and DescriptionAlt are set as for any symbol item.
      base.ImportXmlAttributes(reader);
      m_AckBackgroundColor = reader.AttrToInt32("AckBackgroundColor");
      m_AckForegroundColor = reader.AttrToInt32("AckForegroundColor");
      m_AlarmBackgroundColor = reader.AttrToInt32("AlarmBackgroundColor");
      m_AlarmForegroundColor = reader.AttrToInt32("AlarmForegroundColor");
      m_NormalBackgroundColor = reader.AttrToInt32("NormalBackgroundColor");
      m_NormalForegroundColor = reader.AttrToInt32("NormalForegroundColor");
      m_BlinkBackgroundColor = reader.AttrToInt32("BlinkBackgroundColor");
      m_BlinkForegroundColor = reader.AttrToInt32("BlinkForegroundColor");
      m_BlinkEnabled = reader.AttrToBoolean("BlinkEnabled");
      m_Priority = reader.AttrToInt32("Priority");
      m_SoundReference = reader.AttrToString("SoundReference");
      // IsIntrinsic may be left out of the document: the && then skips AttrToBoolean and the class
      // is not intrinsic. When present, the call with no name reads the attribute HasAttribute
      // just found.
      m_IsIntrinsic = reader.HasAttribute("IsIntrinsic") && reader.AttrToBoolean();
    }

    #endregion
  }
}
