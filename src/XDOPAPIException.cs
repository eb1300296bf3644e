using System;

namespace TORVIMEX
{
	public enum TORVIMEXError
	{
		CONFLICTING_TYPES
	}

	/// <summary>
	/// Thrown when a service cannot be used as asked; Error tells why.
	/// </summary>
	public class XDOPAPIException : Exception
	{
		public XDOPAPIException(TORVIMEXError error) : base(error.ToString())
		{
			Error = error;
		}
		public TORVIMEXError Error { get; }
	}
}
