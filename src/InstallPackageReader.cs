/*
 * Identifies an install archive by scanning its entry names for a versioned top-level folder. If
 * one is found, it returns the package name, the version text and a fixed indicator file name; a
 * missing match or any failure to open or read the archive yields null.
 */
using System.IO.Compression;
using System.Text.RegularExpressions;

namespace Installer
{
	class InstallPackageReader
	{
		public static InstallPackage Read(string filePath)
		{
			try
			{
				// Matches only folder entries ending in / or \, e.g.
				// "CR1AwareIndicators-ja-1.23A/" gives the name and "1.23". A later matching entry
				// overwrites an earlier one.
				var regex = new Regex(@"^(CR1AwareIndicators)(?:-[a-zA-Z]{2})?-(\d+\.\d+)[A-Z]?(?:-\d{8}(?:-\d{6})?)?[/\\]$");

				string softwareName = null, versionString = null;
				using (var file = ZipFile.OpenRead(filePath))
				{
					foreach (var entry in file.Entries)
					{
						var match = regex.Match(entry.FullName);
						if (match.Success)
						{
							var groups = match.Groups;
							softwareName = groups[1].Value;
							versionString = groups[2].Value;
						}
					}
				}

				if (softwareName != null && versionString != null)
				{
					return new InstallPackage(softwareName, versionString, "CR1-ja.ex4");
				}
				else
				{
					return null;
				}
			}
			catch
			{
				return null;
			}
		}

		public class InstallPackage
		{
			public InstallPackage(string softwareName, string versionText, string indicatorFileName)
			{
				SoftwareName = softwareName;
				VersionText = versionText;
				IndicatorFileName = indicatorFileName;
			}

			public string SoftwareName { get; }
			public string VersionText { get; }
			public string IndicatorFileName { get; }
		}
	}
}
