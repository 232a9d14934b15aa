using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace IsVisualStudios
{
    /// <summary>
    /// Edits a Visual Studio project file directly (no running Visual Studio): reads its target
    /// framework, adds files beside the project and into it, sets project properties and saves.
    /// The protect-application wizard backs the project file up before it uses this class.
    /// </summary>
    public class VisualStudioHelper
    {
        public enum DotNetVersion
        {
            Unknown,
            DotNet4,
            DotNet6,
            DotNet7,
            DotNet8,
            DotNetStd,
            DotNetCore
        }

        private readonly XDocument project;
        private readonly XNamespace ns;
        private readonly bool sdkStyle;

        public VisualStudioHelper(string projectFile)
        {
            ProjectFile = projectFile;
            project = XDocument.Load(projectFile);
            ns = project.Root.Name.Namespace;
            sdkStyle = project.Root.Attribute("Sdk") != null;
            TargetVersion = ReadTargetVersion();
        }

        public string ProjectFile { get; }

        public DotNetVersion TargetVersion { get; }

        private DotNetVersion ReadTargetVersion()
        {
            string framework = Property("TargetFramework") ?? Property("TargetFrameworks") ?? string.Empty;
            framework = framework.Split(';')[0].Trim().ToLowerInvariant();
            if (framework.Length == 0)
            {
                // Old-style projects name the framework as v4.x.
                string version = Property("TargetFrameworkVersion") ?? string.Empty;
                return version.StartsWith("v4", StringComparison.OrdinalIgnoreCase) ? DotNetVersion.DotNet4 : DotNetVersion.Unknown;
            }
            if (framework.StartsWith("netstandard")) return DotNetVersion.DotNetStd;
            if (framework.StartsWith("netcoreapp")) return DotNetVersion.DotNetCore;
            if (framework.StartsWith("net4")) return DotNetVersion.DotNet4;
            if (framework.StartsWith("net6.")) return DotNetVersion.DotNet6;
            if (framework.StartsWith("net7.")) return DotNetVersion.DotNet7;
            if (framework.StartsWith("net8.")) return DotNetVersion.DotNet8;
            return DotNetVersion.Unknown;
        }

        private string Property(string name)
        {
            return project.Root.Elements(ns + "PropertyGroup").Elements(ns + name).Select(e => e.Value).FirstOrDefault();
        }

        /// <summary>
        /// Copies the file into the project's folder and adds it to the project: a code file is
        /// compiled (SDK-style projects compile every .cs file of their folder already), any other
        /// file is copied to the output. False when the file does not exist.
        /// </summary>
        public bool AddFile(string projectFile, string file)
        {
            if (!File.Exists(file))
                return false;

            string name = Path.GetFileName(file);
            string target = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(projectFile)), name);
            if (!string.Equals(Path.GetFullPath(file), target, StringComparison.OrdinalIgnoreCase))
                File.Copy(file, target, true);

            bool code = string.Equals(Path.GetExtension(name), ".cs", StringComparison.OrdinalIgnoreCase);
            string itemType = code ? "Compile" : "None";
            if (code && sdkStyle)
                return true;
            if (project.Root.Elements(ns + "ItemGroup").Elements(ns + itemType).Any(e => string.Equals((string)e.Attribute("Include"), name, StringComparison.OrdinalIgnoreCase)))
                return true;

            XElement item = new XElement(ns + itemType, new XAttribute("Include", name));
            if (!code)
                item.Add(new XElement(ns + "CopyToOutputDirectory", "PreserveNewest"));
            project.Root.Add(new XElement(ns + "ItemGroup", item));
            return true;
        }

        /// <summary>
        /// Sets a project property given as "Name=Value" ("Name" alone sets it to true) in the
        /// project's first property group.
        /// </summary>
        public void AddProjectSetting(string projectFile, string setting)
        {
            string[] parts = setting.Split(new[] { '=' }, 2);
            string name = parts[0].Trim();
            string value = parts.Length > 1 ? parts[1].Trim() : "true";

            XElement group = project.Root.Element(ns + "PropertyGroup");
            if (group == null)
            {
                group = new XElement(ns + "PropertyGroup");
                project.Root.AddFirst(group);
            }
            group.SetElementValue(ns + name, value);
        }

        public void Save()
        {
            project.Save(ProjectFile);
        }
    }
}
