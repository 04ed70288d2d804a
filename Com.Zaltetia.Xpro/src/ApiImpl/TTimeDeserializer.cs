/*
 * Hessian deserializer for TTime. ReadObject defers to ReadMap, which reads the next value,
 * returns null for a Hessian null, and otherwise casts it to DateTime and wraps it.
 */
using System;
using hessiancsharp.io;
using Com.Zaltetia.Xpro.Apiservice;
using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.ApiImpl
{
    internal class TTimeDeserializer:AbstractDeserializer 
    {
        public Type Type 
        {
            get 
            {
                return typeof(TTime);
            }
        }
        
        public override Object ReadObject(AbstractHessianInput abstractHessianInput) 
        {
           return  (TTime) ReadMap(abstractHessianInput);          
        }
        
        public override Object ReadMap(AbstractHessianInput abstractHessianInput) 
        {
           Object obj=abstractHessianInput.ReadObject();
           
           if(obj==null)
           {
              return null;
           }
           
           return new TTime((DateTime)obj);      
        }
        
        /// <summary>
        /// Reads exactly intLength values through ReadMap, then consumes the list end marker. A
        /// negative intLength makes the allocation throw OverflowException, and a non-DateTime
        /// element throws InvalidCastException.
        /// </summary>
        public override Object ReadList(AbstractHessianInput abstractHessianInput, int intLength) 
        {
           TTime[] arr= new TTime[intLength];
           
           for(int i=0;i<arr.Length;i++) 
           {
               arr[i] = (TTime)ReadMap(abstractHessianInput);
           }
           
           abstractHessianInput.ReadListEnd();
           return arr;
        }
    }
}
