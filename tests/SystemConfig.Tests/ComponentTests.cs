/*
 * Exercises SystemConfig on a throwaway TestSystem per test: each test adds devices, groups,
 * networks, tools or libraries through descriptors from GetComponentDescriptor, then checks what
 * the system answers, what it refuses, and what survives sys.Save followed by t.Open() and Open().
 * A refusal is checked by its GEException's resource text, not just its type. Tests that open a
 * component write its document first, through AddSavedDevice or an explicit Save. Installed
 * versions come from a folder that WithInstall fills and names through the process-wide
 * QUATATRO_INSTALL_DIR variable, which is why the assembly turns off parallel test runs.
 */
using System;
using System.IO;
using System.Linq;
using QuataTro.Automation;
using QuataTro.Config.SystemConfig;
using QuataTro.InternalInterfaces;
using QuataTro.Util;
using Xunit;

namespace QuataTro.Config.Tests
{
  /// <summary>
  /// Devices, descriptors and installed versions, groups, networks, tools, libraries and deleted
  /// folders.
  /// </summary>
  public class ComponentTests
  {
    #region helpers

    private static IDevice AddDevice(SystemConfig.SystemConfig sys, string name, ComponentType type)
    {
      // Goes through a descriptor as the palette does, so a refused name surfaces from this call;
      // the device's document is not written, so such a device cannot be reopened from disk.
      return sys.AddDevice(sys.GetComponentDescriptor(name, type));
    }

    /// <summary>
    /// A device added and its document written, as its editor does.
    /// </summary>
    private static IDevice AddSavedDevice(SystemConfig.SystemConfig sys, string name, ComponentType type)
    {
      IDevice device = AddDevice(sys, name, type);
      ((SystemComponent)device).Save();
      return device;
    }

    private static void AssertRefused(string resourceText, Action action)
    {
      // Assert.Throws matches the exact exception type, and comparing ExceptionBaseText makes a
      // refusal for any other reason fail the test.
      GEException ex = Assert.Throws<GEException>(action);
      Assert.Equal(resourceText, ex.ExceptionBaseText);
    }

    /// <summary>
    /// Runs the test with the install folder set to a new folder holding the given files (relative
    /// path, text), restoring the setting afterwards.
    /// </summary>
    private static void WithInstall(TestSystem t, string[,] files, Action action)
    {
      string install = t.PathOf("Install");
      // Row i of files is one file: column 0 its path relative to the install folder, column 1 its
      // text; nested folders such as EX2100ST\Brushless\V4 are created before the file is written.
      for (int i = 0; i < files.GetLength(0); i++)
      {
        string file = Path.Combine(install, files[i, 0]);
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, files[i, 1]);
      }
      Environment.SetEnvironmentVariable("QUATATRO_INSTALL_DIR", install);
      try
      {
        action();
      }
      finally
      {
        // Runs even when an assertion in the action throws, and clears the variable rather than
        // putting back any earlier value.
        Environment.SetEnvironmentVariable("QUATATRO_INSTALL_DIR", null);
      }
    }

    #endregion

    #region Devices

    [Fact]
    public void DescriptorsHaveTheCategoryOfTheirType()
    {
      using (TestSystem t = new TestSystem())
      {
        SystemConfig.SystemConfig sys = t.System;
        Assert.Equal(ComponentCategory.Device, sys.GetComponentDescriptor("C1", ComponentType.Controller).ComponentCategory);
        IComponentDescriptor lanIO = sys.GetComponentDescriptor("L1", ComponentType.LanIO);
        Assert.Equal(ComponentCategory.Device, lanIO.ComponentCategory);
        // LanIO devices name ExternalDeviceConfig as their source assembly, unlike controllers.
        Assert.Equal("ExternalDeviceConfig", lanIO.SourceAssemblyNameOverride);
        Assert.IsType<MultiProductComponentDescriptor>(sys.GetComponentDescriptor("M1", ComponentType.MarkVIe));
        Assert.IsType<LibraryComponentDescriptor>(sys.GetComponentDescriptor("Lib", ComponentType.SymbolLibrary));
        Assert.Equal(ComponentCategory.Network, sys.GetComponentDescriptor("N1", ComponentType.Network).ComponentCategory);
        Assert.Equal(ComponentCategory.Tool, sys.GetComponentDescriptor("T1", ComponentType.ToolboxStation).ComponentCategory);
        // The system type has no descriptor: the call answers null instead of throwing.
        Assert.Null(sys.GetComponentDescriptor("S", ComponentType.System));
      }
    }

    [Theory]
    [InlineData(ComponentType.Controller)]
    [InlineData(ComponentType.MarkVIe)]
    [InlineData(ComponentType.WorkstationPd)]
    [InlineData(ComponentType.Workstation)]
    public void DeviceIsWrittenOpenedSharedRenamedAndReopened(ComponentType type)
    {
      using (TestSystem t = new TestSystem())
      {
        SystemConfig.SystemConfig sys = t.System;
        ISystemInternal internals = sys;
        IDevice added = AddSavedDevice(sys, "C1", type);

        IDevice opened = sys.OpenDevice("C1", null);
        // Opening without a referrer gives an instance other than the one added.
        Assert.NotSame(added, opened);
        Assert.Equal(type, opened.DeviceType);
        Assert.Equal("C1", internals.LoadDeviceAttributes("C1", null).Name);

        object first = new object();
        object second = new object();
        // With referrers the instance is shared: it stays loaded until every referrer has released
        // it, and a release by a referrer no longer holding it returns false.
        IDevice shared = internals.OpenDevice("C1", null, first);
        Assert.Same(shared, internals.OpenDevice("C1", null, second));
        Assert.True(internals.ReleaseComponent(shared, first));
        Assert.True(internals.IsComponentCurrentlyLoaded("C1"));
        Assert.True(internals.ReleaseComponent(shared, second));
        Assert.False(internals.IsComponentCurrentlyLoaded("C1"));
        Assert.False(internals.ReleaseComponent(shared, second));

        ((DeviceInfo)sys.Devices["C1"]).Rename("C2");
        // C3 is added and deleted before Save, so the reopened system must hold exactly one
        // device, under its new name C2.
        AddSavedDevice(sys, "C3", type);
        Assert.True(sys.DeleteDevice("C3"));
        sys.Save();
        using (SystemConfig.SystemConfig reopened = t.Open())
        {
          // The reopened object holds nothing until Open reads the system's documents.
          Assert.True(reopened.Open());
          Assert.Equal(type, Assert.Single(reopened.Devices.Cast<IDeviceInfo>()).DeviceType);
          Assert.Equal(type, reopened.OpenDevice("C2", null).DeviceType);
        }
      }
    }

    [Fact]
    public void UsedOrEmptyNamesAreRefused()
    {
      using (TestSystem t = new TestSystem())
      {
        SystemConfig.SystemConfig sys = t.System;
        AddDevice(sys, "C1", ComponentType.Controller);
        // Names clash without regard to case and across device types: c1 is refused while C1
        // exists, even as a LanIO.
        AssertRefused(ExceptionResources.NameInUse, () => AddDevice(sys, "c1", ComponentType.LanIO));
        // PLANT1 is refused because it matches the system's own name, Plant1, in another case.
        AssertRefused(ExceptionResources.NameInUse, () => AddDevice(sys, "PLANT1", ComponentType.Controller));
        AssertRefused(ExceptionResources.NameNotSpecified, () => AddDevice(sys, "", ComponentType.Controller));
        // Refused additions leave nothing behind: only C1 is listed.
        Assert.Single(sys.Devices);
      }
    }

    [Fact]
    public void RenamedDeviceTakesItsFolderAlong()
    {
      using (TestSystem t = new TestSystem())
      {
        SystemConfig.SystemConfig sys = t.System;
        AddSavedDevice(sys, "C1", ComponentType.Controller);
        AddDevice(sys, "L1", ComponentType.LanIO);
        DeviceInfo info = (DeviceInfo)sys.Devices["C1"];
        // L1 was never saved, yet its name still blocks the rename, case aside.
        AssertRefused(ExceptionResources.CantRenameThisComponentDuplicateName, () => info.Rename("l1"));

        info.Rename("C2");
        Assert.Equal("C2", info.Name);
        // Opening under the new name shows the saved document moved with the device.
        Assert.Equal("C2", sys.OpenDevice("C2", null).Name);
      }
    }

    [Fact]
    public void MovedDeviceLeavesItsOldGroupAndDeletedDeviceLeavesEveryGroup()
    {
      using (TestSystem t = new TestSystem())
      {
        SystemConfig.SystemConfig sys = t.System;
        AddSavedDevice(sys, "C1", ComponentType.Controller);
        IGroup area = sys.AddGroup("Area");
        IGroup unit = ((Group)area).AddGroup("Unit");
        IDeviceInfo info = sys.Devices["C1"];

        // Moving from area into unit takes the device's reference out of area, so area keeps only
        // the Unit group.
        Assert.True(sys.MoveDevice(info, area));
        Assert.True(sys.MoveDevice(info, unit));
        Assert.Single(area.Groups);
        Assert.Same(unit, sys.FindGroup(sys.Groups, info));
        // A device sits in a group as a child group of type Device.
        Assert.Equal(GroupType.Device, ((IGroup)unit.Groups[0]).Type);

        Assert.True(sys.DeleteDevice("C1"));
        Assert.Empty(unit.Groups);
        Assert.Empty(sys.Devices);
        // A second delete of the same name reports false instead of throwing.
        Assert.False(sys.DeleteDevice("C1"));

        // The same name added again takes a fresh folder.
        AddDevice(sys, "C1", ComponentType.Controller);
        Assert.False(File.Exists(t.PathOf("C1", "Device.xml")));
      }
    }

    [Fact]
    public void TimeSourcesAndAlarmServersFollowTheControllers()
    {
      using (TestSystem t = new TestSystem())
      {
        SystemConfig.SystemConfig sys = t.System;
        AddDevice(sys, "C1", ComponentType.Controller);
        // The first controller added becomes the primary time source without being set.
        Assert.Equal("C1", sys.PrimaryTimeSource);
        AddDevice(sys, "L1", ComponentType.LanIO);
        sys.PrimaryAlarmServer = "C1";
        sys.MasterWorkstation = "C1";

        sys.DeleteDevice("C1");
        // Deleting C1 clears each setting that named it, even MasterWorkstation, which was given a
        // controller here.
        Assert.Equal("", sys.PrimaryTimeSource);
        Assert.Equal("", sys.PrimaryAlarmServer);
        Assert.Equal("", sys.MasterWorkstation);

        AddDevice(sys, "C2", ComponentType.Controller);
        // After the deletion, adding C2 leaves L1 as the time source, not the new controller.
        Assert.Equal("L1", sys.PrimaryTimeSource);
      }
    }

    #endregion

    #region Descriptors and installed versions

    [Fact]
    public void DescriptorOffersTheInstalledVersions()
    {
      using (TestSystem t = new TestSystem())
      {
        // Two Controller entries, plain and Redundant, and one VectraDevice entry that also lists
        // the non-version name Beta.
        string versions = "<VersionInstalled>" +
          "<Component type='Controller'><Version name='V01.00.00A'/><Version name='V02.00.00B'/></Component>" +
          "<Component type='Controller' subType='Redundant'><Version name='V03.00.00A'/></Component>" +
          "<Component type='VectraDevice'><Version name='V04.00.00A'/><Version name='Beta'/></Component>" +
          "</VersionInstalled>";
        WithInstall(t, new string[,] { { InstallInfo.VersionsFileName, versions } }, () =>
        {
          SystemConfig.SystemConfig sys = t.System;
          ComponentDescriptor descriptor = (ComponentDescriptor)sys.GetComponentDescriptor("C1", ComponentType.Controller);
          // Without a subtype the controller descriptor gathers the versions of both Controller
          // entries in file order, and defaults to the last, V03.00.00A.
          Assert.Equal(new[] { "V01.00.00A", "V02.00.00B", "V03.00.00A" }, descriptor.Versions);
          Assert.Equal("V03.00.00A", descriptor.Version);
          AssertRefused(ExceptionResources.InvalidOption, () => descriptor.Version = "V09.00.00A");
          // LanIO has no entry in the file, so any version set on it is refused.
          AssertRefused(ExceptionResources.InvalidOption, () => ((ComponentDescriptor)sys.GetComponentDescriptor("L1", ComponentType.LanIO)).Version = "V01.00.00A");
          descriptor.Version = "V01.00.00A";

          IDevice device = sys.AddDevice(descriptor);
          ((SystemComponent)device).Save();
          // The chosen version is written with the device and read back as its ProductVersion.
          Assert.Equal("V01.00.00A", ((SystemComponent)sys.OpenDevice("C1", null)).ProductVersion);

          // A subtype narrows the list to that entry alone: V03.00.00A.
          descriptor.InitVersions("Controller", "Redundant");
          Assert.Equal(new[] { "V03.00.00A" }, descriptor.Versions);
          descriptor.InitVersions("VectraDevice");
          // Beta is left out; only V04.00.00A is offered.
          Assert.Equal(new[] { "V04.00.00A" }, descriptor.Versions);
        });
      }
    }

    [Fact]
    public void ProductTypesAreTheFoldersWithVersionsDescribed()
    {
      using (TestSystem t = new TestSystem())
      {
        // Only the Brushless folder has version folders with a Product.txt; Static has only
        // Current, which the test expects not to count as a version.
        string[,] files =
        {
          { Path.Combine("EX2100ST", "Brushless", "V01.02.03A", "Product.txt"), "Brushless exciter\nsecond line" },
          { Path.Combine("EX2100ST", "Brushless", "v02.00.00b_site", "Product.txt"), "later" },
          { Path.Combine("EX2100ST", "Brushless", "V03.00.00A", "Readme.txt"), "no description" },
          { Path.Combine("EX2100ST", "Brushless", "V4", "Product.txt"), "short name" },
          { Path.Combine("EX2100ST", "Static", "Current", "Product.txt"), "not a version" },
          { InstallInfo.VersionsFileName, "<VersionInstalled><Component type='Geometer' subType='Brushless'><Version name='V01.02.03A'/></Component></VersionInstalled>" },
        };
        WithInstall(t, files, () =>
        {
          MultiProductComponentDescriptor descriptor = new MultiProductComponentDescriptor("E1", ComponentType.Geometer, ComponentCategory.Device);
          // Static is not offered as a product type, leaving exactly one.
          IProductTypeInfo type = (IProductTypeInfo)Assert.Single(descriptor.ProductTypesInfo);
          Assert.Equal("Brushless", type.ProductName);
          // The description is the first line of Product.txt; the second line is dropped.
          Assert.Equal("Brushless exciter", ((MultiProductComponentDescriptor.ProductTypeInfo)type).ProductDescription);
          // A lower-case name with a suffix is kept, V03.00.00A is dropped for lacking
          // Product.txt, and V4 is not listed although it has one.
          Assert.Equal(new[] { "V01.02.03A", "v02.00.00b_site" }, type.Versions.ToArray(typeof(string)));
          descriptor.SetVersions(type);
          // SetVersions takes the type's versions and selects the last of them.
          Assert.Equal("v02.00.00b_site", descriptor.Version);

          LibraryComponentDescriptor library = (LibraryComponentDescriptor)t.System.GetComponentDescriptor("Lib", ComponentType.SymbolLibrary);
          library.LibraryType = ComponentType.Geometer;
          // A library of type Geometer takes its versions from the versions file's Geometer entry,
          // not from the folders.
          Assert.Equal(new[] { "V01.02.03A" }, library.Versions);

          // LS2100 has no folder in this install, so building its descriptor throws.
          AssertRefused(ExceptionResources.ProductNotInstalled,
            () => new MultiProductComponentDescriptor("S1", ComponentType.LS2100, ComponentCategory.Device));
        });
      }
    }

    #endregion

    #region Groups

    [Fact]
    public void GroupsAreFoundMovedCopiedDeletedAndSaved()
    {
      using (TestSystem t = new TestSystem())
      {
        SystemConfig.SystemConfig sys = t.System;
        IGroup area = sys.AddGroup("Area");
        IGroup other = sys.AddGroup("Other");
        Group unit = (Group)((Group)area).AddGroup("Unit");
        unit.AddDevice(AddDevice(sys, "C1", ComponentType.Controller));
        // Group paths start with the system's name, Plant1, and must name every level: skipping
        // one or starting elsewhere finds nothing.
        Assert.Same(unit, sys.FindGroup(@"Plant1\Area\Unit"));
        Assert.Null(sys.FindGroup(@"Plant1\Unit"));
        Assert.Null(sys.FindGroup(@"Other\Area"));

        // Unit holds C1's reference, and deleting it is refused.
        Assert.False(sys.DeleteGroup(@"Plant1\Area\Unit"));
        // Moving a group under its own child is refused and its parent is left unchanged.
        Assert.False(sys.MoveGroup(@"Plant1\Area", @"Plant1\Area\Unit"));
        Assert.Same(sys, area.Parent);
        Assert.True(sys.MoveGroup(@"Plant1\Area\Unit", @"Plant1\Other"));
        Assert.Equal(@"Plant1\Other\Unit", unit.Path);
        Assert.Empty(area.Groups);
        IGroup copy = sys.CopyGroup(@"Plant1\Other\Unit", @"Plant1\Area");
        // Copying into the group that already holds a Unit returns null.
        Assert.Null(sys.CopyGroup(@"Plant1\Other\Unit", @"Plant1\Other"));
        // The copy does not carry the device reference along, so it is empty and can be deleted
        // below.
        Assert.Empty(copy.Groups);
        Assert.Equal(5, sys.GetAllGroups().Count);
        Assert.True(sys.DeleteGroup(@"Plant1\Area\Unit"));
        // A destination of just the system's name puts the group at the top level, with the system
        // as its parent.
        Assert.True(sys.MoveGroup(@"Plant1\Other\Unit", "Plant1"));
        Assert.Same(sys, unit.Parent);

        sys.Save();
        using (SystemConfig.SystemConfig reopened = t.Open())
        {
          Assert.True(reopened.Open());
          // The reopened top-level groups are read back as Area, Other, Unit.
          Assert.Equal(new[] { "Area", "Other", "Unit" }, Array.ConvertAll(reopened.Groups.ToArray(), g => ((IGroup)g).Name));
          IGroup reread = reopened.FindGroup(@"Plant1\Unit");
          Assert.Equal(GroupType.User, reread.Type);
          // The device reference survives the save as a Device group within the user group.
          IGroup reference = (IGroup)Assert.Single(reread.Groups);
          Assert.Equal(GroupType.Device, reference.Type);
          Assert.Same(reread, reopened.FindGroup(reopened.Groups, reopened.Devices["C1"]));
        }
      }
    }

    #endregion

    #region Networks

    [Fact]
    public void NetworksAreAddedUnderUnusedNamesAndDeleted()
    {
      using (TestSystem t = new TestSystem())
      {
        SystemConfig.SystemConfig sys = t.System;
        Assert.Equal("N1", sys.AddNetwork(sys.GetComponentDescriptor("N1", ComponentType.Network)).Name);
        // Networks share one name space with devices, case aside, in both directions.
        AssertRefused(ExceptionResources.NameInUse, () => sys.AddNetwork(sys.GetComponentDescriptor("n1", ComponentType.Network)));
        AssertRefused(ExceptionResources.NameInUse, () => AddDevice(sys, "N1", ComponentType.Controller));
        Assert.True(sys.DeleteNetwork("N1"));
        Assert.False(sys.DeleteNetwork("N1"));
        // Once the network is deleted its name can go to a device.
        Assert.NotNull(AddDevice(sys, "N1", ComponentType.Controller));
      }
    }

    #endregion

    #region Tools and libraries

    [Fact]
    public void ToolIsAddedOpenedMovedRenamedAndDeleted()
    {
      using (TestSystem t = new TestSystem())
      {
        SystemConfig.SystemConfig sys = t.System;
        ITool tool = sys.AddTool(sys.GetComponentDescriptor("T1", ComponentType.ToolboxStation));
        ((SystemComponent)tool).Save();
        object referrer = new object();
        // The referrer is needed to release the shared instance below.
        ITool opened = sys.OpenTool("T1", null, referrer);
        Assert.Equal(ComponentType.ToolboxStation, opened.ToolType);
        Assert.True(((ISystemInternal)sys).ReleaseComponent(opened, referrer));

        IGroup area = sys.AddGroup("Area");
        Assert.True(sys.MoveTool(sys.Tools["T1"], area));
        Assert.Equal(GroupType.Tool, ((IGroup)Assert.Single(area.Groups)).Type);
        // A null group takes the tool out of its group, leaving area empty.
        Assert.True(sys.MoveTool(sys.Tools["T1"], null));
        Assert.Empty(area.Groups);

        ((ToolInfo)sys.Tools["T1"]).Rename("T2");
        Assert.Equal("T2", sys.OpenTool("T2", null).Name);

        Assert.True(sys.DeleteTool("T2"));
        Assert.Empty(sys.Tools);
        ((SystemComponent)sys.AddTool(sys.GetComponentDescriptor("D1", ComponentType.SoftwareDataBase))).Save();
        // A SoftwareDataBase tool keeps its type through its saved document.
        Assert.Equal(ComponentType.SoftwareDataBase, sys.OpenTool("D1", null).ToolType);
        // Opening a tool that was deleted throws instead of answering null.
        AssertRefused(ExceptionResources.ToolDoesNotExist, () => sys.OpenTool("T2", null));
      }
    }

    [Fact]
    public void LibraryIsAddedOpenedMovedRenamedAndDeleted()
    {
      using (TestSystem t = new TestSystem())
      {
        SystemConfig.SystemConfig sys = t.System;
        LibraryComponentDescriptor descriptor = (LibraryComponentDescriptor)sys.GetComponentDescriptor("L1", ComponentType.SymbolLibrary);
        // The descriptor needs its library type set before the library is added.
        descriptor.LibraryType = ComponentType.SymbolLibrary;
        ((SystemComponent)sys.AddLibrary(descriptor)).Save();
        Assert.Equal(ComponentType.SymbolLibrary, sys.OpenLibrary("L1", null).LibraryType);

        IGroup area = sys.AddGroup("Area");
        Assert.True(sys.MoveLibraryContainer(sys.Libraries["L1"], area));
        Assert.Same(area, sys.FindGroup(sys.Groups, sys.Libraries["L1"]));

        ((LibContainerInfo)sys.Libraries["L1"]).Rename("L2");
        Assert.Equal("L2", sys.OpenLibrary("L2", null).Name);

        // After the rename the old name is unknown, so deleting it reports false.
        Assert.False(sys.DeleteLibrary("L1"));
        Assert.True(sys.DeleteLibrary("L2"));
        Assert.Empty(sys.Libraries);
      }
    }

    #endregion

    #region Deleted folders

    [Fact]
    public void DeletedFolderIsCommittedOnSaveAndPurged()
    {
      using (TestSystem t = new TestSystem())
      {
        SystemConfig.SystemConfig sys = t.System;
        AddSavedDevice(sys, "Pump1", ComponentType.Controller);
        AddSavedDevice(sys, "Pump2", ComponentType.Controller);
        sys.DeleteDevice("Pump1");
        sys.DeleteDevice("Pump2");
        // Deleting before Save commits nothing: the list is null, not empty.
        Assert.Null(sys.CommittedDeleteFolders);

        sys.Save();
        string[] committed = sys.CommittedDeleteFolders;
        Array.Sort(committed);
        Assert.Equal(new[] { "Pump1", "Pump2" }, committed);
        // Committed folders stay on disk until purged.
        Assert.True(Directory.Exists(t.PathOf("Pump1")));

        // Folder names match without regard to case: PUMP2 removes Pump2 from the committed list.
        sys.RenameFolder("PUMP2", "Pump3");
        Assert.Equal(new[] { "Pump1" }, sys.CommittedDeleteFolders);
        sys.PurgeCommittedDeleteFolders();
        Assert.False(Directory.Exists(t.PathOf("Pump1")));
        // The purge deletes only the folders still listed, so Pump2's folder stays.
        Assert.True(Directory.Exists(t.PathOf("Pump2")));

        // Purging the last listed folder, named in lower case, brings the list back to null.
        sys.PurgeDeleteFolder("pump1");
        Assert.Null(sys.CommittedDeleteFolders);
      }
    }

    #endregion
  }
}
