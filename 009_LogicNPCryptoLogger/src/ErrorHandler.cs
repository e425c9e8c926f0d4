using System;

namespace LogicNP.CryptoLogger
{
	/// <summary>
	/// Represents a callback method to be invoked when errors occur.
	/// </summary>
	/// <param name="ex">
	///	The Exception to handle or null to indicate the error is not related to an
	///	exception.
	/// </param>
	/// <remarks>
	/// To register this delegate, use the <see cref="Session.ErrorHandler"/> property.
	/// </remarks>
	public delegate void ErrorHandler(Exception ex);
}
