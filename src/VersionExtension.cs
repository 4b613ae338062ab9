/*
 * Formats a Version for display: with the flag set, it uses major plus a three-digit minor and
 * special texts for null and the empty version; otherwise it uses the standard ToString.
 */
using System;

namespace Installer
{
    internal static class VersionExtension
    {
        public static string ToString(this Version version, bool useMetaTraderVersionFormat)
        {
            if (useMetaTraderVersionFormat)
            {
                if (version == null)
                {
                    return "---";
                }
                // new Version() is 0.0 with no build or revision; only a version with exactly
                // those parts equals it.
                if (version == new Version())
                {
                    return "Multiple";
                }
                // MetaTrader 4's Version format is "1.000"
                // but .NET's Version format is "major.minor.build.revision"
                // so convert it.
                return version.Major.ToString("0", System.Globalization.CultureInfo.InvariantCulture)
                    + "."
                    + version.Minor.ToString("000", System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                return version.ToString();
            }
        }
    }
}
