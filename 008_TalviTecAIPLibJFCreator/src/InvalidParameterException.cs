/*
 * Exception that carries an ErrorCode and takes its message from the resource string looked up by
 * that code's Value.
 */
using System;
using TalviTec.AIP.Lib.JFCreator.Properties;

namespace TalviTec.AIP.Lib.JFCreator
{
	public class InvalidParameterException : ApplicationException
	{
		private readonly ErrorCode errorCode;

		public ErrorCode ErrorCode
		{
			get { return errorCode; }
		}

		public InvalidParameterException(ErrorCode errorCode)
			: base(Resources.ResourceManager.GetString(errorCode.Value))
		{
			this.errorCode = errorCode;
		}
	}
}
