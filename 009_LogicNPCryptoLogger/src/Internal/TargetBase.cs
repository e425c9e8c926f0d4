/*
 * Base target type whose Accepts rejects every input unless a subclass overrides it.
 */
namespace LogicNP.CryptoLogger.Internal
{
	using System.Web.UI;
	using LogicNP.CryptoLogger;

	internal class TargetBase
	{
		internal bool enabled;
		internal string name;
				
		internal virtual bool Accepts(string data)
		{
			return false;	
		}	
	}
}
