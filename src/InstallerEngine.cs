/*
 * Installs the package, a zip archive, into terminal directories and detects whether a terminal
 * process is running. Install extracts the archive to a fresh temp folder and copies the indicator
 * files, the order-changer tool and the readme into each target. It then deletes the temp folder,
 * retrying when that fails.
 */
using System;
using System.IO.Compression;
using System.Linq;

namespace Installer
{
    internal static class InstallerEngine
    {
        /// <summary>
        /// Both files must be present in the package's top-level folder; a missing one makes
        /// File.Copy throw.
        /// </summary>
        private const string ReadMeFileName = "CR1AwareIndicators_README.pdf";
        private const string IndicatorOrderChangerFileName = "CR1-IOC-mt4-ja.exe";

        /// <summary>
        /// Extracts the package to a temp folder, then copies every .ex4 file, the order-changer
        /// tool and the readme into MQL4\Indicators of each target, overwriting existing files.
        /// readMeFileFullPath and licenseToolFileFullPath end up pointing into the last target.
        /// </summary>
        public static void Install(string installPackageFilePath, string[] installationTargetDirectories, out string readMeFileFullPath, out string licenseToolFileFullPath)
        {
            // A new GUID per call keeps extractions from different runs apart.
            var extractionDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString());

            // With an empty target array, both paths stay null.
            readMeFileFullPath = null;
            licenseToolFileFullPath = null;

            try
            {
                using (var stream = System.IO.File.OpenRead(installPackageFilePath))
                using (var zip = new ZipArchive(stream))
                {
                    zip.ExtractToDirectory(extractionDir);
                }

                // Uses the first directory in the extracted root; an archive without any directory
                // throws IndexOutOfRangeException here.
                var codeFilesBaseDirectory = System.IO.Directory.GetDirectories(extractionDir)[0];
                // "*.ex4*" also picks up "A.ex4_", on every file system.
                var codeFiles = (from f in System.IO.Directory.GetFiles(codeFilesBaseDirectory, "*.ex4*")
                                 select System.IO.Path.GetFileName(f))
                                 .ToArray();

                // Targets are handled in order. An exception stops the loop, so earlier targets
                // keep their files and later ones receive none.
                foreach (var installationTargetDir in installationTargetDirectories)
                {
                    try
                    {
                        // File.Copy throws DirectoryNotFoundException when MQL4\Indicators is
                        // missing in a target.
                        var destinationDir = System.IO.Path.Combine(installationTargetDir, "MQL4", "Indicators");

                        foreach (var codeFile in codeFiles)
                        {
                            // TrimEnd strips trailing underscores from the destination name, so
                            // "A.ex4_" is copied as "A.ex4".
                            System.IO.File.Copy(
                                System.IO.Path.Combine(codeFilesBaseDirectory, codeFile),
                                System.IO.Path.Combine(destinationDir, codeFile.TrimEnd('_')),
                                overwrite: true);
                        }

                        licenseToolFileFullPath = System.IO.Path.Combine(destinationDir, IndicatorOrderChangerFileName);
                        System.IO.File.Copy(
                            System.IO.Path.Combine(codeFilesBaseDirectory, IndicatorOrderChangerFileName),
                            licenseToolFileFullPath,
                            overwrite: true);
                        readMeFileFullPath = System.IO.Path.Combine(destinationDir, ReadMeFileName);
                        System.IO.File.Copy(
                            System.IO.Path.Combine(codeFilesBaseDirectory, ReadMeFileName),
                            readMeFileFullPath,
                            overwrite: true);
                    }
                    catch (System.IO.IOException)
                    {
                        throw;
                    }
                }
            }
            finally
            {
                // Tries the delete up to three times, one second apart. After the third failure
                // the folder is left in place and no exception is raised, so an earlier install
                // exception still reaches the caller.
                var retryCount = 3;
                while (retryCount > 0)
                {
                    try
                    {
                        System.IO.Directory.Delete(extractionDir, recursive: true);
                        break;
                    }
                    catch
                    {
                        System.Threading.Thread.Sleep(1000);
                        retryCount--;
                    }
                }
            }
        }

        /// <summary>
        /// Queries processes under both names. The first one whose main module description contains
        /// the checked text returns true.
        /// </summary>
        public static bool IsMT4Running()
        {
            var p = System.Diagnostics.Process.GetProcessesByName("terminal").Concat(
                System.Diagnostics.Process.GetProcessesByName("terminal.exe"))
                .ToArray();
            if (p.Length < 1)
            {
                return false;
            }

            foreach (var each in p)
            {
                try
                {
                    // Any null along the chain counts as no match. Processes whose module cannot
                    // be read throw and are skipped by the catch.
                    if (each?.MainModule?.FileVersionInfo?.FileDescription?.Contains("MetaTrader") ?? false)
                    {
                        return true;
                    }
                }
                catch
                {   // Can't get process information. Skip this process.
                }
            }

            return false;
        }
    }
}
