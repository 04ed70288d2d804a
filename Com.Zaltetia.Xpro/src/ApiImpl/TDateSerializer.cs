/*
 * Hessian serializer for TDate. It passes the wrapped DateTime through
 * CDateSerializer.MakeJavaDate and writes the result with WriteUTCDate, the same path TDatetime
 * and TTime use.
 */
using System;
using hessiancsharp.io;
using Com.Zaltetia.Xpro.Apiservice;
using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.ApiImpl
{
    internal class TDateSerializer:AbstractSerializer 
    {
        public Type Type 
        {
            get 
            {
                return typeof(TDate);
            }
        }
        
        public override void WriteObject(Object obj, AbstractHessianOutput abstractHessianOutput) 
        {
           abstractHessianOutput.WriteUTCDate(CDateSerializer.MakeJavaDate(((TDate)obj).value));    
        }
    }
}
