using System;

namespace drameNia.Exceptions
{
	/// <summary>
	/// A service could not do what was asked of it; the message is meant for the user.
	/// </summary>
	public class ServiceException : Exception
	{
		public ServiceException(string message)
			: base(message)
		{
		}

		public ServiceException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}



	/// <summary>
	/// A technical failure (loading, reflection, I/O) below a service.
	/// </summary>
	public class TechnicalException : Exception
	{
		public TechnicalException(string message)
			: base(message)
		{
		}

		public TechnicalException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
