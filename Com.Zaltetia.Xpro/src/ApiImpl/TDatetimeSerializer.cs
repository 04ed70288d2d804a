/*
 * Hessian serializer for TDatetime. It converts the wrapped DateTime with
 * CDateSerializer.MakeJavaDate and writes it as a UTC date, the same way TDate and TTime are
 * written.
 */
using System;
using hessiancsharp.io;
using Com.Zaltetia.Xpro.Apiservice;
using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.ApiImpl
{
    internal class TDatetimeSerializer:AbstractSerializer 
    {
        public Type Type 
        {
            get 
            {
                return typeof(TDatetime);
            }
        }
        
        public override void WriteObject(Object obj, AbstractHessianOutput abstractHessianOutput) 
        {
           abstractHessianOutput.WriteUTCDate(CDateSerializer.MakeJavaDate(((TDatetime)obj).value));    
        }
    }
}
