using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Installer
{
	class MT4Finder
	{
		/// <summary>
		/// MetaTrader 4 専用です。
		/// </summary>
		public static MT4Installation[] Run(string indicatorBodyFileName)
		{
			// A directory under AppData\MetaQuotes\Terminal counts only if its name is 32
			// characters long and it has MQL4\Indicators. Without a Terminal directory there is none.
			var terminalDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MetaQuotes", "Terminal");
			if (!Directory.Exists(terminalDirectory))
			{
				return new MT4Installation[0];
			}
			return 
				Directory.GetDirectories(terminalDirectory)
				.Where(d => Path.GetFileName(d).Length == 32 && Directory.Exists(Path.Combine(d, "MQL4", "Indicators")))
				.Select(dir => MT4Installation.FromTerminalDirectory(dir, indicatorBodyFileName, false))
				.ToArray();
		}

		public static MT4Installation RunForPortable(string indicatorBodyFileName, string searchRootDir)
		{
			// The chosen folder counts as portable only if it exists and holds an MQL4 subfolder
			// directly; otherwise the result is null.
			if (Directory.Exists(searchRootDir) && Directory.GetDirectories(searchRootDir, "MQL4").Length == 1)
			{
				return MT4Installation.FromTerminalDirectory(searchRootDir, indicatorBodyFileName, true);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// CR1 is null when MQL4\Indicators is missing or holds no file with the given name.
		/// </summary>
		public class MT4Installation
		{
			public MT4Installation(string name, string mt4Directory, bool isPortableInstallation, IndicatorInstallation cr1)
			{
				Name = name;
				MT4Directory = mt4Directory;
				IsPortableInstallation = isPortableInstallation;
				CR1 = cr1;
			}

			public string Name { get; }
			public string MT4Directory { get; }
			public bool IsPortableInstallation { get; }
			public IndicatorInstallation CR1 { get; }

			internal static MT4Installation FromTerminalDirectory(string mt4Directory, string indicatorBodyFileName, bool isPortableInstallation)
			{
				return new MT4Installation(GetMT4InstallationName(mt4Directory), mt4Directory, isPortableInstallation,
					IndicatorInstallation.FromTerminalDirectory(mt4Directory, indicatorBodyFileName));
			}

			/// <summary>
			/// Takes the last segment of the first line of origin.txt, e.g. "D:\Apps\MT4 A" gives
			/// "MT4 A". A blank line, a missing file or a read error falls back to the folder's own
			/// name.
			/// </summary>
			private static string GetMT4InstallationName(string mt4Directory)
			{
				try
				{
					using (var r = new StreamReader(Path.Combine(mt4Directory, "origin.txt")))
					{
						var originPath = r.ReadLine();
						return Path.GetFileName(string.IsNullOrWhiteSpace(originPath) ? mt4Directory : originPath);
					}
				}
				catch
				{
					return Path.GetFileName(mt4Directory);
				}
			}
		}

		public class IndicatorInstallation
		{
			public IndicatorInstallation(Version version)
			{
				Version = version;
			}

			public Version Version { get; }

			public static IndicatorInstallation FromTerminalDirectory(string mt4Directory, string indicatorBodyFileName)
			{
				var indicatorDirectory = Path.Combine(mt4Directory, "MQL4", "Indicators");
				if (!Directory.Exists(indicatorDirectory))
				{
					return null;
				}

				// Searches every subfolder, so copies in nested folders also count toward the
				// several-copies case.
				var paths = Directory.GetFiles(indicatorDirectory, indicatorBodyFileName, SearchOption.AllDirectories);
				if (paths.Length == 0)
				{
					return null;
				}
				else if (paths.Length == 1)
				{
					var versionInText = GetVersionText(paths[0]) ?? string.Empty;
					// Keeps the leading run of digits and dots, e.g. "1.2.3 beta" gives "1.2.3".
					// An empty or one-part prefix such as "7" makes Version.Parse throw, which
					// gives 0.0.0.0.
					var i = 0;
					while (i < versionInText.Length && (char.IsDigit(versionInText[i]) || versionInText[i] == '.')) ++i;
					try
					{
						return new IndicatorInstallation(Version.Parse(versionInText.Substring(0, i)));
					}
					catch
					{
						return new IndicatorInstallation(new Version(0, 0, 0, 0)); // no version is specified
					}
				}
				else
				{
					// new Version() has undefined build and revision, so it reads as 0.0 and
					// compares below 0.0.0.0.
					return new IndicatorInstallation(new Version()); // multiple installation
				}
			}

			private static string GetVersionText(string indicatorFilePath)
			{
				try
				{
					// Gives null unless the first three bytes are E, X and -. Otherwise 64 bytes
					// from offset 680 are decoded as UTF-16, giving up to 32 characters with the
					// NUL padding trimmed.
					using (var r = new BinaryReader(File.OpenRead(indicatorFilePath)))
					{
						// offset 0
						if (r.ReadByte() != 'E')
							return null;
						if (r.ReadByte() != 'X')
							return null;
						if (r.ReadByte() != '-')
							return null;

						r.BaseStream.Position = 680;
						return System.Text.Encoding.Unicode.GetString(r.ReadBytes(64)).Trim('\0');
					}
				}
				catch (Exception)
				{
					return null;
				}
			}
		}
	}
}
