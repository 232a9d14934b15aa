/*
 * Edits installer-related files in place. XML config files get binding redirects and sections
 * added and settings read, an HTML page gets two key attributes rewritten, and library files in a
 * bin folder are renamed to a newer version. Each public method loads its file, changes the
 * in-memory document, and saves only when something changed, so an unchanged file is left alone.
 * The private XML helpers return true only when they altered the document, and callers combine
 * these flags to decide whether to save. Most methods swallow every exception and return false or
 * nothing, so a failure shows up only as an unchanged file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

using QlmCLI;

using HtmlAgilityPack;

namespace PelreBex
{
  public partial class IsSetupUpgrade
  {
    #region Version upgrade private functions

    // This function modifies an attribute in the node only if
    // the version is less than the targetVersion.
    // A missing attribute is added with the targetVersion.
    private static bool UpdateVersionAttribute(XmlNode node, string attributeName, Version targetVersion)
    {
      Version    currentVersion;
      bool        updated = false;
      try
      {
        // XmlNode.Attributes is null for non-element nodes; the resulting exception lands in the
        // empty catch and the method returns false.
        XmlAttribute attrib = node.Attributes[attributeName];
        if (attrib == null)
        {
          attrib = node.OwnerDocument.CreateAttribute(attributeName);
          attrib.Value = CliUtils.VersionToString(targetVersion);
          node.Attributes.Append(attrib);
          updated = true;
        }
        else
        {
          // If the version is not there set it to the target
          // or if the version is older than the target set it to the target
          if ((!CliUtils.ParseVersion(attrib.Value, out currentVersion)) ||
            (currentVersion < targetVersion))
          {
            // A value that cannot be parsed is replaced, as is an older one, while equal or newer
            // values are kept. With target 2.0, "1.5" and "abc" become the target, while "2.0" and
            // "3.1" stay.
            attrib.Value = CliUtils.VersionToString(targetVersion);
            updated = true;	// flag success when done
          }
        }
      }
      catch
      {
      }
      return updated;
    }

    // This function modifies an attribute in the node only if
    // its value is different from the attributeValue.
    // A missing attribute is added with the attributeValue.
    private static bool UpdateAttributeValue(XmlNode node, string attributeName, string attributeValue)
    {
      bool updated = false;
      try
      {
        XmlAttribute attrib = node.Attributes[attributeName];
        if (attrib == null)
        {
          attrib = node.OwnerDocument.CreateAttribute(attributeName);
          attrib.Value = attributeValue;
          node.Attributes.Append(attrib);
          updated = true;
        }
        else
        {
          // The comparison is ordinal and case-sensitive, so "True" and "true" count as different
          // and cause a rewrite.
          if (attributeValue != attrib.Value)
          {
            attrib.Value = attributeValue;
            updated = true;	// flag success when done
          }
        }
      }
      catch
      {
      }
      return updated;
    }

    // Create a new attribute
    private static XmlAttribute CreateAttributeWithValue(XmlDocument doc, string name, string value)
    {
      // The attribute belongs to doc but is not attached to any node, so the caller must append
      // it.
      XmlAttribute attr = doc.CreateAttribute(name);
      attr.Value = value;
      return attr;
    }

    #endregion

    #region Exposed functions

    // This function writes the binding redirects required by
    // QuickLicense Web Console into the config file.
    public static bool AddRuntimeDependencies(string configFile)
    {
      bool updated = false;

      if (!File.Exists(configFile))
      {
        return updated;
      }

      XmlDocument doc = QlmXmlUtil.CreateXmlDocument();
      QlmXmlUtil.LoadXmlDocument(doc, configFile);

      // A single | instead of || makes all three calls run. With ||, a true result from the first
      // call would skip the other two redirects. The combined flag is true if any call changed the
      // document.
      updated = (
                    UpdateBindingRedirect(doc, Strings.DX6, Strings.PublicKeyToken, Strings.FlagVer6, Strings.FlagTargetVer17) |
                    UpdateBindingRedirect(doc, Strings.DX8, Strings.PublicKeyToken, Strings.FlagVer8, Strings.FlagTargetVer21) |
                    UpdateBindingRedirect(doc, Strings.RuntimeX, Strings.PublicKeyToken, Strings.FlagVer0, Strings.FlagTarget50)
                 );

      // Saving only on change means the file is not rewritten when every redirect was already
      // current.
      if (updated)
        QlmXmlUtil.SaveXmlDocument(doc, configFile);

      return updated;
    }

    private static bool UpdateBindingRedirect(XmlDocument doc, string name, string publicKeyToken,
                                  string oldVersion, string newVersion)
    {
      bool updated = false;
      try
      {
        // The parent of assemblyBinding is located first. When it is absent, it is created under
        // the configuration node found by the second query.
        XmlNode node = doc.SelectSingleNode(Strings.FTAssemblies);

        if (node == null)
        {
          // Build the missing node under the configuration
          XmlNode configurationNode = doc.SelectSingleNode(Strings.FTDocumentConfiguration);
          node = QlmXmlUtil.InsertChild(doc, configurationNode, Strings.AssembliesElement);
        }

        // Elements inside assemblyBinding live in the namespace its xmlns declares. An XPath 1.0
        // name without a prefix matches only un-namespaced elements, so the prefix is mapped to
        // that namespace for every query below.
        XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
        nsmgr.AddNamespace(Strings.Namespace1, Strings.Schemas);

        XmlNode bindingNode = node.SelectSingleNode(Strings.BindingAssembly, nsmgr);
        if (bindingNode == null)
        {
          // The xmlns attribute is written so that, once saved and reloaded, this element and its
          // children match the prefixed queries above.
          bindingNode = QlmXmlUtil.InsertChild(doc, node, "assemblyBinding");
          QlmXmlUtil.SetAttribute(doc, bindingNode, "xmlns", Strings.Schemas);
        }

        // Update existing entry
        foreach (XmlNode element in bindingNode.SelectNodes(Strings.Namespace1 + ":" + Strings.DependentAssemblyElement, nsmgr))
        {
          // Entries are skipped when they have no assemblyIdentity, or when their name or
          // publicKeyToken differs in an exact, case-sensitive comparison. A missing attribute
          // reads as null, so it never matches a non-null argument.
          XmlNode assemblyIdentity = element.SelectSingleNode(Strings.Namespace1 + ":" + Strings.AssemblyIdentityElement, nsmgr);
          if (assemblyIdentity == null)
            continue;

          XmlAttribute nameAttribute = assemblyIdentity.Attributes[Strings.NameAssemblyId];
          string identityName = (nameAttribute == null) ? null : nameAttribute.Value;
          if (identityName != name)
            continue;

          XmlAttribute tokenAttribute = assemblyIdentity.Attributes[Strings.PublicKeyTokenId];
          string identityToken = (tokenAttribute == null) ? null : tokenAttribute.Value;
          if (identityToken != publicKeyToken)
            continue;

          // The first fully matching entry ends the search. Its redirect is rewritten only if
          // oldVersion or newVersion differs, and nothing is appended even when it has no
          // bindingRedirect child, so the result is false unless a value changed.
          XmlNode bindingRedirect = element.SelectSingleNode(Strings.Namespace1 + ":" + Strings.BindingRedirectElementW, nsmgr);
          if (bindingRedirect != null)
          {
            if (bindingRedirect.Attributes[Strings.OldVersionId].Value != oldVersion ||
              bindingRedirect.Attributes[Strings.NewVersionId].Value != newVersion)
            {
              bindingRedirect.Attributes[Strings.OldVersionId].Value = oldVersion;
              bindingRedirect.Attributes[Strings.NewVersionId].Value = newVersion;
              updated = true;
            }
          }
          return updated;
        }

        // Reached only when no entry matched. A complete dependentAssembly with identity, codebase
        // hint and redirect is appended, and the method reports a change.
        XmlNode elem = QlmXmlUtil.InsertChild(doc, bindingNode, Strings.DependentAssemblyElement);

        // Create the element
        XmlNode add = QlmXmlUtil.InsertChild(doc, elem, Strings.AssemblyIdentityElement);

        // Add the id attribute
        QlmXmlUtil.SetAttribute(doc, add, Strings.NameAssemblyId, name);

        // Add the publicKeyToken attribute
        QlmXmlUtil.SetAttribute(doc, add, Strings.PublicKeyTokenId, publicKeyToken);

        QlmXmlUtil.SetAttribute(doc, add, Strings.Codebase, Strings.FTHintLocation);

        XmlNode bindingRedirectElement = QlmXmlUtil.InsertChild(doc, elem, Strings.BindingRedirectElementW);

        // Add the oldVersion attribute
        QlmXmlUtil.SetAttribute(doc, bindingRedirectElement, Strings.OldVersionId, oldVersion);

        // Add the newVersion attribute
        QlmXmlUtil.SetAttribute(doc, bindingRedirectElement, Strings.NewVersionId, newVersion);

        updated = true;
      }
      catch
      {
      }
      return updated;
    }

    // This function adds a section to the config file
    public static void AddSectionToConfig(string configFile, string parent, string section, string innerXml)
    {
      bool updated;

      if (!File.Exists(configFile))
      {
        return;
      }

      try
      {
        XmlDocument doc = QlmXmlUtil.CreateXmlDocument();
        QlmXmlUtil.LoadXmlDocument(doc, configFile);

        // The existence test builds an XPath from parent, a fixed separator and section, so a
        // repeated call for the same section adds nothing.
        updated = false;

        // Check if it exists
        if (doc.SelectSingleNode(parent + Strings.SectionStringFirst + section) == null)
        {
          // Setting InnerXml reparses all children. innerXml must therefore be a well-formed
          // fragment, or the exception is swallowed and nothing is saved.
          XmlNode root = doc.SelectSingleNode(parent);
          root.InnerXml = root.InnerXml + innerXml;

          updated = true;

        }

        if (updated)
          QlmXmlUtil.SaveXmlDocument(doc, configFile);
      }
      catch
      {
      }
    }

    // This function reads a property of a section in the config file.
    public static string GetWebConfigApplicationSetting(string configFile, string section,
                                         string propertyName)
    {
      if (!File.Exists(configFile))
      {
        return string.Empty;
      }
      try
      {
        XmlDocument doc = QlmXmlUtil.CreateXmlDocument();
        QlmXmlUtil.LoadXmlDocument(doc, configFile);

        // A missing file, any exception and an empty value all give string.Empty, so callers
        // cannot tell an absent setting from an empty one.
        string value = QlmXmlUtil.GetAttribute(doc.SelectSingleNode(section), propertyName);
        if (!string.IsNullOrEmpty(value))
        {
          return value;
        }
      }
      catch
      {
      }
      return string.Empty;
    }

    // This function modifies the Google Recaptcha control in the html file with the new key values.
    public static void UpdateRecaptchaKeys(string htmlFile, string puk, string prk)
    {
      bool isHtmlFileUpdated = false;

      if (!File.Exists(htmlFile))
      {
        return;
      }

      try
      {
        HtmlAgilityPack.HtmlDocument htmlDocument = new HtmlAgilityPack.HtmlDocument();
        htmlDocument.Load(htmlFile);

        IEnumerable<HtmlNode> inputNodes = htmlDocument.DocumentNode.Descendants("input");

        // Only the first input whose id contains the marker text is changed. The match is a
        // case-sensitive substring test, so ids with extra text before or after the marker also
        // match.
        HtmlNode recaptchaDataNode = inputNodes.Where(x => x.Attributes.Contains("id") && x.Attributes["id"].Value.Contains("ctrlGoogleReCaptcha"))
                                               .FirstOrDefault();
        if (recaptchaDataNode != null)
        {
          // Both attributes must already exist. If either lookup fails, the catch swallows the
          // error and the partly edited document is never saved.
          recaptchaDataNode.Attributes["data-site-key"].Value = puk;
          recaptchaDataNode.Attributes["data-secret-key"].Value = prk;

          isHtmlFileUpdated = true;
        }

        // Saving the configurations
        if (isHtmlFileUpdated)
          htmlDocument.Save(htmlFile);
      }
      catch
      {
      }
    }
    #endregion

    #region private helper methods

    private static bool AddBindingRedirect(XmlDocument doc, string name, string publicKeyToken,
                            string oldVersion, string newVersion)
    {
      bool updated = false;
      try
      {
        // Unlike UpdateBindingRedirect, this uses fixed element names and looks for runtime
        // anywhere in the document.
        XmlNode node = doc.SelectSingleNode("//runtime");

        if (node == null)
        {
          XmlNode configurationNode = doc.SelectSingleNode("/configuration");
          node = QlmXmlUtil.InsertChild(doc, configurationNode, "runtime");
        }

        XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
        nsmgr.AddNamespace("PP", "urn:schemas-microsoft.com:asm.v1");
        // The existence test searches the whole document by name only, ignoring publicKeyToken.
        // When nothing matches, a new assemblyBinding element is created for this one entry rather
        // than reusing an existing one.
        if (doc.SelectSingleNode(string.Format("//PP:assemblyBinding/PP:dependentAssembly/PP:assemblyIdentity[@name ='{0}']", name), nsmgr) == null)
        {
          XmlNode bindingNode = QlmXmlUtil.InsertChild(doc, node, "assemblyBinding");
          QlmXmlUtil.SetAttribute(doc, bindingNode, "xmlns", "urn:schemas-microsoft.com:asm.v1");

          XmlNode elem = QlmXmlUtil.InsertChild(doc, bindingNode, "dependentAssembly");

          // Create the element
          XmlNode add = QlmXmlUtil.InsertChild(doc, elem, "assemblyIdentity");

          // Add the id attribute
          QlmXmlUtil.SetAttribute(doc, add, "name", name);

          // Add the publicKeyToken attribute
          QlmXmlUtil.SetAttribute(doc, add, "publicKeyToken", publicKeyToken);

          QlmXmlUtil.SetAttribute(doc, add, Strings.Codebase, Strings.FTHintLocation);

          XmlNode bindingRedirectElement = QlmXmlUtil.InsertChild(doc, elem, "bindingRedirect");

          // Add the oldVersion attribute
          QlmXmlUtil.SetAttribute(doc, bindingRedirectElement, "oldVersion", oldVersion);

          // Add the newVersion attribute
          QlmXmlUtil.SetAttribute(doc, bindingRedirectElement, "newVersion", newVersion);

          updated = true;
        }
      }
      catch
      {
      }
      return updated;
    }

    private static bool ContainsChildNamed(XmlNode node, string propertyName)
    {
      // There is no try here. A child whose Attributes is null, such as a text or comment node, or
      // a child that lacks the attribute, throws to the caller. The method returns true at the
      // first child whose attribute equals propertyName.
      foreach (XmlNode child in node.ChildNodes)
      {
        if (child.Attributes[Strings.Property].Value == propertyName)
        {
          return true;
        }
      }
      return false;
    }

    private static string GetChildTextByName(XmlNode node, string propertyName)
    {
      // Returns the inner text of the first child whose name attribute equals propertyName, or
      // string.Empty when none does, which is the same result as a match with empty text.
      foreach (XmlNode child in node.ChildNodes)
      {
        if (child.Attributes[Strings.Name].Value == propertyName)
        {
          return child.InnerText;
        }
      }
      return string.Empty;
    }
    #endregion

    public static void UpgradeDevExpressVersion(string rootFolder, string devExpressIdentifier1,
                                  string devExpressIdentifier2, string devExpressIdentifier3,
                                  string latestDevExpressVersion)
    {
      //bin folder
      string binFolderPath = Path.Combine(rootFolder, Strings.QuicklicenseserverFolderName, Strings.BinFolderName);

      // A null result (the default for a reference type) means no version was found, and the
      // method then does nothing.
      Version currentVersion = CodewayX.Utils.Assembly.GetVersion(binFolderPath, devExpressIdentifier1, devExpressIdentifier2);

      if (currentVersion != default(Version))
      {
        // Version.Parse throws on a malformed string, and nothing here catches it.
        Version newVersion = System.Version.Parse(latestDevExpressVersion);

        //if latest version(to update) is greater than version installed then update
        if (currentVersion < newVersion)
        {
          // Each file in the bin folder whose name starts with the first identifier followed by a
          // dot is renamed by replacing the third identifier in its name with the new version.
          // With identifier1 "Lib", identifier3 "1.0" and latest "2.0", "Lib.1.0.dll" becomes
          // "Lib.2.0.dll".
          string[] files = Directory.GetFiles(binFolderPath, devExpressIdentifier1 + ".*");

          foreach (string file in files)
          {
            string updateDevExpressTemplateFile = Path.Combine(binFolderPath, Path.GetFileName(file).Replace(devExpressIdentifier3, latestDevExpressVersion));
            // File.Move throws if the target name already exists, and with no catch, the files
            // after that one are left unrenamed.
            File.Move(file, updateDevExpressTemplateFile);
          }
        }
      }
    }
  }
}
