/*
 * Base for Hessian deserializers. ReadObject, ReadMap and ReadList each throw CHessianException
 * naming the concrete class, so a subclass must override every read it supports. GetOwnType
 * reports Object unless overridden.
 */
using System;
using System.Runtime.InteropServices;

namespace hessiancsharp.io
{
	[ComVisibleAttribute(true)]
	public abstract class AbstractDeserializer : CSerializationConstants
	{
		[ComVisibleAttribute(true)]
		public virtual Object ReadObject(AbstractHessianInput abstractHessianInput)
		{
			throw new CHessianException(this.GetType().ToString());
		}

		[ComVisibleAttribute(true)]
		public virtual Type GetOwnType()
		{
			return typeof(Object);
		}

		[ComVisibleAttribute(true)]
		public virtual Object ReadMap(AbstractHessianInput abstractHessianInput)
		{
			throw new CHessianException(this.GetType().ToString());
		}

		[ComVisibleAttribute(true)]
		public virtual Object ReadList(AbstractHessianInput abstractHessianInput, int intLength)
		{
			throw new CHessianException(this.GetType().ToString());
		}
	}
}
