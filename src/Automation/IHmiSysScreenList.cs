/*
 * Manages the system's HMI screens: screens are added as objects or by name and removed by name,
 * and the list reports added screens, deleted screens and unique device names.
 */
using System.Collections;
using System.Collections.Specialized;

namespace QuataTro.Automation
{
  /// <summary>
  /// The HMI screens of the system.
  /// </summary>
  public interface IHmiSysScreenList
  {
    IHmiSysScreen Add(IHmiSysScreen screen);

    IHmiSysScreen Add(string name);

    void Remove(string name);

    ICollection Screens { get; }

    StringCollection GetListAddedScreens();

    IDictionary GetListDeletedSceens();

    StringCollection GetUniqueDeviceNames();

    bool AdjustWorkstationsWithHMIsList(string name, bool bEnable);

    void Open();
  }
}
