/*
 * Hessian deserializer for TDate. ReadObject and ReadMap both read the next value from the stream,
 * return null for a Hessian null, and otherwise cast the value to DateTime and wrap it.
 */
using System;
using hessiancsharp.io;
using Com.Zaltetia.Xpro.Apiservice;
using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.ApiImpl
{
    internal class TDateDeserializer:AbstractDeserializer 
    {
        public Type Type 
        {
            get 
            {
                return typeof(TDate);
            }
        }
        
        public override Object ReadObject(AbstractHessianInput abstractHessianInput) 
        {
           return (TDate)ReadMap(abstractHessianInput);   
        }
        
        public override Object ReadMap(AbstractHessianInput abstractHessianInput) 
        {
           Object obj=abstractHessianInput.ReadObject();
           
           if(obj==null)
           {
              return null;
           }
           
           return new TDate((DateTime)obj);      
        }
        
        /// <summary>
        /// Reads exactly intLength values through ReadMap, then consumes the list end marker. A
        /// negative intLength makes the array allocation throw OverflowException, and a
        /// non-DateTime element throws InvalidCastException.
        /// </summary>
        public override Object ReadList(AbstractHessianInput abstractHessianInput, int intLength) 
        {
           TDate[] arr= new TDate[intLength];
           
           for(int i=0;i<arr.Length;i++) 
           {
               arr[i] = (TDate)ReadMap(abstractHessianInput);
           }
           
           abstractHessianInput.ReadListEnd();
           return arr;
        }
    }
}
