/*
 * Hessian serializer for TBoolean. It writes the wrapped bool as a plain Hessian boolean, so only
 * the value is written, not the wrapper.
 */
using System;
using hessiancsharp.io;
using Com.Zaltetia.Xpro.Apiservice;
using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.ApiImpl
{
    internal class TBooleanSerializer:AbstractSerializer 
    {
        public Type Type 
        {
            get 
            {
                return typeof(TBoolean);
            }
        }
        
        public override void WriteObject(Object obj, AbstractHessianOutput abstractHessianOutput) 
        {
            // The cast throws InvalidCastException if handed any object other than a TBoolean.
            abstractHessianOutput.WriteBoolean(((TBoolean)obj).value);
        }
    }
}
