/*
 * Hessian serializer for TDouble. It writes the wrapped value with WriteDouble, and any other
 * object type makes the cast throw InvalidCastException.
 */
using System;
using hessiancsharp.io;
using Com.Zaltetia.Xpro.Apiservice;
using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.ApiImpl
{
    internal class TDoubleSerializer:AbstractSerializer 
    {
        public Type Type 
        {
            get 
            {
                return typeof(TDouble);
            }
        }
        
        public override void WriteObject(Object obj, AbstractHessianOutput abstractHessianOutput) 
        {
           abstractHessianOutput.WriteDouble(((TDouble)obj).value);    
        }
    }
}
