/*
 * Hessian serializer for TString. It writes only the wrapped value with WriteString, and any other
 * object type makes the cast throw InvalidCastException.
 */
using System;
using hessiancsharp.io;
using Com.Zaltetia.Xpro.Apiservice;
using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.ApiImpl
{
    internal class TStringSerializer:AbstractSerializer 
    {
        public Type Type 
        {
            get 
            {
                return typeof(TString);
            }
        }
        
        public override void WriteObject(Object obj, AbstractHessianOutput abstractHessianOutput) 
        {
           abstractHessianOutput.WriteString(((TString)obj).value);    
        }
    }
}
