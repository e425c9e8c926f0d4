/*
 * Byte-sized flag set; None is zero and Bit1 implicitly one.
 */
using System;

namespace LogicNP.CryptoLogger.Internal
{
	[Flags]
	internal enum PipeOptions:byte
	{
		None,
		Bit1,
		Bit2 = 2,
		Bit4 = 4
	}
}
