/*
 * Hessian deserializer for TString. Each read takes the next value from the stream, returns null
 * for a Hessian null, and otherwise casts it to String and wraps it.
 */
using System;
using hessiancsharp.io;
using Com.Zaltetia.Xpro.Apiservice;
using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.ApiImpl
{
    internal class TStringDeserializer:AbstractDeserializer 
    {
        public Type Type 
        {
            get 
            {
                return typeof(TString);
            }
        }
        
        /// <summary>
        /// Repeats the body of ReadMap rather than calling it; both give the same result for the
        /// same input.
        /// </summary>
        public override Object ReadObject(AbstractHessianInput abstractHessianInput) 
        {
           Object obj=abstractHessianInput.ReadObject();
           
           if(obj==null)
           {
              return null;
           }
           
           return new TString((String)obj);      
        }
        
        public override Object ReadMap(AbstractHessianInput abstractHessianInput) 
        {
           Object obj=abstractHessianInput.ReadObject();
           
           if(obj==null)
           {
              return null;
           }
           
           return new TString((String)obj);      
        }
        
        /// <summary>
        /// Reads exactly intLength values through ReadMap, then consumes the list end marker. A
        /// null entry in the stream becomes a null slot, not an empty TString.
        /// </summary>
        public override Object ReadList(AbstractHessianInput abstractHessianInput, int intLength) 
        {
           TString[] arr= new TString[intLength];
           
           for(int i=0;i<arr.Length;i++) 
           {
               arr[i] = (TString)ReadMap(abstractHessianInput);
           }
           
           abstractHessianInput.ReadListEnd();
           return arr;
        }
    }
}
