/*
 * Starts the Windows Forms UI with Form1. It exposes one resource set through Program.Resources,
 * chosen from the current culture when Program is first initialized.
 */
using Installer.MyResources;
using System;
using System.Windows.Forms;

namespace Installer
{
	static class Program
	{
		public static IMyResources Resources { get { return resources; } }

		/// <summary>
		///  The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new Form1());
		}

		static readonly IMyResources resources = ResourceFactory.Get(System.Globalization.CultureInfo.CurrentCulture);
	}
}
