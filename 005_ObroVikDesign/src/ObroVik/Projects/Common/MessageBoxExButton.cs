/*
 * Plain holder for one message-box button's settings: five get/set properties over private fields,
 * with no checks, so any value, null included, is stored as given.
 */
namespace ObroVik.Projects.Common
{
	internal class MessageBoxExButton
	{
		private string _text;
		private string _value;
		private string _helpText;
		private bool _isCancelButton;
		/// <summary>
		/// Backing field for IsDefaultButton.
		/// </summary>
		private bool defaultButton;

		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}

		public string Value
		{
			get { return _value; }
			set { _value = value; }
		}

		public string HelpText
		{
			get { return _helpText; }
			set { _helpText = value; }
		}

		public bool IsCancelButton
		{
			get { return _isCancelButton; }
			set { _isCancelButton = value; }
		}

		public bool IsDefaultButton
		{
			get { return defaultButton; }
			set { defaultButton = value; }
		}
	}
}
