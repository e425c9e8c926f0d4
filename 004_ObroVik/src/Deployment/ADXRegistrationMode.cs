/*
 * Selects whether a registration pass installs (0) or uninstalls (1).
 */
using System.Windows.Forms;

namespace ObroVik.Deployment
{
	public enum ADXRegistrationMode 
	{
		Install = 0x0000,
		Uninstall = 0x0001
	};
}
