/*
 * Hessian deserializer for TInteger. ReadMap reads the next value, returns null for a Hessian
 * null, and otherwise unboxes it as int and wraps it.
 */
using System;
using hessiancsharp.io;
using Com.Zaltetia.Xpro.Apiservice;
using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.ApiImpl
{
    internal class TIntegerDeserializer:AbstractDeserializer 
    {
        public Type Type 
        {
            get 
            {
                return typeof(TInteger);
            }
        }
        
        public override Object ReadObject(AbstractHessianInput abstractHessianInput) 
        {
           return (TInteger)ReadMap(abstractHessianInput);   
        }
        
        public override Object ReadMap(AbstractHessianInput abstractHessianInput) 
        {
           Object obj=abstractHessianInput.ReadObject();
           
           if(obj==null)
           {
              return null;
           }
           
           // Unboxing needs a boxed int exactly; a boxed long or double from the stream throws
           // InvalidCastException.
           return new TInteger((int)obj);      
        }
        
        /// <summary>
        /// Reads exactly intLength values through ReadMap, then consumes the list end marker. A
        /// negative intLength makes the allocation throw OverflowException.
        /// </summary>
        public override Object ReadList(AbstractHessianInput abstractHessianInput, int intLength) 
        {
           TInteger[] arr= new TInteger[intLength];
           
           for(int i=0;i<arr.Length;i++) 
           {
               arr[i] = (TInteger)ReadMap(abstractHessianInput);
           }
           
           abstractHessianInput.ReadListEnd();
           return arr;
        }
    }
}
