/*
 * Hessian deserializer for TDatetime. ReadObject defers to ReadMap, which reads the next value,
 * returns null for a Hessian null, and otherwise casts it to DateTime and wraps it.
 */
using System;
using hessiancsharp.io;
using Com.Zaltetia.Xpro.Apiservice;
using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.ApiImpl
{
    internal class TDatetimeDeserializer:AbstractDeserializer 
    {
        public Type Type 
        {
            get 
            {
                return typeof(TDatetime);
            }
        }
        
        public override Object ReadObject(AbstractHessianInput abstractHessianInput) 
        {
           return (TDatetime)ReadMap(abstractHessianInput);   
        }
        
        public override Object ReadMap(AbstractHessianInput abstractHessianInput) 
        {
           Object obj=abstractHessianInput.ReadObject();
           
           if(obj==null)
           {
              return null;
           }
           
           return new TDatetime((DateTime)obj);      
        }
        
        /// <summary>
        /// Reads exactly intLength values through ReadMap, then consumes the list end marker. A
        /// negative intLength makes the array allocation throw OverflowException, and null values
        /// stay null entries.
        /// </summary>
        public override Object ReadList(AbstractHessianInput abstractHessianInput, int intLength) 
        {
           TDatetime[] arr= new TDatetime[intLength];
           
           for(int i=0;i<arr.Length;i++) 
           {
               arr[i] = (TDatetime)ReadMap(abstractHessianInput);
           }
           
           abstractHessianInput.ReadListEnd();
           return arr;
        }
    }
}
