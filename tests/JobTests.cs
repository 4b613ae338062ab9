/*
 * Drives each installer job through a live Form1 loaded by reflection from a packaged or a plain
 * copy of Installer.exe, with Ui building terminal data folders and answering every dialog the
 * form opens. Most tests first point the application-data folder at a new, empty terminal root, so
 * the list holds only the folders the test makes. Private controls are read by field name through
 * Ui.Get, and box texts are compared with Program.Resources strings through Ui.Text, so the checks
 * follow the current culture. Clicks that can open a modal box run inside Ui.Answering, so the box
 * is closed instead of blocking the test.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Installer.Tests
{
    /// <summary>
    /// One test a job of ../shared/JOBS.md, each through Form1 as Program.Main opens it.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void Job1_PackagedExeNamesItsPackage_PlainExeCannotInstall()
        {
            // With an empty terminal root, the state of the install button here depends only on
            // whether the exe carries a package.
            Ui.NewTerminalRoot();
            using (var form = Ui.Open(Ui.Packaged.Value))
            {
                var button = Ui.Get<Button>(form, "buttonInstall");
                // The name and version come from the package folder that Ui.Packaged appends to
                // the exe.
                Assert.Contains(" CR1AwareIndicators 1.2 ", button.Text);
                Assert.True(button.Enabled);
                Assert.True(Ui.Get<Panel>(form, "panel1").Enabled);
            }
            using (var form = Ui.Open(Ui.Plain()))
            {
                var button = Ui.Get<Button>(form, "buttonInstall");
                Assert.False(button.Enabled);
                // With no package, the button text must keep no unfilled format item.
                Assert.DoesNotContain("{", button.Text);
            }
        }

        [Theory]
        [InlineData("ja", true)]
        [InlineData("ja-JP", true)]
        [InlineData("en-US", false)]
        public void Job2_OnlyJaCulturesGetJapanese(string culture, bool japanese)
        {
            // ResourceFactory.Get is called by reflection for each culture; a Form1_Title that
            // differs from the English title is taken as Japanese.
            var resources = Ui.Packaged.Value.GetType("Installer.MyResources.ResourceFactory").GetMethod("Get").Invoke(null, new object[] { new CultureInfo(culture) });
            var title = (string)resources.GetType().GetProperty("Form1_Title").GetValue(resources);
            Assert.Equal(japanese, title != "CR1-Aware Indicators Installer");
        }

        [Fact]
        public void Job3_ListsTerminalsWithVersions_GreysMissingAndOld()
        {
            // Seven folders are made, but the test expects only five rows: the one named "short"
            // and the one with MQL4 but no Indicators folder are left out.
            var root = Ui.NewTerminalRoot();
            var current = Ui.Terminal(Path.Combine(root, new string('A', 32)), "1.3");
            // The row name is taken from the last folder of the path in origin.txt, so "MT4 Demo"
            // must come out without the trailing CRLF.
            File.WriteAllText(Path.Combine(current, "origin.txt"), "/opt/MT4 Demo\r\n");
            var old = Ui.Terminal(Path.Combine(root, new string('B', 32)), "1.1");
            var missing = Ui.Terminal(Path.Combine(root, new string('C', 32)));
            var copies = Ui.Terminal(Path.Combine(root, new string('D', 32)), "1.3");
            // A second body file in a subfolder makes the version column read "Multiple".
            Ui.Body(Path.Combine(copies, "MQL4", "Indicators", "Old"), "1.3");
            var noHeader = Ui.Terminal(Path.Combine(root, new string('E', 32)));
            // A 744-byte file of zeros, lacking the "EX-" mark, is expected to read as version
            // 0.000.
            File.WriteAllBytes(Path.Combine(noHeader, "MQL4", "Indicators", "CR1-ja.ex4"), new byte[744]);
            Ui.Terminal(Path.Combine(root, "short"), "1.3");
            Directory.CreateDirectory(Path.Combine(root, new string('F', 32), "MQL4"));

            using (var form = Ui.Open(Ui.Packaged.Value))
            {
                Assert.Equal(5, Ui.Get<ListView>(form, "listView1").Items.Count);
                var row = Ui.Row(form, current);
                Assert.Equal("MT4 Demo (" + new string('A', 32) + ")", row.Text);
                // Body version "1.3" is shown as "1.003", as "1.1" below is shown as "1.001".
                Assert.Equal("1.003", row.SubItems[1].Text);
                Assert.Equal(row.Text, row.ToolTipText);
                // None of these has an origin.txt, so the folder name stands in both parts of the
                // row text, and each is greyed with the too-old tooltip.
                foreach (var (dir, version) in new[] { (old, "1.001"), (missing, "---"), (copies, "Multiple"), (noHeader, "0.000") })
                {
                    row = Ui.Row(form, dir);
                    Assert.Equal(Path.GetFileName(dir) + " (" + Path.GetFileName(dir) + ")", row.Text);
                    Assert.Equal(version, row.SubItems[1].Text);
                    Assert.Equal(Color.DimGray, row.ForeColor);
                    Assert.Equal(Ui.Text("Cr1VersionTooOldTooltipText"), row.ToolTipText);
                }
            }
        }

        [Fact]
        public void Job4_CheckingADisabledRowWarnsAndKeepsItUnchecked()
        {
            var old = Ui.Terminal(Path.Combine(Ui.NewTerminalRoot(), new string('B', 32)), "1.1");
            using (var form = Ui.Open(Ui.Packaged.Value))
            {
                // Puts the form at a fixed place before the box is opened and centred on it.
                form.Location = Point.Empty;
                var row = Ui.Row(form, old);
                // Checking the greyed row opens the warning box, which Answering closes with OK.
                var boxes = Ui.Answering(() => row.Checked = true);
                // Lets queued messages run before the row state and box position are read.
                Application.DoEvents();
                Assert.Equal(Ui.Text("Cr1VersionTooOldTooltipText"), boxes.Single().Text);
                Assert.False(row.Checked);
                // CenterWinDialog moved the box to the centre of the form.
                var box = boxes.Single().Box.Bounds;
                // The centres may differ by one pixel, because both CenterWinDialog and this check
                // halve integer widths and heights.
                Assert.InRange(box.Left + box.Width / 2 - (form.Left + form.Width / 2), -1, 1);
                Assert.InRange(box.Top + box.Height / 2 - (form.Top + form.Height / 2), -1, 1);
            }
        }

        [Fact]
        public void Job5_SelectAllChecksEnabledRows_SelectNoneClearsAll()
        {
            var root = Ui.NewTerminalRoot();
            var current = Ui.Terminal(Path.Combine(root, new string('A', 32)), "1.2");
            var old = Ui.Terminal(Path.Combine(root, new string('B', 32)), "1.1");
            using (var form = Ui.Open(Ui.Packaged.Value))
            {
                // Select All opens no box and checks only the row that is not greyed.
                Assert.Empty(Ui.Answering(() => Ui.Get<Button>(form, "buttonSelectAll").PerformClick()));
                Assert.True(Ui.Row(form, current).Checked);
                Assert.False(Ui.Row(form, old).Checked);
                Ui.Answering(() => Ui.Get<Button>(form, "buttonUnselectAll").PerformClick());
                Assert.False(Ui.Row(form, current).Checked);
            }
        }

        [Fact]
        public void Job6_AddsAPortableInstallationByHand_RefusesInvalidAndDuplicate()
        {
            // A user with only a portable installation has no MetaQuotes/Terminal folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Ui.NewFolder());
            // The portable folder lies outside the terminal root; the invalid one has terminal.exe
            // but no MQL4/Indicators folder.
            var portable = Ui.Terminal(Path.Combine(Ui.NewFolder(), "PortableMT4"), "1.2");
            File.WriteAllText(Path.Combine(portable, "terminal.exe"), string.Empty);
            var invalid = Ui.NewFolder();
            File.WriteAllText(Path.Combine(invalid, "terminal.exe"), string.Empty);
            using (var form = Ui.Open(Ui.Packaged.Value))
            {
                var add = Ui.Get<Button>(form, "buttonManuallyAddAnotherInstallation");
                // The file name is typed into the open dialog's name box; a valid installation is
                // added without any box.
                Assert.Empty(Ui.Answering(add.PerformClick, fileName: Path.Combine(portable, "terminal.exe")));
                Assert.Equal("1.002", Ui.Row(form, portable).SubItems[1].Text);

                // An install with nothing checked refreshes the list; the added row stays.
                Assert.Empty(Ui.Answering(Ui.Get<Button>(form, "buttonInstall").PerformClick));
                // One row means the hand-added portable row survives the refresh that an install
                // with nothing checked leads to.
                Assert.Equal(1, Ui.Get<ListView>(form, "listView1").Items.Count);

                // Choosing the same terminal.exe again is refused as a duplicate.
                var boxes = Ui.Answering(add.PerformClick, fileName: Path.Combine(portable, "terminal.exe"));
                Assert.Equal(Ui.Text("MT4InstallationAlreadyAdded"), boxes.Single().Text);
                boxes = Ui.Answering(add.PerformClick, fileName: Path.Combine(invalid, "terminal.exe"));
                Assert.Equal(Ui.Text("NotValidMT4Installation"), boxes.Single().Text);
                // Neither refused attempt added a row.
                Assert.Equal(1, Ui.Get<ListView>(form, "listView1").Items.Count);

                // A refresh after the added folder is gone drops its row.
                Directory.Delete(portable, recursive: true);
                // The refresh now finds the added folder gone and drops it, leaving no rows.
                Assert.Empty(Ui.Answering(Ui.Get<Button>(form, "buttonInstall").PerformClick));
                Assert.Empty(Ui.Get<ListView>(form, "listView1").Items);
            }
        }

        [Fact]
        public void Job7_InstallsToCheckedRows_StartsTheOrderChanger_NothingCheckedDoesNothing()
        {
            var root = Ui.NewTerminalRoot();
            // Two checked targets of versions 1.2 and 1.3, and one that stays unchecked.
            var targets = new[] { Ui.Terminal(Path.Combine(root, new string('A', 32)), "1.2"), Ui.Terminal(Path.Combine(root, new string('B', 32)), "1.3") };
            var skipped = Ui.Terminal(Path.Combine(root, new string('C', 32)), "1.2");
            using (var form = Ui.Open(Ui.Packaged.Value))
            {
                foreach (var target in targets)
                {
                    Ui.Row(form, target).Checked = true;
                }
                // The single box expected from the install is the one naming the readme.
                var boxes = Ui.Answering(Ui.Get<Button>(form, "buttonInstall").PerformClick);

                foreach (var target in targets)
                {
                    var indicators = Path.Combine(target, "MQL4", "Indicators");
                    // "CR1 Oscillator.ex4" comes from the package entry ending in an underscore,
                    // so the copy drops it; "CR1-ja.ex4" is the body file made beforehand, and
                    // .txt files are skipped because the order-changer writes one beside itself.
                    Assert.Equal(new[] { "CR1 Oscillator.ex4", "CR1 Trend.ex4", "CR1-IOC-mt4-ja.exe", "CR1-ja.ex4", "CR1AwareIndicators_README.pdf" },
                        Directory.GetFiles(indicators).Select(Path.GetFileName).Where(f => !f.EndsWith(".txt")).OrderBy(f => f, StringComparer.Ordinal));
                }
                // The tool is started, and the readme named, in the last target.
                var last = Path.Combine(targets.Single(t => File.Exists(Path.Combine(t, "MQL4", "Indicators", "CR1-IOC-mt4-ja.exe.txt"))), "MQL4", "Indicators");
                // The order-changer writes its arguments to its own file name plus ".txt", so this
                // file shows it was started and with what.
                var tool = Path.Combine(last, "CR1-IOC-mt4-ja.exe.txt");
                Assert.StartsWith("order-changer: /installer:", File.ReadAllText(tool));
                Assert.Contains(Path.Combine(last, "CR1AwareIndicators_README.pdf"), boxes.Single().Text);
                // The unchecked terminal keeps only its body file.
                Assert.Single(Directory.GetFiles(Path.Combine(skipped, "MQL4", "Indicators")));

                // After the install no row is checked any more, so a second install opens no box
                // and does not start the tool, which the absent .txt shows.
                File.Delete(tool);
                Assert.Empty(Ui.Answering(Ui.Get<Button>(form, "buttonInstall").PerformClick));
                Assert.False(File.Exists(tool));
            }
        }

        [Fact]
        public void Job8_EasyInstallationInstallsToEnabledNonPortableRows()
        {
            var root = Ui.NewTerminalRoot();
            var current = Ui.Terminal(Path.Combine(root, new string('A', 32)), "1.2");
            var old = Ui.Terminal(Path.Combine(root, new string('B', 32)), "1.1");
            var portable = Ui.Terminal(Path.Combine(Ui.NewFolder(), "PortableMT4"), "1.2");
            File.WriteAllText(Path.Combine(portable, "terminal.exe"), string.Empty);
            using (var form = Ui.Open(Ui.Packaged.Value))
            {
                // The portable installation is added first, so the easy path has a hand-added row
                // to skip.
                Ui.Answering(Ui.Get<Button>(form, "buttonManuallyAddAnotherInstallation").PerformClick, fileName: Path.Combine(portable, "terminal.exe"));
                // The button is on the initial page, which Load hides; a hidden button takes no click.
                Ui.Get<Panel>(form, "panelInitialPage").Visible = true;
                // The easy install opens exactly one box and copies only to the current,
                // non-portable row.
                Assert.Single(Ui.Answering(Ui.Get<Button>(form, "buttonEasyInstallation").PerformClick));
                Assert.True(File.Exists(Path.Combine(current, "MQL4", "Indicators", "CR1 Trend.ex4")));
                Assert.False(File.Exists(Path.Combine(old, "MQL4", "Indicators", "CR1 Trend.ex4")));
                Assert.False(File.Exists(Path.Combine(portable, "MQL4", "Indicators", "CR1 Trend.ex4")));
            }
        }

        [Fact]
        public void Job9_FailedInstallShowsTheFailureBox_ReportLeavesOutTheUserProfile()
        {
            var target = Ui.Terminal(Path.Combine(Ui.NewTerminalRoot(), new string('A', 32)), "1.2");
            using (var form = Ui.Open(Ui.Packaged.Value))
            {
                Ui.Row(form, target).Checked = true;
                // Removing Indicators after the row is checked makes the copy fail.
                Directory.Delete(Path.Combine(target, "MQL4", "Indicators"), recursive: true);
                // The failure box is answered No.
                var boxes = Ui.Answering(Ui.Get<Button>(form, "buttonInstall").PerformClick, DialogResult.No);
                Assert.Equal(Ui.Text("InstallationFailure"), boxes.Single().Text);
                // After the failure the controls are enabled again.
                Assert.True(Ui.Get<Panel>(form, "panel1").Enabled);
            }

            var profile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            var report = Ui.Packaged.Value.GetType("Installer.Form1").GetMethod("RemoveUserProfilePathString", BindingFlags.NonPublic | BindingFlags.Static);
            // Each occurrence of the profile path is removed regardless of case, so the
            // upper-cased copy goes too, leaving "at /a.cs and /b.cs".
            Assert.Equal("at /a.cs and /b.cs", report.Invoke(null, new object[] { "at " + profile + "/a.cs and " + profile.ToUpperInvariant() + "/b.cs" }));
        }

        [Fact]
        public void Job10_ThirtyClicksOnTheWarningOfferToContinue_OtherTerminalsDoNotCount()
        {
            Ui.NewTerminalRoot();
            // As Form1() leaves them while a MetaTrader terminal runs; Load keeps them so.
            using (var form = Ui.Open(Ui.Packaged.Value, f =>
            {
                // Shows the warning label and disables the panel, as the form does when a terminal
                // is running.
                Ui.Get<Label>(f, "label2").Visible = true;
                Ui.Get<Panel>(f, "panel1").Enabled = false;
            }))
            {
                var label = Ui.Get<Label>(form, "label2");
                var panel = Ui.Get<Panel>(form, "panel1");
                var ignore = Ui.Get<Button>(form, "buttonIgnoreMt4Running");
                Assert.False(panel.Enabled);
                // A Label has no PerformClick, so its protected OnClick is invoked by reflection.
                var click = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
                // Twenty-nine clicks leave the continue button hidden; the thirtieth shows it.
                for (var i = 0; i < 29; i++)
                {
                    click.Invoke(label, new object[] { EventArgs.Empty });
                }
                Assert.False(ignore.Visible);
                click.Invoke(label, new object[] { EventArgs.Empty });
                Assert.True(ignore.Visible);
                ignore.PerformClick();
                // Continuing enables the panel and hides the warning.
                Assert.True(panel.Enabled);
                Assert.False(label.Visible);
            }

            // A program named terminal that is not MetaTrader is not taken for one.
            var terminal = Path.Combine(Ui.NewFolder(), "terminal");
            // A copy of /bin/sleep named terminal runs for 30 seconds as a process of that name.
            File.Copy("/bin/sleep", terminal);
            using (var process = Process.Start(new ProcessStartInfo(terminal, "30") { UseShellExecute = false }))
            {
                // Gives the process time to appear in the process list.
                System.Threading.Thread.Sleep(500);
                var isRunning = Ui.Packaged.Value.GetType("Installer.InstallerEngine").GetMethod("IsMT4Running");
                Assert.NotEmpty(Process.GetProcessesByName("terminal"));
                // The process is found by name, yet IsMT4Running still reports no MetaTrader
                // terminal.
                Assert.False((bool)isRunning.Invoke(null, null));
                process.Kill();
            }
        }
    }
}
