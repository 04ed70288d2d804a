/*
 * Reads a Hessian map into an IDictionary. ReadObject dispatches on the opening tag, returning
 * null for 'N', a stored object for 'R', throwing for 'r', and otherwise handing the entries to
 * ReadMap.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace hessiancsharp.io
{
    /// <summary> 
    /// Deserializing a Hashtable/Map.
    /// </summary> 
    [ComVisible(true)]
    public class CMapDeserializer : AbstractDeserializer
    {
        private System.Type m_type;

        public CMapDeserializer(System.Type type)
        {
            m_type = type;
        }

        [ComVisible(true)]
        public override Object ReadMap(AbstractHessianInput abstractHessianInput)
        {
            IDictionary map;

            // Each branch creates a Hashtable, so the returned map is a Hashtable whatever m_type
            // holds, including null.
            if (m_type == null || (m_type.IsInterface && typeof(System.Collections.IDictionary).IsAssignableFrom(m_type)))
            {
                map = (IDictionary)new Hashtable();
            }
            else if (m_type.Equals(typeof(Hashtable)))
            {
                map = (IDictionary)new Hashtable();
            }
            else
            {
                map = (IDictionary)new Hashtable();
            }

            // The map is registered before its entries are read, so an entry that refers back to
            // this map can resolve to it.
            abstractHessianInput.AddRef(map);

            while (!abstractHessianInput.IsEnd())
            {
                Object key = abstractHessianInput.ReadObject();
                Object value = abstractHessianInput.ReadObject();

                // For duplicate keys the first value is kept; later values are read but dropped.
                if (!map.Contains(key))
                    map.Add(key, value);
            }

            abstractHessianInput.ReadEnd();

            return map;
        }


        [ComVisible(true)]
        public override Object ReadObject(AbstractHessianInput abstractHessianInput)
        {
            int code = abstractHessianInput.ReadMapStart();

            switch (code)
            {
                case 'N':
                    {
                        return null;
                    }
                case 'R':
                    {
                        return abstractHessianInput.ReadRef();
                    }
                case 'r':
                    {
                        throw new CHessianException("remote type is not implemented!");
                    }
            }

            // Any other tag is taken as the start of map entries.
            return ReadMap(abstractHessianInput);
        }
    }
}
