/*
 * Picks Japanese text only for the exact culture names ja and ja-JP; every other culture gets the
 * English defaults.
 */
namespace Installer.MyResources
{
	static class ResourceFactory
	{
		public static IMyResources Get(System.Globalization.CultureInfo culture)
		{
			string name = culture.Name;
			if (name == "ja" || name == "ja-JP")
			{
				return new JapaneseResources();
			}
			else
			{
				return new DefaultResources();
			}
		}
	}
}
