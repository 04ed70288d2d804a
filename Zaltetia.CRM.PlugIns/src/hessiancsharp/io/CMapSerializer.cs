/*
 * Writes an IDictionary as a Hessian map of alternating keys and values, each written through the
 * output's WriteObject so nested values get their own serializers.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
namespace hessiancsharp.io
{
    /// <summary> 
    /// Serializing a Hashtable/Map.
    /// </summary> 
    [ComVisible(true)]
    public class CMapSerializer : AbstractSerializer
    {


        [ComVisible(true)]
        public override void WriteObject(Object obj, AbstractHessianOutput abstractHessianOutput)
        {
            // When AddRef returns true, nothing more is written for this object.
            if (abstractHessianOutput.AddRef(obj))
                return;

            IDictionary map = (IDictionary)obj;
            Type cl = obj.GetType();

            // A plain Hashtable gets no type name; any other dictionary is tagged with its short
            // class name, e.g. "SortedList", not the namespace-qualified name.
            if (cl.Equals(typeof(System.Collections.Hashtable)))
                abstractHessianOutput.WriteMapBegin(null);
            else
                abstractHessianOutput.WriteMapBegin(cl.Name);

            IDictionaryEnumerator iterator = map.GetEnumerator();

            while (iterator.MoveNext())
            {
                Object key = iterator.Key;

                abstractHessianOutput.WriteObject(key);

                Object value = iterator.Value;

                abstractHessianOutput.WriteObject(value);
            }

            abstractHessianOutput.WriteMapEnd();
        }
    }
}
