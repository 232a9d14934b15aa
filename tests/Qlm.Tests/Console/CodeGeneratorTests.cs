using System;
using System.IO;
using QlmLicenseLib;
using QlmServerUtils;
using QlmUIUtils;
using Xunit;

namespace Qlm.Tests
{
  public class CodeGeneratorTests
  {
    /// <summary>
    /// The generator replaces each of these three GUID markers in the template with a product or
    /// licence value.
    /// </summary>
    const string T1 = "{51172b48-e0fd-4b32-9f60-5ec82b11e8dc}";
    const string T2 = "{1c80d153-de69-44b5-b557-bb26419b7d80}";
    const string T3 = "{c9cc7936-5bb8-47bd-9b82-1efe90e864c7}";

    [Fact]
    public void CSharpTemplateGetsTheProductAndLicenceSettings()
    {
      string root = Path.Combine(Path.GetTempPath(), "qlm-codegen-" + Guid.NewGuid().ToString("N"));
      try
      {
        var generator = new CodeGenerator(root);
        var settings = new CodeGenerator.DotNetSettings { dotNetLanguage = CodeGenerator.DotNetLanguage.CSharp, dotNetTarget = CodeGenerator.DotNetTarget.WindowsForms };
        string folder = null, file = null;
        // This only yields the template path under root; the test then overwrites that file with
        // marker text alone, so the output is predictable.
        Assert.True(generator.GetTemplateData(CodeGenerator.CodeGenTarget.DotNet, settings, ref folder, ref file));
        // The letters A to D around the markers show that each marker is replaced in place and
        // nothing else changes.
        File.WriteAllText(file, "A" + T1 + "B" + T2 + "C" + T3 + "D");

        var product = new QlmProduct { ID = 7, Name = "Demo", MajorVersion = 1, MinorVersion = 0, EncryptionKey = "k", GUID = "{00000000-0000-0000-0000-000000000001}" };
        var license = new QlmLicense();
        string filename = "unchanged";

        string code = generator.GenerateCode(CodeGenerator.CodeGenTarget.DotNet, settings, product, null, license, null, false, CodeGenerator.QlmEdition.Express, ref filename);

        // A successful run sets the file name to the template's name.
        Assert.Equal("csharp_template.txt", filename);
        Assert.DoesNotContain(T1, code);
        Assert.StartsWith("A" + StringTable.GetString2(505168), code);
        Assert.Contains("B" + StringTable.GetString2(514030) + "C", code);
        Assert.EndsWith("C" + StringTable.GetString2(508553) + "D", code);
        // The retry count is written only when it differs from the default of 24.
        Assert.DoesNotContain(StringTable.GetString2(515213), code);
        license.AutoActivationRetries = 48;
        code = generator.GenerateCode(CodeGenerator.CodeGenTarget.DotNet, settings, product, null, license, null, false, CodeGenerator.QlmEdition.Express, ref filename);
        Assert.Contains(StringTable.GetString2(515213), code);

        // A target without a template mapping gives no code and leaves the file name alone.
        filename = "unchanged";
        Assert.Equal(string.Empty, generator.GenerateCode(CodeGenerator.CodeGenTarget.Other, settings, product, null, license, null, false, CodeGenerator.QlmEdition.Express, ref filename));
        Assert.Equal("unchanged", filename);
      }
      finally
      {
        if (Directory.Exists(root)) Directory.Delete(root, true);
      }
    }
  }
}
