// Stand-in for WinRT's package manager: the installed packages are the folders
// %ProgramFiles%/WindowsApps/<package full name>/, each described by its AppxManifest.xml.
namespace Windows.Management.Deployment
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;
    using global::System.Linq;
    using global::System.Xml.Linq;
    using Windows.ApplicationModel;
    using Windows.ApplicationModel.Core;

    public sealed class PackageManager
    {
        /// <summary>
        /// The packages of the current user; userSecurityId is empty for the current user, the
        /// only one this stand-in knows.
        /// </summary>
        public IEnumerable<Package> FindPackagesForUser(string userSecurityId)
        {
            // userSecurityId is ignored here and a folder is listed; WinRT asks the deployment
            // service for the packages of that user.
            string root = Path.Combine(Environment.GetEnvironmentVariable("ProgramFiles") ?? string.Empty, "WindowsApps");
            if (!Directory.Exists(root))
            {
                return Enumerable.Empty<Package>();
            }

            return Directory.GetDirectories(root)
                .Where(dir => File.Exists(Path.Combine(dir, "AppxManifest.xml")))
                .OrderBy(dir => dir, StringComparer.Ordinal)
                .Select(ReadPackage)
                .ToList();
        }

        private static Package ReadPackage(string dir)
        {
            XElement manifest = XDocument.Load(Path.Combine(dir, "AppxManifest.xml")).Root;
            Func<XElement, string, XElement> child = (parent, name) => parent?.Elements().FirstOrDefault(e => e.Name.LocalName == name);

            string fullName = Path.GetFileName(dir);
            string[] parts = fullName.Split('_');
            var id = new PackageId
            {
                Name = (string)child(manifest, "Identity")?.Attribute("Name"),
                FullName = fullName,
                FamilyName = parts[0] + "_" + parts[parts.Length - 1],
            };

            XElement properties = child(manifest, "Properties");
            string logo = (string)child(properties, "Logo") ?? string.Empty;
            var package = new Package
            {
                Id = id,
                IsFramework = string.Equals((string)child(properties, "Framework"), "true", StringComparison.OrdinalIgnoreCase),
                Logo = new Uri(Path.Combine(dir, logo.Replace('\\', Path.DirectorySeparatorChar))),
            };

            XElement applications = child(manifest, "Applications");
            package.AppListEntries = (applications?.Elements() ?? Enumerable.Empty<XElement>())
                .Select(app => new AppListEntry
                {
                    AppUserModelId = id.FamilyName + "!" + (string)app.Attribute("Id"),
                    DisplayInfo = new AppDisplayInfo { DisplayName = (string)child(app, "VisualElements")?.Attribute("DisplayName") },
                })
                .ToList();
            return package;
        }
    }
}

namespace Windows.ApplicationModel
{
    using global::System;
    using global::System.Collections.Generic;
    using Windows.ApplicationModel.Core;

    public sealed class Package
    {
        public PackageId Id { get; internal set; }

        public bool IsFramework { get; internal set; }

        public Uri Logo { get; internal set; }

        internal IReadOnlyList<AppListEntry> AppListEntries { get; set; }

        public IReadOnlyList<AppListEntry> GetAppListEntries()
        {
            return AppListEntries;
        }
    }

    public sealed class PackageId
    {
        public string Name { get; internal set; }

        public string FullName { get; internal set; }

        public string FamilyName { get; internal set; }
    }

    public sealed class AppDisplayInfo
    {
        public string DisplayName { get; internal set; }
    }
}

namespace Windows.ApplicationModel.Core
{
    using Windows.ApplicationModel;

    public sealed class AppListEntry
    {
        public AppDisplayInfo DisplayInfo { get; internal set; }

        public string AppUserModelId { get; internal set; }
    }
}
