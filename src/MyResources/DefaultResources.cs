/*
 * Supplies the English interface text and fonts as virtual properties, so a language subclass can
 * replace any subset and inherit the rest. Each getter computes its value on every read: strings
 * are literals, and fonts are newly constructed objects, so repeated reads never share one Font
 * instance.
 */
using System;
using System.Drawing;

namespace Installer.MyResources
{
	class DefaultResources : IMyResources
	{
		#region IMyResources メンバー

		/// <summary>
		/// Phrased as a yes/no question, and \r\n breaks the shown text into lines.
		/// </summary>
		public virtual string InstallationFailure
		{
			get { return "Installation failed.\r\nDo you want to report the error to the developers?\r\nThe dedicated error report web page will open if you click [Yes]."; }
		}

		/// <summary>
		/// {0} is a composite-format slot for the license file path named in the text, so the
		/// caller must run string.Format before showing it.
		/// </summary>
		public virtual string InstallationSuccessful
		{
			get { return "Installation succeeded.\r\n\r\nRead and accept the license terms and conditions before using this software.\r\nYou can find the license temrs and conditions in file:\r\n{0}\r\n\r\nIt is assumed that you have accepted the license terms and conditions once you have used the software.\r\nThe file location opens after closing this dialog box."; }
		}

		public virtual string NotValidMT4Installation
		{
			get { return "This is not a valid MT4 installation."; }
		}

		public virtual string MT4InstallationAlreadyAdded
		{
			get { return "The location has already been added."; }
		}

		/// <summary>
		/// JapaneseResources does not override this, so both languages share this title.
		/// </summary>
		public virtual string AppTitle
		{
			get { return "CR1"; }
		}

		public virtual string Form1_Title
		{
			get { return "CR1-Aware Indicators Installer"; }
		}

		/// <summary>
		/// Holds two format slots, {0} then {1}, after the word Install. The ampersand makes the
		/// next letter the keyboard access key.
		/// </summary>
		public virtual string Form1_buttonInstall_Text
		{
			get { return "&Install {0} {1} to the checked MT4 installation(s)"; }
		}

		public virtual string Form1_columnHeader1_Text
		{
			get { return "MT4 Directory"; }
		}

		public virtual string Form1_columnHeader4_Text
		{
			get { return "CR1 Version"; }
		}

		public virtual string Form1_label1_Text
		{
			get { return "MT4 installations"; }
		}

		public virtual string Form1_label2_Text
		{
			get { return "MT4 is running. Close all MT4 and retry."; }
		}

		public virtual string Form1_buttonManuallyAddAnotherInstallation_Text
		{
			get { return "&Add another MT4 installation manually"; }
		}

		public virtual string Form1_buttonIgnoreMt4Running_Text
		{
			get { return "&Continue anyway"; }
		}

		public virtual string Cr1VersionTooOldTooltipText
		{
			get { return "CR1 is missing or too old for this version of CR1-aware indicators."; }
		}

		public virtual string Form1_buttonUnselectAll_Text
		{
			get { return "Select &none"; }
		}

		public virtual string Form1_buttonSelectAll_Text
		{
			get { return "&Select all"; }
		}

		/// <summary>
		/// Holds a single {0} slot that the caller fills.
		/// </summary>
		public virtual string Form1_InitialPageTitleHowDoYouWantToInstall
		{
			get { return "How do you want to install {0}?"; }
		}

		public virtual string Form1_InitialPageEasyInstallationButton
		{
			get { return "&Easy installation (recommended)"; }
		}

		/// <summary>
		/// Has no format slots, while the Japanese override uses {0}; formatting this text with an
		/// argument leaves it unchanged.
		/// </summary>
		public virtual string Form1_InitialPageEasyInstallationDescription
		{
			get { return "Choose \"Easy Installation\" UNLESS:\r\n- You want to explicitly specify the MetaTrader 4 installations to which this software is installed; or\r\n- You have PORTABLE installation of MetaTrader 4."; }
		}

		public virtual string Form1_InitialPageExpertInstallationButton
		{
			get { return "E&xpert"; }
		}

		public virtual Font Form1_buttonInstall_Font
		{
			get { return new Font("Microsoft Sans Serif", 10F, FontStyle.Bold); }
		}

		public virtual Font Form1_listview1_Font
		{
			get { return new Font("Microsoft Sans Serif", 8.25F); }
		}

		public virtual Font Form1_label1_Font
		{
			get { return new Font("Microsoft Sans Serif", 8.25F); }
		}

		public virtual Font Form1_label2_Font
		{
			get { return new Font("Microsoft Sans Serif", 16F, FontStyle.Bold); }
		}

		public virtual Font Form1_buttonManuallyAddAnotherInstallation_Font
		{
			get { return new Font("Microsoft Sans Serif", 8.25F); }
		}

		/// <summary>
		/// From here on, Segoe UI replaces Microsoft Sans Serif.
		/// </summary>
		public virtual Font Form1_labelInstallMethodTitle_Font
		{
			get { return new Font("Segoe UI", 16F, FontStyle.Bold); }
		}

		public virtual Font Form1_InitialPageInstallationButtons_Font
		{
			get { return new Font("Segoe UI", 16F, FontStyle.Bold); }
		}

		public virtual Font Form1_labelEasyInstallationDescriptions_Font
		{
			get { return new Font("Segoe UI", 9F); }
		}

		#endregion
	}
}
