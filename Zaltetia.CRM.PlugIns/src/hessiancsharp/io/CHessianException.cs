/*
 * Defines a serializable, COM-visible exception for Hessian errors that can wrap an inner
 * exception and carries a FaultWrapper flag that callers set.
 */
using System;
using System.Runtime.InteropServices;

namespace hessiancsharp.io
{
	[ComVisibleAttribute(true)]
	[Serializable]
	public class CHessianException : System.Exception
	{
		/// <summary>
		/// Defaults to false and changes only through the FaultWrapper setter.
		/// </summary>
		private bool _faultWrapper = false;

		public CHessianException(string strMessage) : base(strMessage)
		{}

		public CHessianException(string strMessage, System.Exception e) : base(strMessage, e)
		{}

		/// <summary>
		/// The runtime's serialization calls this to rebuild the exception from stored data, as
		/// types marked Serializable require.
		/// </summary>
		protected CHessianException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{}

		[ComVisibleAttribute(true)]
		public bool FaultWrapper
		{
            [ComVisibleAttribute(true)]
			get
			{
				return this._faultWrapper;
			}
            [ComVisibleAttribute(true)]
			set
			{
				this._faultWrapper = value;
			}
		}
	}
}
