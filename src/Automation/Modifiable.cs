namespace QuataTro.Automation
{
  /// <summary>
  /// Whether a property may be changed.
  /// </summary>
  public enum Modifiable
  {
    /// <summary>Modifiable.</summary>
    Modifiable,
    Yes,
    IsAuthorized,
    AllowedWhenOfflineNoUndo,
    /// <summary>Modifiable by a caller with the property's access right.</summary>
    ReadWrite,
    IsInteractive,
    YesWithCaveats,
    IfModifyEnabled,
    /// <summary>Not modifiable.</summary>
    ReadOnly,
    IsForcedReadOnly,
    CannotModify,
    No,
    Not,
    Never,
  }
}
