using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using QuataTro.Util;
using QuataTro.Config;
using QuataTro.InternalInterfaces;
using QuataTro.DocumentView;
using EgdCfgClientLibrary;
using GeIndsysNetworkCoe.EgdConfig;
using QuataTro.WorkstationST;
using QuataTro.Sdi;

namespace QuataTro.Automation
{
  /// <summary>
  /// PropertyModifiableInfo
  /// </summary>
  public class PropertyModifiableInfo
  {
    public PropertyModifiableInfo(string propName, Modifiable modifiable)
    {
      // TODO
    }

    public PropertyModifiableInfo(string propName, Modifiable modifiable, ChangeEffectLevel changeLevel)
    {
      // TODO
    }

    public PropertyModifiableInfo(string propName, Modifiable modifiable, ChangeEffectLevel changeLevel, AccessRight access)
    {
      // TODO
    }

    public PropertyModifiableInfo(string propName, Modifiable modifiable, TypeConverter customTypeConverter)
    {
      // TODO
    }

    public Modifiable Modifiable 
    {
      get { throw new NotImplementedException("TODO"); }
      set { throw new NotImplementedException("TODO"); }
    }

    public AccessRight Access 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public ChangeEffectLevel ChangeLevel 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public TypeConverter CustomTypeConverter 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public Type UseType 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public bool NoUndoRecord 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public bool VisibleInMultipleSelect 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public bool Visible 
    {
      set { throw new NotImplementedException("TODO"); }
    }

    public PropertyModifiableInfo Clone()
    {
      throw new NotImplementedException("TODO");
    }

    public static PropertyModifiableInfo CheckModify(string propName, object modifiableObject)
    {
      throw new NotImplementedException("TODO");
    }

    public static void UpdateDiffs(PropertyModifiableInfo info, object versionedComponent)
    {
      throw new NotImplementedException("TODO");
    }
  }
}
