using System;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;


namespace hessiancsharp.io
{
    /// <summary>
    /// CHessian serializer for all types which can be represented as string by ToString().
    /// Minimalistic for client-usage with server compatibility (with Hessian Java Server).
    /// Is encapsulated in a Map (openSquare 'M' +typename)
    /// with a single attribute "value" (toString'ed string value)
    /// </summary>
	[ComVisible(true)]
	public class CStringValueSerializer : AbstractSerializer
    {


        [ComVisible(true)]
        public override void WriteObject(Object obj, AbstractHessianOutput abstractHessianOutput)
        {
            // Null goes out as a plain null, not as a map.
            if (obj == null)
            {
                abstractHessianOutput.WriteNull();
                return;
            }

            // Written as a map typed with the full type name and one "value" entry holding
            // ToString(); no reference is recorded, so repeats are written in full.
            abstractHessianOutput.WriteMapBegin(obj.GetType().FullName);
            abstractHessianOutput.WriteString("value");
            abstractHessianOutput.WriteString(obj.ToString());
            abstractHessianOutput.WriteMapEnd();
        }
    }
}
