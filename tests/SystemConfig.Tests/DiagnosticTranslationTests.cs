/*
 * Checks a system's diagnostic translation list. The constructor points the install-directory
 * variable at the test folder, writes a product diagnostics file for each package, and sets German
 * as the primary language and French as the alternate. Tests import CSV rows, either through
 * ImportGood or with their own rows. They then read messages back, export, delete, validate or
 * reopen, and compare the error reports in the order they were made. Dispose resets the variable
 * and the static Symbol languages, which later tests in the process would otherwise see.
 */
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
  /// The diagnostic translations of a system in German and French, against product texts
  /// installed in a folder of the test.
  /// </summary>
  public class DiagnosticTranslationTests : IDisposable
  {
    private TestSystem m_Test = new TestSystem();
    /// <summary>
    /// The language columns of every CSV here are named by these display names, so they follow the
    /// runtime's culture data rather than fixed text.
    /// </summary>
    private string m_De = new CultureInfo("de").DisplayName;
    private string m_Fr = new CultureInfo("fr").DisplayName;

    public DiagnosticTranslationTests()
    {
      // This is set before Product runs, so the product texts the system finds are the ones
      // written below.
      Environment.SetEnvironmentVariable("QUATATRO_INSTALL_DIR", m_Test.PathOf("install"));
      // PackA holds four product texts and PackB one, five in all. The VPRO 10 text is quoted
      // because it holds a comma.
      Product("PackA", "COMMON,1,Power supply {0} failed", "VPRO,10,\"Trip at {0}, limit {1}\"", "VPRO,11,Relay {0} open", "VPRO,12,Valve {0} stuck");
      Product("PackB", "MarkVIe,5,Controller {0} offline");
      m_Test.System.PrimaryLanguage = new CultureInfo("de");
      m_Test.System.AlternateLanguage = new CultureInfo("fr");
    }

    public void Dispose()
    {
      m_Test.Dispose();
      Environment.SetEnvironmentVariable("QUATATRO_INSTALL_DIR", null);
      // The static Symbol languages go back to English with no alternate, so later tests in the
      // same process start alike.
      Symbol.PrimaryLanguage = CultureInfo.GetCultureInfo("en");
      Symbol.AlternateLanguage = null;
    }

    private void Product(string package, params string[] rows)
    {
      // Writing the same package again replaces its whole file; the deprecation test uses this to
      // drop texts.
      Directory.CreateDirectory(m_Test.PathOf("install", package));
      File.WriteAllLines(m_Test.PathOf("install", package, DiagnosticAlarmsHelper.DiagnosticsFileName),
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
      // A comment line comes before the header. VPRO 11 leaves French empty, and neither the count
      // nor the reports of this import are checked.
      File.WriteAllLines(m_Test.PathOf("in.csv"), new[]
      {
        "# translations",
        "Type,MessageId,English," + m_De + "," + m_Fr,
        "VPRO,10,\"Trip at {0}, limit {1}\",\"Auslösung bei {0}, Grenze {1}\",\"Déclenché à {0}, limite {1}\"",
        "VPRO,11,Relay {0} open,Relais {0} offen,",
        "COMMON,1,Power supply {0} failed,Netzteil {0} ausgefallen,Alimentation {0} en panne",
      });
      Translations(m_Test.System).Import(m_Test.PathOf("in.csv"), new ErrorContext());
    }

    private static string[] Reports(ErrorContext errors)
    {
      // Each report becomes "Type: Message", so a test can compare the whole list in the order it
      // was made.
      return errors.Reports.Select(r => r.Type + ": " + r.Message).ToArray();
    }

    [Fact]
    public void ImportCountsRowsAndReportsEachBadRow()
    {
      string file = m_Test.PathOf("in.csv");
      // Klingon is not a system language, which draws the warning. Each later row breaks one rule:
      // a German text without {0}, no type, no message id, a non-numeric id, an id VPRO has in no
      // product, and a type no product has.
      File.WriteAllLines(file, new[]
      {
        "Type,MessageId,English," + m_De + ",Klingon",
        "VPRO,10,\"Trip at {0}, limit {1}\",\"Auslösung bei {0}, Grenze {1}\",x",
        "VPRO,11,Relay {0} open,Relais offen",
        ",10,x,y",
        "VPRO,,x,y",
        "VPRO,ten,x,y",
        "VPRO,99,x,y",
        "XYZ,1,x,y",
      });
      ErrorContext errors = new ErrorContext();

      Assert.Equal(2, Translations(m_Test.System).Import(file, errors));

      Assert.Equal(new[]
      {
        "Warning: " + R.DiagnosticsCsvNotKeepingLanguage,
        "Error: " + string.Format(R.DiagnosticsDifferentNumberOfParameters, "VPRO", 11, m_De) + string.Format(R.DiagnosticsCsvLineNumber, 3),
        "Error: " + R.DiagnosticsCsvNoType,
        "Error: " + R.DiagnosticsCsvNoMessageId,
        "Error: " + R.DiagnosticsCsvInvalidMessageId,
        "Error: " + R.DiagnosticsCsvInvalidTypeIdPair,
        "Error: " + R.DiagnosticsValidateNoTypeInProduct + string.Format(R.DiagnosticsCsvLineNumber, 8),
      }, Reports(errors));
      // The good VPRO 10 row is kept though the rows after it fail, so one bad row does not stop
      // the import.
      Assert.Equal("Auslösung bei {0}, Grenze {1}", Translations(m_Test.System).GetDiagnosticMessage("VPRO", 10, m_De));
    }

    [Fact]
    public void GetDiagnosticMessageInEnglishInATranslationAndThroughCommon()
    {
      ImportGood();
      DiagnosticTranslationsList list = Translations(m_Test.System);

      // English comes from the product texts. MARKVIE finds the MarkVIe row. VPRO 13 is in no
      // product, so the resource text comes back. VPRO 1 falls through to COMMON 1. The French
      // left empty at import reads as an empty string.
      Assert.Equal("Trip at {0}, limit {1}", list.GetDiagnosticMessage("VPRO", 10, "English"));
      Assert.Equal("Controller {0} offline", list.GetDiagnosticMessage("MARKVIE", 5, "English"));
      Assert.Equal(R.DiagnosticsNoTextFromDlls, list.GetDiagnosticMessage("VPRO", 13, "English"));
      Assert.Equal("Déclenché à {0}, limite {1}", list.GetDiagnosticMessage("VPRO", 10, m_Fr));
      Assert.Equal("Netzteil {0} ausgefallen", list.GetDiagnosticMessage("VPRO", 1, m_De));
      Assert.Equal(string.Empty, list.GetDiagnosticMessage("VPRO", 11, m_Fr));
    }

    [Fact]
    public void ExportOneTypeAndAllIsReadBackByImport()
    {
      ImportGood();
      string vpro = m_Test.PathOf("vpro.csv");
      string all = m_Test.PathOf("all.csv");

      // VPRO exports its two rows, 10 and 11; ALL adds COMMON 1, for three.
      Assert.Equal(2, Translations(m_Test.System).Export(vpro, "VPRO"));
      Assert.Equal(3, Translations(m_Test.System).Export(all, "ALL"));

      // The header is the second of four lines: one line comes before it and two rows follow it.
      Assert.Equal("Type,MessageId,English," + m_De + "," + m_Fr, File.ReadAllLines(vpro)[1]);
      Assert.Equal(4, File.ReadAllLines(vpro).Length);
      // A second system on the same folder reads the ALL file back with no reports, so export and
      // import agree on the format.
      QuataTro.Config.SystemConfig.SystemConfig other = m_Test.Open();
      ErrorContext errors = new ErrorContext();
      Assert.Equal(3, Translations(other).Import(all, errors));
      Assert.Empty(errors.Reports);
      Assert.Equal("Auslösung bei {0}, Grenze {1}", Translations(other).GetDiagnosticMessage("VPRO", 10, m_De));
      Assert.Equal("Alimentation {0} en panne", Translations(other).GetDiagnosticMessage("COMMON", 1, m_Fr));
      other.Dispose();
    }

    [Fact]
    public void ExportProductDiagnosticsWritesEveryProductText()
    {
      string file = m_Test.PathOf("product.csv");

      // Five counts every product row of both packages, whether translated or not.
      Assert.Equal(5, Translations(m_Test.System).ExportProductDiagnostics(file));

      Assert.Contains("VPRO,10,\"Trip at {0}, limit {1}\",", File.ReadAllLines(file));
    }

    [Fact]
    public void DeleteOneTypeThenAll()
    {
      ImportGood();
      DiagnosticTranslationsList list = Translations(m_Test.System);

      // The type matches here without regard to case. COMMON keeps its German, so the language
      // still has translations.
      list.Delete("vpro", true);
      Assert.Equal(string.Empty, list.GetDiagnosticMessage("VPRO", 10, m_De));
      Assert.Equal("Netzteil {0} ausgefallen", list.GetDiagnosticMessage("COMMON", 1, m_De));
      Assert.True(list.AnyDiagnosticTranslationsForThisLanguage(m_De));

      // ALL removes every type, after which an ALL export writes no rows.
      list.Delete("ALL", true);
      Assert.Equal(0, list.Export(m_Test.PathOf("all.csv"), "ALL"));
      Assert.False(list.AnyDiagnosticTranslationsForThisLanguage(m_De));
    }

    [Fact]
    public void ValidateReportsMissingTranslationsOfTheControllersModules()
    {
      ImportGood();
      Translations(m_Test.System).Save();
      m_Test.System.EgdCfgServerEnable = false;
      m_Test.System.Save();
      string tcw = m_Test.PathOf("Plant1.tcw");
      // G1 is added to the .tcw as a MarkVIe controller, and its Device.xml gives Validate two LAN
      // modules to check.
      File.WriteAllText(tcw, File.ReadAllText(tcw).Replace("</System>", "<DeviceInfo name='G1' type='MarkVIe' /></System>"));
      Directory.CreateDirectory(m_Test.PathOf("G1"));
      File.WriteAllText(m_Test.PathOf("G1", "Device.xml"),
        "<MarkVIeDevice><DistributedIO><LanModule Name='VPROR1'/><LanModule Name='QXZYR1'/></DistributedIO></MarkVIeDevice>");
      QuataTro.Config.SystemConfig.SystemConfig other = m_Test.Open();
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
      // The missing-language report points at message 11, the VPRO row imported without French.
      Assert.Equal("DiagnosticTranslationPerMessageId:11", errors.Reports[1].Location[3]);
      other.Dispose();
    }

    [Fact]
    public void SavedTranslationsOpenWithoutTheProductsDeprecatedMessages()
    {
      ImportGood();
      Translations(m_Test.System).Save();
      // PackA is rewritten with VPRO 10 only, so VPRO 11 and COMMON 1 are no longer product texts.
      Product("PackA", "VPRO,10,\"Trip at {0}, limit {1}\"");
      QuataTro.Config.SystemConfig.SystemConfig other = m_Test.Open();
      DiagnosticTranslationsList list = Translations(other);

      list.Open();
      // Opening keeps every saved translation, VPRO 11 and the French texts among them, until the
      // cleanup runs.
      Assert.Equal("Relais {0} offen", list.GetDiagnosticMessage("VPRO", 11, m_De));
      Assert.True(list.AnyDiagnosticTranslationsForThisLanguage(m_Fr));

      list.CleanupDeprecatedDiagnostics();
      Assert.Equal(1, list.Export(m_Test.PathOf("all.csv"), "ALL"));
      Assert.Equal("Déclenché à {0}, limite {1}", list.GetDiagnosticMessage("VPRO", 10, m_Fr));
      other.Dispose();
    }

    [Fact]
    public void ImportReportsADuplicateColumn()
    {
      File.WriteAllLines(m_Test.PathOf("in.csv"), new[] { "Type,MessageId,English,english", "VPRO,10,a,b" });
      ErrorContext errors = new ErrorContext();

      // English and english clash without regard to case, and no row is imported.
      Assert.Equal(0, Translations(m_Test.System).Import(m_Test.PathOf("in.csv"), errors));

      Assert.Equal("Error: " + string.Format(GEExceptionResources.DuplicateCsvColumnName, "english"), Reports(errors).Single());
    }
  }
}
