/*
 * Declares an empty sealed helper class with no members.
 */
namespace Support
{

	internal sealed class ReservedHelper
	{
	}
}
