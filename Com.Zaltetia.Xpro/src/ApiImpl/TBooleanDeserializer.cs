/*
 * Turns Hessian input into TBoolean values for the hessiancsharp deserializer. ReadObject and
 * ReadList both pass each value through ReadMap, which reads one object from the stream and wraps
 * it. ReadList fills an array of the given length before it consumes the list's end marker.
 */
using System;
using hessiancsharp.io;
using Com.Zaltetia.Xpro.Apiservice;
using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.ApiImpl
{
    /// <summary>
    /// Reads Hessian booleans into TBoolean; a wire null gives null.
    /// </summary>
    internal class TBooleanDeserializer:AbstractDeserializer 
    {
        public Type Type 
        {
            get 
            {
                return typeof(TBoolean);
            }
        }
        
        public override Object ReadObject(AbstractHessianInput abstractHessianInput) 
        {
           return (TBoolean)ReadMap(abstractHessianInput);
        }
        
        public override Object ReadMap(AbstractHessianInput abstractHessianInput) 
        {
           Object obj=abstractHessianInput.ReadObject();
           
           if(obj==null)
           {
              return null;
           }
           
           // A wire value that is not a boolean makes this unboxing cast throw
           // InvalidCastException.
           return new TBoolean((bool)obj);      
        }
        
        public override Object ReadList(AbstractHessianInput abstractHessianInput, int intLength) 
        {
           // Reads intLength items through ReadMap, so null elements are allowed, then the list
           // end.
           TBoolean[] arr= new TBoolean[intLength];
           
           for(int i=0;i<arr.Length;i++) 
           {
               arr[i] = (TBoolean)ReadMap(abstractHessianInput);
           }
           
           // Consuming the end marker here leaves the stream positioned after the list for the
           // next read.
           abstractHessianInput.ReadListEnd();
           return arr;
        }
    }
}
