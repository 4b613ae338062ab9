/*
 * Drives a WinForms installer that copies indicator files into terminal installations picked from
 * a list. The constructor reads the package embedded in the running executable, fills format
 * placeholders in the texts with its name and version, and scans for installations.
 * RefreshMT4InstallationList rebuilds the rows from a fresh scan plus the manually added
 * directories. Each row carries a minimum-version check that can disable it. The install handler
 * passes the checked directories to InstallerEngine, then rescans. The running-terminal warning
 * keeps panel1 disabled until the user hides it.
 */
using Installer.MyResources;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Installer
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The package is the executable itself: InstallPackageReader reads it here, and
        /// InstallerEngine later opens the same file as a zip archive.
        /// </summary>
        private readonly string installPackagePath = typeof(Form1).Assembly.Location;
        /// <summary>
        /// Holds the result of the latest scan and is replaced on every refresh.
        /// </summary>
        private MT4Finder.MT4Installation[] mt4s;
        /// <summary>
        /// Directories added through the file dialog; a refresh scans each of them again, because
        /// the automatic scan does not cover them.
        /// </summary>
        private readonly List<MT4Finder.MT4Installation> customMT4Installations = new List<MT4Finder.MT4Installation>();
        /// <summary>
        /// Both this field and the next are set only when the package could be read. When
        /// requiredCr1Version stays null, no row is ever disabled by the version check.
        /// </summary>
        private readonly string indicatorFileName;
        private readonly Version requiredCr1Version;

        public Form1()
        {
            InitializeComponent();

            this.ApplyResources();

            // The warning label is moved to the top-left corner and panel1 is locked, so nothing
            // can be installed while a matching terminal process runs.
            if (InstallerEngine.IsMT4Running())
            {
                this.label2.Location = new Point(0, 0);
                this.label2.Visible = true;
                panel1.Enabled = false;
            }
            else
            {
                this.label2.Visible = false;
            }

            var installPackage = InstallPackageReader.Read(this.installPackagePath);
            if (installPackage == null)
            {
                this.buttonInstall.Enabled = false;
                // ApplyResources has just set these texts as format strings: the button takes the
                // name as {0} and the version as {1}. Without a package, both are filled with
                // empty strings so that no raw placeholders are shown.
                this.buttonInstall.Text = string.Format(CultureInfo.InvariantCulture, this.buttonInstall.Text, string.Empty, string.Empty);
                this.labelInstallMethodTitle.Text = string.Format(CultureInfo.InvariantCulture, this.labelInstallMethodTitle.Text, string.Empty);
                this.labelEasyInstallationDescriptions.Text = string.Format(CultureInfo.InvariantCulture, this.labelEasyInstallationDescriptions.Text, string.Empty);
            }
            else
            {
                this.buttonInstall.Text = string.Format(CultureInfo.InvariantCulture, this.buttonInstall.Text, installPackage.SoftwareName, installPackage.VersionText);
                this.labelInstallMethodTitle.Text = string.Format(CultureInfo.InvariantCulture, this.labelInstallMethodTitle.Text, installPackage.SoftwareName);
                this.labelEasyInstallationDescriptions.Text = string.Format(CultureInfo.InvariantCulture, this.labelEasyInstallationDescriptions.Text, installPackage.SoftwareName);

                this.indicatorFileName = installPackage.IndicatorFileName;
                // Version.Parse throws FormatException on text it cannot parse, and that exception
                // would leave the constructor.
                this.requiredCr1Version = Version.Parse(installPackage.VersionText);

                this.RefreshMT4InstallationList(indicatorFileName);
                // panel1 stays disabled until a button on the initial page is clicked, and after
                // that too while the running-terminal warning shows.
                panel1.Enabled = false;

                this.label2.Location = new Point(0,0);
                this.panelInitialPage.Visible = true;

                // Clicking the expert button on Load hides the initial page and enables panel1
                // unless the running-terminal warning shows, so the form opens on the list.
                this.Load += (s, e) => this.buttonExpertInstallation.PerformClick();
            }
        }

        /// <summary>
        /// Rebuilds the whole list from a fresh scan. Manually added installations are scanned
        /// again, so their detected version and their enabled state match what is on disk now. The
        /// rescanned entries replace the stored ones, and one that is no longer an installation is
        /// dropped.
        /// </summary>
        private void RefreshMT4InstallationList(string indicatorFileName)
        {
            // EndUpdate sits in finally so the list repaints again even when a scan throws.
            this.listView1.BeginUpdate();
            try
            {
                this.listView1.Items.Clear();

                this.mt4s = MT4Finder.Run(indicatorFileName);
                foreach (var mt4Info in this.mt4s)
                {
                    this.listView1.Items.Add(MT4InstallationListItem.FromMT4Installation(mt4Info, this.requiredCr1Version));
                }

                // Rescans are collected into a new list because customMT4Installations cannot be
                // changed while it is being enumerated.
                var rescannedCustomMT4Installations = new List<MT4Finder.MT4Installation>();
                foreach (var eachMT4 in this.customMT4Installations)
                {
                    var mt4Info = MT4Finder.RunForPortable(indicatorFileName, eachMT4.MT4Directory);
                    // A null result means the directory no longer holds a valid installation, so
                    // the entry is dropped from both the list and the stored set.
                    if (mt4Info == null)
                    {
                        continue;
                    }

                    rescannedCustomMT4Installations.Add(mt4Info);
                    this.listView1.Items.Add(MT4InstallationListItem.FromMT4Installation(mt4Info, this.requiredCr1Version));
                }

                this.customMT4Installations.Clear();
                this.customMT4Installations.AddRange(rescannedCustomMT4Installations);
            }
            finally
            {
                this.listView1.EndUpdate();
            }
        }

        /// <summary>
        /// Copies localized texts and fonts from Program.Resources. It must run before the
        /// constructor formats the texts, because it overwrites them with the raw format strings.
        /// </summary>
        private void ApplyResources()
        {
            IMyResources res = Program.Resources;
            this.Text = res.Form1_Title;
            this.buttonInstall.Text = res.Form1_buttonInstall_Text;
            this.buttonInstall.Font = res.Form1_buttonInstall_Font;
            this.listView1.Font = res.Form1_listview1_Font;
            this.columnHeader1.Text = res.Form1_columnHeader1_Text;
            this.columnHeader4.Text = res.Form1_columnHeader4_Text;
            this.label1.Text = res.Form1_label1_Text;
            this.label1.Font = res.Form1_label1_Font;
            this.label2.Text = res.Form1_label2_Text;
            this.label2.Font = res.Form1_label2_Font;
            this.labelInstallMethodTitle.Text = res.Form1_InitialPageTitleHowDoYouWantToInstall;
            this.buttonEasyInstallation.Text = res.Form1_InitialPageEasyInstallationButton;
            this.labelEasyInstallationDescriptions.Text = res.Form1_InitialPageEasyInstallationDescription;
            this.buttonExpertInstallation.Text = res.Form1_InitialPageExpertInstallationButton;
            this.buttonManuallyAddAnotherInstallation.Text = res.Form1_buttonManuallyAddAnotherInstallation_Text;
            this.buttonIgnoreMt4Running.Text = res.Form1_buttonIgnoreMt4Running_Text;
            this.buttonManuallyAddAnotherInstallation.Font = res.Form1_buttonManuallyAddAnotherInstallation_Font;
            this.labelInstallMethodTitle.Font = res.Form1_labelInstallMethodTitle_Font;
            this.buttonEasyInstallation.Font = res.Form1_InitialPageInstallationButtons_Font;
            this.buttonExpertInstallation.Font = res.Form1_InitialPageInstallationButtons_Font;
            this.labelEasyInstallationDescriptions.Font = res.Form1_labelEasyInstallationDescriptions_Font;
            this.buttonSelectAll.Text = res.Form1_buttonSelectAll_Text;
            this.buttonUnselectAll.Text = res.Form1_buttonUnselectAll_Text;
        }
        private void buttonInstall_Click(object sender, EventArgs e)
        {
            // panel1 stays locked for the whole install. The finally block unlocks it and rescans,
            // even after the early return when nothing is checked.
            this.panel1.Enabled = false;
            try
            {
                string[] checkedInstallationTargetDirs;
                try
                {
                    // The cast holds because every row added to this list is built by
                    // MT4InstallationListItem.FromMT4Installation.
                    checkedInstallationTargetDirs = ( from d in this.listView1.Items.Cast<MT4InstallationListItem>()
                                                      where d.Checked
                                                      select d.MT4Directory ).ToArray();
                    if (checkedInstallationTargetDirs.Length == 0)
                    {
                        // Do nothing if no item is checked
                        return;
                    }

                    InstallerEngine.Install(this.installPackagePath, checkedInstallationTargetDirs, out string readMeFileFullPath, out string licenseToolFileFullPath);

                    // The rescan shows the newly installed version in each row before the license
                    // tool and the dialogs appear.
                    this.RefreshMT4InstallationList(this.indicatorFileName);

                    if (!string.IsNullOrEmpty(licenseToolFileFullPath))
                    {
                        // The tool gets the centre of the form as "/installer:x,y"; for example,
                        // Left 100 and Right 500 give x = 300. WaitForExit blocks the UI thread
                        // until the tool closes.
                        using (var p = System.Diagnostics.Process.Start(licenseToolFileFullPath, "/installer:" + ((this.Left + this.Right) / 2) + "," + ((this.Top + this.Bottom) / 2)))
                            p.WaitForExit();
                    }

                    // TopMost keeps the form and its dialogs in front of the windows just opened;
                    // the finally block resets it.
                    this.TopMost = true;
                    var installationSuccessText = string.Format(Program.Resources.InstallationSuccessful, readMeFileFullPath);
                    using (new CenterWinDialog(this))
                    {
                        MessageBox.Show(this, installationSuccessText, Program.Resources.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    // explorer's /select argument opens the folder with the readme highlighted.
                    // Without a readme path, the first checked target directory is opened instead.
                    // The using blocks only release the process handles.
                    if (!string.IsNullOrEmpty(readMeFileFullPath))
                    {
                        using (System.Diagnostics.Process.Start("explorer.exe", "/select,\"" + readMeFileFullPath + "\""))
                            ;
                    }
                    else
                    {
                        using (System.Diagnostics.Process.Start("explorer.exe", checkedInstallationTargetDirs[0]))
                            ;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure of the install, the rescan or the launched processes ends up
                    // here. Answering Yes opens a report page in the default browser, passing the
                    // URL-encoded title and the exception text with the user profile path removed.
                    this.TopMost = true;
                    using (new CenterWinDialog(this))
                    {
                        if (MessageBox.Show(this, Program.Resources.InstallationFailure, Program.Resources.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            var appTitle = System.Web.HttpUtility.UrlEncode(Program.Resources.AppTitle);
                            var errorDetails = System.Web.HttpUtility.UrlEncode(RemoveUserProfilePathString(ex.ToString()));
                            using (System.Diagnostics.Process.Start("https://indicators.vendor.example/report-installation-issue-uqxmws/?problematic-installer=" + appTitle + "&error-details=" + errorDetails))
                                ;
                        }
                    }
                }
            }
            finally
            {
                RefreshMT4InstallationList(this.indicatorFileName);
                this.panel1.Enabled = true;
                this.TopMost = false;
            }
        }

        /// <summary>
        /// Removes every case-insensitive occurrence of the user profile path. For example, with a
        /// profile of C:\Users\name, "C:\Users\name\app\f.cs" becomes "\app\f.cs". The loop also
        /// catches an occurrence that only appears once the text around a removed one is joined.
        /// </summary>
        private static string RemoveUserProfilePathString(string errorDetails)
        {
            var userPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            while (true)
            {
                int index = errorDetails.IndexOf(userPath, StringComparison.OrdinalIgnoreCase);
                if (index < 0)
                {
                    break;  // Bottom of while loop
                }
                errorDetails = errorDetails.Remove(index, userPath.Length);
            }
            return errorDetails;
        }

        private static string GenerateErrorReport(Exception e)
        {
            using (var buffer = new System.IO.MemoryStream())
            using (var zipStream = new GZipStream(buffer, CompressionLevel.Optimal, true))
            {
                var text = System.Text.Encoding.UTF8.GetBytes(e.ToString());
                zipStream.Write(text, 0, text.Length);
                zipStream.Flush();
                return Convert.ToBase64String(buffer.ToArray());
            }
        }

        /// <summary>
        /// A list row that remembers its installation directory and whether it is portable. Two
        /// rows are equal when their directories match without regard to case.
        /// </summary>
        private sealed class MT4InstallationListItem : ListViewItem,IEquatable<MT4InstallationListItem>
        {
            private MT4InstallationListItem(string mt4Directory, bool isPortableInstallation)
            {
                this.MT4Directory = mt4Directory;
                this.IsPortableInstallation = isPortableInstallation;
            }

            public static MT4InstallationListItem FromMT4Installation(MT4Finder.MT4Installation installation, Version minimumCr1Version)
            {
                var item = new MT4InstallationListItem(installation.MT4Directory, installation.IsPortableInstallation);
                // The row text is the installation name followed by the last folder of its
                // directory; for example, name X with directory C:\T\Demo gives "X (Demo)".
                item.Text = $"{installation.Name} ({System.IO.Path.GetFileName(installation.MT4Directory)})";
                item.ToolTipText = item.Text;
                var mt4InstallationDetectedCr1Version = installation.CR1?.Version;
                item.SubItems.Add(mt4InstallationDetectedCr1Version?.ToString(useMetaTraderVersionFormat: true) ?? "---");
                // Version.CompareTo(null) returns a positive value, so a row with no detected
                // version is disabled whenever a minimum exists. With a minimum of 1.5, a detected
                // 1.3 is disabled and a detected 1.5 stays enabled. A null minimum makes the
                // lifted comparison false.
                if (minimumCr1Version?.CompareTo(mt4InstallationDetectedCr1Version) > 0)
                {
                    // Selecting this item is interrupted.
                    item.ForeColor = Color.DimGray;
                    item.BackColor = Color.LightGray;
                    item.IsEnabled = false;
                    item.ToolTipText = Program.Resources.Cr1VersionTooOldTooltipText;
                }
                return item;
            }

            /// <summary>
            /// Read by select-all, easy install and the ItemCheck handler; only FromMT4Installation
            /// clears it.
            /// </summary>
            public bool IsEnabled { get; private set; } = true;

            public bool Equals(MT4InstallationListItem other)
            {
                if (other == null)
                {
                    return false;
                }

                return string.Equals(this.MT4Directory, other.MT4Directory, StringComparison.OrdinalIgnoreCase);
            }

            public override bool Equals(object obj)
            {
                return this.Equals(obj as MT4InstallationListItem);
            }

            public override int GetHashCode()
            {
                return this.MT4Directory.GetHashCode();
            }
            public string MT4Directory { get; }
            public bool IsPortableInstallation { get; }
        }

        /// <summary>
        /// The handler is wired to both Click and DoubleClick, so each event counts once. After 30
        /// events the button that dismisses the warning appears. Once the counter reaches zero,
        /// further clicks do nothing.
        /// </summary>
        private void label2_MouseClick(object sender, EventArgs e)
        {
            if (ignoreMt4RunningCounter > 0)
            {
                if (--ignoreMt4RunningCounter == 0)
                {
                    this.buttonIgnoreMt4Running.Visible = true;
                }
            }
        }

        /// <summary>
        /// Unlocks the list despite the running terminal; nothing checks for running processes
        /// again afterwards.
        /// </summary>
        private void buttonIgnoreMt4Running_Click(object sender, EventArgs e)
        {
            this.panel1.Enabled = true;
            this.label2.Visible = false;
            this.buttonIgnoreMt4Running.Visible = false;
        }

        private int ignoreMt4RunningCounter = 30;

        /// <summary>
        /// Also runs once on Load. The list is unlocked only when the running-terminal warning is
        /// hidden, and the initial page is hidden in every case.
        /// </summary>
        private void buttonExpertInstallation_Click(object sender, EventArgs e)
        {
            this.panel1.Enabled = !this.label2.Visible;
            this.panelInitialPage.Visible = false;
        }

        /// <summary>
        /// Checks every enabled non-portable row, unchecks all others, then runs the normal
        /// install. If no row qualifies, or the running-terminal warning shows and keeps panel1
        /// disabled, the install handler does nothing.
        /// </summary>
        private void buttonEasyInstallation_Click(object sender, EventArgs e)
        {
            this.panel1.Enabled = !this.label2.Visible;

            foreach (MT4InstallationListItem item in this.listView1.Items)
            {
                item.Checked = !item.IsPortableInstallation && item.IsEnabled;
            }

            this.buttonInstall.PerformClick();
        }

        /// <summary>
        /// Disabled rows get false. Assigning false to a row that is already unchecked raises no
        /// ItemCheck, so no warning is shown.
        /// </summary>
        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            foreach (MT4InstallationListItem item in this.listView1.Items)
            {
                item.Checked = item.IsEnabled;
            }
        }

        private void buttonUnselectAll_Click(object sender, EventArgs e)
        {
            foreach (MT4InstallationListItem item in this.listView1.Items)
            {
                item.Checked = false;
            }
        }

        /// <summary>
        /// ItemCheck fires before the state changes, which lets NewValue veto the check on a
        /// disabled row.
        /// </summary>
        private void listView1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            var item = (MT4InstallationListItem)this.listView1.Items[e.Index];
            if (!item.IsEnabled)
            {
                using (new CenterWinDialog(this))
                {
                    // The installation interrupts because the version of "CR1-aware indicators" which has been installed is old.
                    MessageBox.Show(Program.Resources.Cr1VersionTooOldTooltipText, Program.Resources.Form1_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                e.NewValue = CheckState.Unchecked;
                // Mono's ListView ignores NewValue, so the row is unchecked again once the check is
                // done, without a second warning.
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    // The handler is detached while the row is unchecked, so this reset does not
                    // re-enter the handler or show the warning again.
                    this.listView1.ItemCheck -= this.listView1_ItemCheck;
                    item.Checked = false;
                    this.listView1.ItemCheck += this.listView1_ItemCheck;
                }));
            }
        }

        /// <summary>
        /// The user picks a terminal.exe file, and its folder is checked as an installation. An
        /// invalid folder or a folder already in the list is refused with a warning.
        /// </summary>
        private void buttonManuallyAddAnotherInstallation_Click(object sender, EventArgs e)
        {
            using (var d = new OpenFileDialog())
            {
                d.CheckFileExists = true;
                d.Filter = "MT4|terminal.exe";
                if (d.ShowDialog() == DialogResult.OK)
                {
                    var installation = MT4Finder.RunForPortable(this.indicatorFileName, System.IO.Path.GetDirectoryName(d.FileName));
                    if (installation == null)
                    {
                        using (new CenterWinDialog(this))
                        {
                            MessageBox.Show(this, Program.Resources.NotValidMT4Installation, Program.Resources.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        return;
                    }

                    var newItem = MT4InstallationListItem.FromMT4Installation(installation, this.requiredCr1Version);
                    // The check runs against every row, scanned or added by hand, using the
                    // case-insensitive directory comparison.
                    if (this.listView1.Items.Cast<MT4InstallationListItem>().Any(i => i.Equals(newItem)))
                    {  // The same as an existing item exists
                        using (new CenterWinDialog(this))
                        {
                            MessageBox.Show(this, Program.Resources.MT4InstallationAlreadyAdded, Program.Resources.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        return;
                    }

                    // Storing the installation makes later refreshes scan it again; without this,
                    // the row would disappear after the next install.
                    this.customMT4Installations.Add(installation);

                    this.listView1.Items.Add(newItem);
                }
            }
        }
    }
}
