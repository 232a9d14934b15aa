using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;
using Xunit;

// The forms share one X display and Mono's one WinForms driver: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Qlm.Tests
{
  internal static class SignedXmlText
  {
    // An enveloped RSA signature of the whole document, as the licence server signs its licence files and properties.
    public static string Sign(string xml, RSA key)
    {
      XmlDocument doc = new XmlDocument();
      doc.LoadXml(xml);
      SignedXml signedXml = new SignedXml(doc) { SigningKey = key };
      Reference reference = new Reference { Uri = "" };
      reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
      signedXml.AddReference(reference);
      signedXml.ComputeSignature();
      doc.DocumentElement.AppendChild(doc.ImportNode(signedXml.GetXml(), true));
      return doc.OuterXml;
    }
  }
}

namespace Qlm.Tests
{
  internal static class FormFields
  {
    // A form's designer field, as its own code reaches it.
    public static T Field<T>(object owner, string name) where T : class
    {
      return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }
  }
}

namespace Qlm.Tests
{
  internal static class ConsoleStart
  {
    // The start's own initialization (Program.Main): TelroNex, then QlmApp, which opens the event log.
    public static void Initialize()
    {
      PelreBex.TelroNex.Initialize();
      string error = string.Empty;
      QlmServerUtils.QlmApp.Initialize(0, ref error);
    }
  }
}

namespace Qlm.Tests
{
  // A new empty user folder (TelroNex.UserDir) for one test; disposing puts the old folder back and deletes the new one.
  internal sealed class TempUserFolder : System.IDisposable
  {
    private readonly string previous = PelreBex.TelroNex.UserDir;
    public readonly string Path;

    public TempUserFolder(string prefix)
    {
      Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), prefix + System.Guid.NewGuid().ToString("N"));
      System.IO.Directory.CreateDirectory(Path);
      PelreBex.TelroNex.UserDir = Path;
    }

    public void Dispose()
    {
      PelreBex.TelroNex.UserDir = previous;
      System.IO.Directory.Delete(Path, true);
    }
  }
}
