namespace QuataTro.Automation
{
  /// <summary>
  /// An alarm class: the colours its alarms are shown in, their priority and sound.
  /// </summary>
  public interface IAlarmClass
  {
    string Name { get; }

    int AckBackgroundColor { get; }

    int AckForegroundColor { get; }

    int AlarmBackgroundColor { get; }

    int AlarmForegroundColor { get; }

    int NormalBackgroundColor { get; }

    int NormalForegroundColor { get; }

    int BlinkBackgroundColor { get; }

    int BlinkForegroundColor { get; }

    bool BlinkEnabled { get; }

    int Priority { get; }

    string SoundReference { get; }

    string Description { get; }

    string DescriptionAlt { get; }

    bool IsIntrinsic { get; }
  }
}
