/*
 * Callback type that receives a file name and returns nothing.
 */
namespace LogicNP.CryptoLogger.Internal
{
	internal delegate void FileNameHandler(string filename);
}
