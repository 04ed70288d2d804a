/*
 * Hessian serializer for TInteger. It writes the wrapped value with WriteInt, and any other object
 * type makes the cast throw InvalidCastException.
 */
using System;
using hessiancsharp.io;
using Com.Zaltetia.Xpro.Apiservice;
using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.ApiImpl
{
    internal class TIntegerSerializer:AbstractSerializer 
    {
        public Type Type 
        {
            get 
            {
                return typeof(TInteger);
            }
        }
        
        public override void WriteObject(Object obj, AbstractHessianOutput abstractHessianOutput) 
        {
           abstractHessianOutput.WriteInt(((TInteger)obj).value);    
        }
    }
}
