using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Installer.Tests
{
    /// <summary>
    /// Opens Form1 as Program.Main does, from a packaged copy of Installer.exe or the plain one,
    /// makes terminal data folders and answers the dialogs that the form opens.
    /// </summary>
    static class Ui
    {
        static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;
        const string Package = "CR1AwareIndicators-ja-1.2A-20200101/";

        static Ui()
        {
            var stubs = Path.GetFullPath(Path.Combine(BaseDir, "../../../../stubs"));
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        }

        /// <summary>A copy of Installer.exe without a package, loaded beside the packaged one.</summary>
        public static Assembly Plain() => Assembly.LoadFile(CopyOfInstaller());

        static string CopyOfInstaller()
        {
            var exe = Path.Combine(NewFolder(), "Installer.exe");
            File.Copy(Path.Combine(BaseDir, "Installer.exe"), exe);
            return exe;
        }

        /// <summary>
        /// A copy of Installer.exe with a package zip appended, its offsets counted from the
        /// start of the file.
        /// </summary>
        public static readonly Lazy<Assembly> Packaged = new Lazy<Assembly>(() =>
        {
            var exe = CopyOfInstaller();
            using (var stream = new FileStream(exe, FileMode.Open))
            {
                stream.Seek(0, SeekOrigin.End);
                using (var zip = new ZipArchive(stream, ZipArchiveMode.Create))
                {
                    zip.CreateEntry(Package);
                    foreach (var name in new[] { "CR1 Trend.ex4", "CR1 Oscillator.ex4_", "CR1AwareIndicators_README.pdf" })
                    {
                        zip.CreateEntry(Package + name);
                    }
                    zip.CreateEntryFromFile(Path.Combine(BaseDir, "CR1-IOC-mt4-ja.exe"), Package + "CR1-IOC-mt4-ja.exe");
                }
            }
            return Assembly.LoadFile(exe);
        });

        public static string NewFolder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        /// <summary>
        /// Points ApplicationData (XDG_CONFIG_HOME under Mono) at a new folder and returns its
        /// MetaQuotes/Terminal folder.
        /// </summary>
        public static string NewTerminalRoot()
        {
            var appData = NewFolder();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
            return Directory.CreateDirectory(Path.Combine(appData, "MetaQuotes", "Terminal")).FullName;
        }

        /// <summary>
        /// A terminal folder with MQL4/Indicators, and the indicator body file when a version is
        /// given.
        /// </summary>
        public static string Terminal(string dir, string version = null)
        {
            var indicators = Directory.CreateDirectory(Path.Combine(dir, "MQL4", "Indicators")).FullName;
            if (version != null)
            {
                Body(indicators, version);
            }
            return dir;
        }

        /// <summary>The indicator body file: "EX-", then the version in UTF-16 at offset 680.</summary>
        public static void Body(string dir, string version)
        {
            var bytes = new byte[744];
            Encoding.ASCII.GetBytes("EX-").CopyTo(bytes, 0);
            Encoding.Unicode.GetBytes(version).CopyTo(bytes, 680);
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, "CR1-ja.ex4"), bytes);
        }

        /// <summary>Constructs Form1, runs beforeShow on it if given, then shows it.</summary>
        public static Form Open(Assembly installer, Action<Form> beforeShow = null)
        {
            var form = (Form)Activator.CreateInstance(installer.GetType("Installer.Form1"));
            beforeShow?.Invoke(form);
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Get<T>(object o, string field) => (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        public static ListViewItem Row(Form form, string directory) =>
            Get<ListView>(form, "listView1").Items.Cast<ListViewItem>().Single(i => i.Text.EndsWith("(" + Path.GetFileName(directory) + ")"));

        /// <summary>A text of Program.Resources.</summary>
        public static string Text(string name)
        {
            var resources = Packaged.Value.GetType("Installer.Program").GetProperty("Resources").GetValue(null);
            return (string)resources.GetType().GetProperty(name).GetValue(resources);
        }

        /// <summary>
        /// Runs the action; a file dialog it opens gets fileName, every other dialog is closed
        /// with the answer. Returns the message boxes, with their texts.
        /// </summary>
        public static List<(Form Box, string Text)> Answering(Action action, DialogResult answer = DialogResult.OK, string fileName = null)
        {
            var seen = new List<(Form, string)>();
            var handled = new HashSet<Form>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && handled.Add(f)).ToList())
                    {
                        var nameBox = dialog.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                        if (nameBox != null)
                        {
                            nameBox.Text = fileName;
                            ((IButtonControl)dialog.AcceptButton).PerformClick();
                            continue;
                        }
                        seen.Add((dialog, (string)dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)));
                        dialog.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return seen;
        }
    }
}
