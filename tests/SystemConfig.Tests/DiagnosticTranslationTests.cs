using System;
using System.Globalization;
using System.IO;
using System.Linq;
using QuataTro.Automation;
using QuataTro.Config.Symbols;
using QuataTro.Config.SystemConfig;
using QuataTro.Util;
using Xunit;
using R = QuataTro.Config.SystemConfig.SystemConfigResources;

namespace QuataTro.Config.Tests
{
  /// <summary>
  /// J18: the diagnostic translations of a system in German and French, against product texts
  /// installed in a folder of the test.
  /// </summary>
  public class DiagnosticTranslationTests : IDisposable
  {
    private readonly TestSystem t = new TestSystem();
    private readonly string de = new CultureInfo("de").DisplayName;
    private readonly string fr = new CultureInfo("fr").DisplayName;

    public DiagnosticTranslationTests()
    {
      Environment.SetEnvironmentVariable("QUATATRO_INSTALL_DIR", t.PathOf("install"));
      Product("PackA", "COMMON,1,Power supply {0} failed", "VPRO,10,\"Trip at {0}, limit {1}\"", "VPRO,11,Relay {0} open", "VPRO,12,Valve {0} stuck");
      Product("PackB", "MarkVIe,5,Controller {0} offline");
      t.System.PrimaryLanguage = new CultureInfo("de");
      t.System.AlternateLanguage = new CultureInfo("fr");
    }

    public void Dispose()
    {
      t.Dispose();
      Environment.SetEnvironmentVariable("QUATATRO_INSTALL_DIR", null);
      Symbol.PrimaryLanguage = CultureInfo.GetCultureInfo("en");
      Symbol.AlternateLanguage = null;
    }

    private void Product(string package, params string[] rows)
    {
      Directory.CreateDirectory(t.PathOf("install", package));
      File.WriteAllLines(t.PathOf("install", package, DiagnosticAlarmsHelper.DiagnosticsFileName),
        new[] { "Type,MessageId,English" }.Concat(rows));
    }

    private static DiagnosticTranslationsList Translations(QuataTro.Config.SystemConfig.SystemConfig system)
    {
      return (DiagnosticTranslationsList)system.DiagnosticTranslations;
    }

    /// <summary>
    /// Imports three good rows: VPRO 10 in both languages, VPRO 11 in German only, COMMON 1 in both.
    /// </summary>
    private void ImportGood()
    {
      File.WriteAllLines(t.PathOf("in.csv"), new[]
      {
        "# translations",
        "Type,MessageId,English," + de + "," + fr,
        "VPRO,10,\"Trip at {0}, limit {1}\",\"Auslösung bei {0}, Grenze {1}\",\"Déclenché à {0}, limite {1}\"",
        "VPRO,11,Relay {0} open,Relais {0} offen,",
        "COMMON,1,Power supply {0} failed,Netzteil {0} ausgefallen,Alimentation {0} en panne",
      });
      Translations(t.System).Import(t.PathOf("in.csv"), new ErrorContext());
    }

    private static string[] Reports(ErrorContext errors)
    {
      return errors.Reports.Select(r => r.Type + ": " + r.Message).ToArray();
    }

    [Fact]
    public void ImportCountsRowsAndReportsEachBadRow()
    {
      string file = t.PathOf("in.csv");
      File.WriteAllLines(file, new[]
      {
        "Type,MessageId,English," + de + ",Klingon",
        "VPRO,10,\"Trip at {0}, limit {1}\",\"Auslösung bei {0}, Grenze {1}\",x",
        "VPRO,11,Relay {0} open,Relais offen",
        ",10,x,y",
        "VPRO,,x,y",
        "VPRO,ten,x,y",
        "VPRO,99,x,y",
        "XYZ,1,x,y",
      });
      ErrorContext errors = new ErrorContext();

      Assert.Equal(2, Translations(t.System).Import(file, errors));

      Assert.Equal(new[]
      {
        "Warning: " + R.DiagnosticsCsvNotKeepingLanguage,
        "Error: " + string.Format(R.DiagnosticsDifferentNumberOfParameters, "VPRO", 11, de) + string.Format(R.DiagnosticsCsvLineNumber, 3),
        "Error: " + R.DiagnosticsCsvNoType,
        "Error: " + R.DiagnosticsCsvNoMessageId,
        "Error: " + R.DiagnosticsCsvInvalidMessageId,
        "Error: " + R.DiagnosticsCsvInvalidTypeIdPair,
        "Error: " + R.DiagnosticsValidateNoTypeInProduct + string.Format(R.DiagnosticsCsvLineNumber, 8),
      }, Reports(errors));
      Assert.Equal("Auslösung bei {0}, Grenze {1}", Translations(t.System).GetDiagnosticMessage("VPRO", 10, de));
    }

    [Fact]
    public void GetDiagnosticMessageInEnglishInATranslationAndThroughCommon()
    {
      ImportGood();
      DiagnosticTranslationsList list = Translations(t.System);

      Assert.Equal("Trip at {0}, limit {1}", list.GetDiagnosticMessage("VPRO", 10, "English"));
      Assert.Equal("Controller {0} offline", list.GetDiagnosticMessage("MARKVIE", 5, "English"));
      Assert.Equal(R.DiagnosticsNoTextFromDlls, list.GetDiagnosticMessage("VPRO", 13, "English"));
      Assert.Equal("Déclenché à {0}, limite {1}", list.GetDiagnosticMessage("VPRO", 10, fr));
      Assert.Equal("Netzteil {0} ausgefallen", list.GetDiagnosticMessage("VPRO", 1, de));
      Assert.Equal(string.Empty, list.GetDiagnosticMessage("VPRO", 11, fr));
    }

    [Fact]
    public void ExportOneTypeAndAllIsReadBackByImport()
    {
      ImportGood();
      string vpro = t.PathOf("vpro.csv");
      string all = t.PathOf("all.csv");

      Assert.Equal(2, Translations(t.System).Export(vpro, "VPRO"));
      Assert.Equal(3, Translations(t.System).Export(all, "ALL"));

      Assert.Equal("Type,MessageId,English," + de + "," + fr, File.ReadAllLines(vpro)[1]);
      Assert.Equal(4, File.ReadAllLines(vpro).Length);
      QuataTro.Config.SystemConfig.SystemConfig other = t.Open();
      ErrorContext errors = new ErrorContext();
      Assert.Equal(3, Translations(other).Import(all, errors));
      Assert.Empty(errors.Reports);
      Assert.Equal("Auslösung bei {0}, Grenze {1}", Translations(other).GetDiagnosticMessage("VPRO", 10, de));
      Assert.Equal("Alimentation {0} en panne", Translations(other).GetDiagnosticMessage("COMMON", 1, fr));
      other.Dispose();
    }

    [Fact]
    public void ExportProductDiagnosticsWritesEveryProductText()
    {
      string file = t.PathOf("product.csv");

      Assert.Equal(5, Translations(t.System).ExportProductDiagnostics(file));

      Assert.Contains("VPRO,10,\"Trip at {0}, limit {1}\",", File.ReadAllLines(file));
    }

    [Fact]
    public void DeleteOneTypeThenAll()
    {
      ImportGood();
      DiagnosticTranslationsList list = Translations(t.System);

      list.Delete("vpro", true);
      Assert.Equal(string.Empty, list.GetDiagnosticMessage("VPRO", 10, de));
      Assert.Equal("Netzteil {0} ausgefallen", list.GetDiagnosticMessage("COMMON", 1, de));
      Assert.True(list.AnyDiagnosticTranslationsForThisLanguage(de));

      list.Delete("ALL", true);
      Assert.Equal(0, list.Export(t.PathOf("all.csv"), "ALL"));
      Assert.False(list.AnyDiagnosticTranslationsForThisLanguage(de));
    }

    [Fact]
    public void ValidateReportsMissingTranslationsOfTheControllersModules()
    {
      ImportGood();
      Translations(t.System).Save();
      t.System.EgdCfgServerEnable = false;
      t.System.Save();
      string tcw = t.PathOf("Plant1.tcw");
      File.WriteAllText(tcw, File.ReadAllText(tcw).Replace("</System>", "<DeviceInfo name='G1' type='MarkVIe' /></System>"));
      Directory.CreateDirectory(t.PathOf("G1"));
      File.WriteAllText(t.PathOf("G1", "Device.xml"),
        "<MarkVIeDevice><DistributedIO><LanModule Name='VPROR1'/><LanModule Name='YTURR1'/></DistributedIO></MarkVIeDevice>");
      QuataTro.Config.SystemConfig.SystemConfig other = t.Open();
      Assert.True(other.Open());
      ErrorContext errors = new ErrorContext();

      Translations(other).Validate(errors);

      Assert.Equal(new[]
      {
        "Error: " + R.DiagnosticsValidateNoType,
        "Error: " + R.DiagnosticsValidateNoLanguage,
        "Error: " + R.DiagnosticsValidateNoMessageId,
        "Error: " + R.DiagnosticsValidateNoType,
      }, Reports(errors));
      Assert.Equal("DiagnosticTranslationPerMessageId:11", errors.Reports[1].Location[3]);
      other.Dispose();
    }

    [Fact]
    public void SavedTranslationsOpenWithoutTheProductsDeprecatedMessages()
    {
      ImportGood();
      Translations(t.System).Save();
      Product("PackA", "VPRO,10,\"Trip at {0}, limit {1}\"");
      QuataTro.Config.SystemConfig.SystemConfig other = t.Open();
      DiagnosticTranslationsList list = Translations(other);

      list.Open();
      Assert.Equal("Relais {0} offen", list.GetDiagnosticMessage("VPRO", 11, de));
      Assert.True(list.AnyDiagnosticTranslationsForThisLanguage(fr));

      list.CleanupDeprecatedDiagnostics();
      Assert.Equal(1, list.Export(t.PathOf("all.csv"), "ALL"));
      Assert.Equal("Déclenché à {0}, limite {1}", list.GetDiagnosticMessage("VPRO", 10, fr));
      other.Dispose();
    }

    [Fact]
    public void ImportReportsADuplicateColumn()
    {
      File.WriteAllLines(t.PathOf("in.csv"), new[] { "Type,MessageId,English,english", "VPRO,10,a,b" });
      ErrorContext errors = new ErrorContext();

      Assert.Equal(0, Translations(t.System).Import(t.PathOf("in.csv"), errors));

      Assert.Equal("Error: " + string.Format(GEExceptionResources.DuplicateCsvColumnName, "english"), Reports(errors).Single());
    }
  }
}
