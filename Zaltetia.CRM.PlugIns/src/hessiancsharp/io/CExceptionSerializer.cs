/*
 * Serializes exceptions with a field list built once, by reflection, from System.Exception; the
 * constructor stores that list and GetSerializableFieldList hands it back on each call.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Reflection.Emit;
using System.Security.Permissions;

using System.Runtime.InteropServices;

namespace hessiancsharp.io
{
    /// <summary>
    /// CHessian serializer for exceptions
    /// </summary>
	[ComVisible(true)]
	public class CExceptionSerializer : CObjectSerializer
    {
		public CExceptionSerializer() : base(typeof(Exception))
		{
            // Replaces the empty list from the field initializer, which runs before this body.
            m_serFields = GetSerializableFields();
		}
		
        private ArrayList m_serFields = new ArrayList();

		/// <summary>
		/// get all serializable fields in class and base classes
		/// </summary>
		/// <returns>ArrayList of FieldInfo-objects representing the found fields</returns>
        [ComVisible(true)]
		public static ArrayList GetSerializableFields()
		{
            Type classType = typeof(Exception);
            ArrayList serFields = new ArrayList();

            // DeclaredOnly limits the result to fields declared on System.Exception itself, public
            // or not; fields added by derived exception types are not included.
            FieldInfo[] fields = classType.GetFields(System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetField);

            // IntPtr fields are skipped, and the Contains check keeps a field from being added
            // twice.
            if (fields != null)
				for (int i = 0; i < fields.Length; i++)
                    if (!serFields.Contains(fields[i]) && fields[i].FieldType != typeof(IntPtr))
                        serFields.Add(fields[i]);
			
			return serFields;
		}

        [ComVisible(true)]
        public override ArrayList GetSerializableFieldList()
        {
            return m_serFields;
        }
    }
}
