using System.Collections;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Reporting
{
	/// <summary>
	/// Used to define the report that should be returned and the 
	/// parameter values for the report.
	/// </summary>
	[ComVisible(true)]
	public class ReportRequest 
	{
		private readonly string reportName;
		private readonly OutputFormat outputFormat;
		private readonly string outputLocale;
		private readonly string outputTimeZone;
		/// <summary>
		/// Holds every parameter as a string; the int and long overloads store ToString() of the
		/// value.
		/// </summary>
		private readonly Hashtable parameterMap;

		public ReportRequest(string reportName, OutputFormat outputFormat, string outputLocale, string outputTimeZone)
		{
			this.reportName = reportName;
			this.outputFormat = outputFormat;
			this.outputLocale = outputLocale;
			this.outputTimeZone = outputTimeZone;
			// The table starts empty, and parameters are added only through PutParameter.
			parameterMap = new Hashtable();
		}
		
		/// <summary>
		/// Returns the report name.
		/// </summary>
		[ComVisible(true)]
		public string GetReportName()
		{
			return reportName;
		}
		
		/// <summary>
		/// Returns the output format. 
		/// </summary>
		[ComVisible(true)]
		public OutputFormat GetOutputFormat()
		{
			return outputFormat;
		}
		
		/// <summary>
		/// Returns the output locale.
		/// </summary>
		[ComVisible(true)]
		public string GetOutputLocale()
		{
			return outputLocale;
		}
		
		/// <summary>
		/// Returns the output time zone.
		/// </summary>
		[ComVisible(true)]
		public string GetOutputTimeZone()
		{
			return outputTimeZone;
		}
		
		/// <summary>
		/// Returns the value of parameter defined by the given key.
		/// </summary>
		[ComVisible(true)]
		public string GetParameter(string key)
		{
			// Returns null for a key that was never put.
			return (string) parameterMap[key];
		}
		
		/// <summary>
		/// Sets the value of string parameter defined by the given key.
		/// </summary>
		[ComVisible(true)]
		public void PutParameter(string key, string value)
		{
			// Hashtable.Add throws on a duplicate key, so a parameter can be set only once, and a
			// null key throws as well.
			parameterMap.Add(key, value);
		}
		
		/// <summary>
		/// Sets the value of int parameter defined by the given key.
		/// </summary>
		[ComVisible(true)]
		public void PutParameter(string key, int value)
		{
			// The value is converted with ToString() in the current culture.
			parameterMap.Add(key, value.ToString());
		}
		
		/// <summary>
		/// Sets the value of long parameter defined by the given key.
		/// </summary>
		[ComVisible(true)]
		public void PutParameter(string key, long value)
		{
			parameterMap.Add(key, value.ToString());
		}
		
		/// <summary>
		/// Returns all keys.
		/// </summary>
		[ComVisible(true)]
		public ICollection GetParameterKeys()
		{
			// This is a live view of the table, so it changes if parameters are added later.
			return parameterMap.Keys;
		}
	}
}
