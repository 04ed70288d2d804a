/*
 * Hessian deserializer for TDouble. ReadMap reads the next value, returns null for a Hessian null,
 * and otherwise unboxes it as double and wraps it.
 */
using System;
using hessiancsharp.io;
using Com.Zaltetia.Xpro.Apiservice;
using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.ApiImpl
{
    internal class TDoubleDeserializer:AbstractDeserializer 
    {
        public Type Type 
        {
            get 
            {
                return typeof(TDouble);
            }
        }
        
        public override Object ReadObject(AbstractHessianInput abstractHessianInput) 
        {
           return (TDouble)ReadMap(abstractHessianInput);   
        }
        
        public override Object ReadMap(AbstractHessianInput abstractHessianInput) 
        {
           Object obj=abstractHessianInput.ReadObject();
           
           if(obj==null)
           {
              return null;
           }
           
           // Unboxing needs a boxed double exactly; a boxed int or float from the stream throws
           // InvalidCastException.
           return new TDouble((double)obj);      
        }
        
        /// <summary>
        /// Reads exactly intLength values through ReadMap, then consumes the list end marker. A
        /// negative intLength makes the allocation throw OverflowException.
        /// </summary>
        public override Object ReadList(AbstractHessianInput abstractHessianInput, int intLength) 
        {
           TDouble[] arr= new TDouble[intLength];
           
           for(int i=0;i<arr.Length;i++) 
           {
               arr[i] = (TDouble)ReadMap(abstractHessianInput);
           }
           
           abstractHessianInput.ReadListEnd();
           return arr;
        }
    }
}
