using System;
using System.Collections;

namespace QuataTro.Config.SystemConfig
{
/// <summary>
/// Typed list of system components built on CollectionBase; Add keeps each component reference at
/// most once.
/// </summary>
public class SystemComponentList: CollectionBase, QuataTro.Automation.ISystemComponentList
{
    public SystemComponentList()
    {
    }

    //------------------------------------------------------
    // To allow indexed access: 
    //  - To get device references: SystemComponent dev = (SystemComponent) mySystemComponentList[i];
    //  - To set device references: mySystemComponentList[i] = SystemComponentToStore;
    //------------------------------------------------------
    public QuataTro.Automation.ISystemComponent this[int index]
    {
        get 
        {
            //---- make sure the list isn't empty
            if (this.List.Count > index)
            {
                return (QuataTro.Automation.ISystemComponent) this.List[index];
            }
            else
            {
                return null;
            }
        }
        set 
        {
            this.List[index] = value; 
        }
    }

    //---------------------------------------------------------------
    // Returns null if no component with this name belongs to the list
    //---------------------------------------------------------------
    public QuataTro.Automation.ISystemComponent this[string name]
    {
        get 
        {
            // Linear scan with case-sensitive name equality; the first match wins when names
            // repeat.
            foreach (QuataTro.Automation.ISystemComponent component in List)
            {
                if (component.Name == name)
                {
                    return component;
                }
            }
            return null;
        }
    }

    //------------------------------------------------------
    public int Add(QuataTro.Automation.ISystemComponent component)
    {
        //-- make sure the component does not already exist in the list
        int existingIndex = IndexOf(component);
        // Duplicates are found by reference/Equals through IndexOf, so a second component with the
        // same name is still added.
        if( existingIndex >= 0)
        {
            //-- this component already belongs to the list, do NOT add it again
            return existingIndex;
        }

        //--- Call the base's implementation, passing the new SystemComponent 
        return (List.Add(component));
    }

	//------------------------------------------------------
	// Return true if the specified component belongs to the list
	//------------------------------------------------------
	public bool Contains(QuataTro.Automation.ISystemComponent component)
	{
		return List.Contains(component);
	}

	public bool Contains(string componentName)
	{
		// Uses the case-sensitive name indexer, so a name differing only in case is not found.
		return this[componentName] != null;
	}

	//------------------------------------------------------
	// Return : the 0-base index  of the specified device or
	//					-1  if the device is not in the list
	//------------------------------------------------------
    public int IndexOf(QuataTro.Automation.ISystemComponent component)
    {
        return (List.IndexOf(component));
    }

    //------------------------------------------------------
    public void Insert(int Index, QuataTro.Automation.ISystemComponent component)
    {
        List.Insert(Index, component);
    }

	public void Remove(QuataTro.Automation.ISystemComponent component)
	{
		List.Remove(component);
	}

	public void Remove(string componentName)
	{
		QuataTro.Automation.ISystemComponent component = this[componentName];
		// Unknown names are ignored silently instead of throwing.
		if (component != null)
		{
			List.Remove(component);
		}
	}
}
}
