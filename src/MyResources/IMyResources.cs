using System.Drawing;

namespace Installer.MyResources
{
	/// <summary>
	/// Every localized text and font the installer shows; one implementation is selected per
	/// culture by ResourceFactory.
	/// </summary>
	interface IMyResources
	{
		/// <summary>
		/// Error message
		/// </summary>
		string InstallationFailure { get; }

		/// <summary>
		/// Success message
		/// </summary>
		string InstallationSuccessful { get; }

		/// <summary>
		/// Error message on manual add
		/// </summary>
		string NotValidMT4Installation { get; }

		/// <summary>
		/// Error message on manual add
		/// </summary>
		string MT4InstallationAlreadyAdded { get; }

		/// <summary>
		/// "CR1"
		/// </summary>
		string AppTitle { get; }

		/// <summary>
		/// Title of Form1
		/// </summary>
		string Form1_Title { get; }

		/// <summary>
		/// Text of Form1.buttonInstall
		/// </summary>
		string Form1_buttonInstall_Text { get; }

		/// <summary>
		/// Text of Form1.columnHeader1
		/// </summary>
		string Form1_columnHeader1_Text { get; }

		/// <summary>
		/// Text of Form1.columnHeader4
		/// </summary>
		string Form1_columnHeader4_Text { get; }

		/// <summary>
		/// Text of Form1.label1
		/// </summary>
		string Form1_label1_Text { get; }

		/// <summary>
		/// Text of Form1.label2
		/// </summary>
		string Form1_label2_Text { get; }

		/// <summary>
		/// Text of Form1.buttonManuallyAddAnotherInstallation
		/// </summary>
		string Form1_buttonManuallyAddAnotherInstallation_Text { get; }

		/// <summary>
		/// Text of Form1.buttonIgnoreMt4Running
		/// </summary>
		string Form1_buttonIgnoreMt4Running_Text { get; }

		/// <summary>
		/// Tooltip text on ListViewItem on MT4 installations with not-installable CR1
		/// </summary>
		string Cr1VersionTooOldTooltipText { get; }

		/// <summary>
		/// Title of the installation method page; "How do you want to install {0}?"
		/// </summary>
		string Form1_InitialPageTitleHowDoYouWantToInstall { get; }

		/// <summary>
		/// Title of form1.buttonEasyInstallation
		/// </summary>
		string Form1_InitialPageEasyInstallationButton { get; }

		/// <summary>
		/// Description of the easy installation
		/// </summary>
		string Form1_InitialPageEasyInstallationDescription { get; }

		/// <summary>
		/// Title of form1.buttonExpertInstallation
		/// </summary>
		string Form1_InitialPageExpertInstallationButton { get; }

		/// <summary>
		/// Text of Form1.buttonSelectAll
		/// </summary>
		string Form1_buttonSelectAll_Text { get; }

		/// <summary>
		/// Text of Form1.buttonUnselectAll
		/// </summary>
		string Form1_buttonUnselectAll_Text { get; }



		/// <summary>
		/// Font of Form1.buttonInstall
		/// </summary>
		Font Form1_buttonInstall_Font { get; }

		/// <summary>
		/// FOnt of Form1.listview1
		/// </summary>
		Font Form1_listview1_Font { get; }

		/// <summary>
		/// Font of Form1.label1
		/// </summary>
		Font Form1_label1_Font { get; }

		/// <summary>
		/// Font of Form1.label2
		/// </summary>
		Font Form1_label2_Font { get; }

		/// <summary>
		/// Font of Form1.buttonManuallyAddAnotherInstallation
		/// </summary>
		Font Form1_buttonManuallyAddAnotherInstallation_Font { get; }

		/// <summary>
		/// Font of Form1.labelInstallMethodTitle
		/// </summary>
		Font Form1_labelInstallMethodTitle_Font { get; }

		/// <summary>
		/// Font of Form1.buttonEasyInstallation and Form1.buttonExpertInstallation
		/// </summary>
		Font Form1_InitialPageInstallationButtons_Font { get; }

		/// <summary>
		/// Font of the easy installation descriptions
		/// </summary>
		Font Form1_labelEasyInstallationDescriptions_Font { get; }
	}
}
