namespace QuataTro.InternalInterfaces
{
  /// <summary>
  /// The members of a component that only the system calls.
  /// </summary>
  public interface ISystemComponentInternal
  {
    void PostLoad();
  }
}
