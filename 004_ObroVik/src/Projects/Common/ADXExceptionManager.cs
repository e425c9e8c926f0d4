using System;
using System.Windows.Forms;

namespace ObroVik.Projects.Common
{
	/// <summary>Shows an exception to the user in a message box titled with the product's name.</summary>
	internal static class ADXExceptionManager
	{
		/// <summary>Which button of the dialog is the default one.</summary>
		public enum UserErrorDefaultButton
		{
			Default,
			Button1,
			Button2,
			Button3
		}

		public static DialogResult ShowDialog(IApplicationContext context, object sender, Exception e,
			MessageBoxButtons buttons, MessageBoxIcon icon, UserErrorDefaultButton defaultButton)
		{
			string title = context != null && !Utilities.IsNullOrEmpty(context.ProductName) ? context.ProductName : "ObroVik";
			string text = e.Message;
			if (e.InnerException != null)
				text += Environment.NewLine + e.InnerException.Message;
			MessageBoxDefaultButton db = defaultButton == UserErrorDefaultButton.Button2 ? MessageBoxDefaultButton.Button2
				: defaultButton == UserErrorDefaultButton.Button3 ? MessageBoxDefaultButton.Button3 : MessageBoxDefaultButton.Button1;
			return MessageBox.Show(context != null ? context.ParentWindowHandle : null, text, title, buttons, icon, db);
		}
	}
}
