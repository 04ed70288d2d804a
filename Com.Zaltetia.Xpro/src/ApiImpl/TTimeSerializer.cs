/*
 * Hessian serializer for TTime. It converts the wrapped DateTime with CDateSerializer.MakeJavaDate
 * and writes it as a UTC date, the same path TDate and TDatetime use.
 */
using System;
using hessiancsharp.io;
using Com.Zaltetia.Xpro.Apiservice;
using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.ApiImpl
{
    internal class TTimeSerializer:AbstractSerializer 
    {
        public Type Type 
        {
            get 
            {
                return typeof(TTime);
            }
        }
        
        public override void WriteObject(Object obj, AbstractHessianOutput abstractHessianOutput) 
        {
           abstractHessianOutput.WriteUTCDate(CDateSerializer.MakeJavaDate(((TTime)obj).value));    
        }
    }
}
