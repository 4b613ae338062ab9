using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Installer
{
	/// <summary>
	/// While this object lives, the dialog that the owner opens next is moved to the centre of the
	/// owner form; Dispose ends that. The dialog is found among the open forms once the modal loop
	/// runs, so it must be a Windows Forms form, as the message box is under Mono.
	/// </summary>
	class CenterWinDialog : IDisposable
	{
		private readonly Form owner;
		private bool disposed;

		public CenterWinDialog(Form owner)
		{
			this.owner = owner;
			owner.BeginInvoke(new MethodInvoker(this.CenterDialog));
		}

		private void CenterDialog()
		{
			if (this.disposed)
			{
				return;
			}

			var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != this.owner && f.Modal);
			if (dialog == null)
			{
				return;
			}

			var bounds = this.owner.Bounds;
			dialog.Location = new Point(bounds.Left + (bounds.Width - dialog.Width) / 2, bounds.Top + (bounds.Height - dialog.Height) / 2);
		}

		public void Dispose()
		{
			this.disposed = true;
		}
	}
}
