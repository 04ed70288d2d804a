/*
 * Turns a Hessian map into a value of the enum type given at construction. It reads the constant's
 * name from the map's "name" entry and parses it; null and back-reference tags are handled before
 * any map is read.
 */
using System;
using System.Runtime.InteropServices;

namespace hessiancsharp.io
{
    /// <summary> 
    /// Deserializing an enum value.
    /// </summary> 
	[ComVisible(true)]
	public class CEnumDeserializer : AbstractDeserializer
	{
		private System.Type e_type;
		
		public CEnumDeserializer(System.Type type)
		{
			e_type = type;
		}
		
		[ComVisible(true)]
		public override Object ReadObject(AbstractHessianInput abstractHessianInput)
		{
            int tag = abstractHessianInput.ReadMapStart();

            switch (tag)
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

            return ReadMap(abstractHessianInput);
		}

        [ComVisible(true)]
        public override Object ReadMap(AbstractHessianInput abstractHessianInput)
        {
            string name = null;

            while (!abstractHessianInput.IsEnd())
            {
                string key = abstractHessianInput.ReadString();
                // Values under other keys are still read, so the stream stays aligned on the next
                // key.
                if (key.Equals("name"))
                    name = abstractHessianInput.ReadString();
                else
                    abstractHessianInput.ReadObject();
            }

            abstractHessianInput.ReadMapEnd();

            // Parsing is case-sensitive; e.g. a "name" of "SUBSCRIBE" with EventType gives
            // EventType.SUBSCRIBE, and if no "name" entry arrived, name stays null and Enum.Parse
            // throws.
            Object value = Enum.Parse(e_type, name, false);

            abstractHessianInput.AddRef(value);

            return value;
        }
    }
}
