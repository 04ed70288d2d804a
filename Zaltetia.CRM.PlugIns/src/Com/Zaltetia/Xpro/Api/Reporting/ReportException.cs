/*
 * Exception for reporting failures, carrying only a message, exposed to COM.
 */
using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Reporting
{
	[ComVisible(true)]
	public class ReportException : Exception
	{
		public ReportException(string msg):base(msg)
		{
		}
	}
}
