/*
 * Callback type mapping a placeholder string to a string.
 */
namespace LogicNP.CryptoLogger.Internal
{
	internal delegate string PlaceholderResolver(string placeholder);
}
