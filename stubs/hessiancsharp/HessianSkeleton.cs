// Stand-in for the HessianCSharp library (outside code, served by no registry): the server-side skeleton that
// CHessianHandler uses, written from its call site.
using System;
using System.Reflection;
using hessiancsharp.io;

namespace hessiancsharp.server
{
    /// <summary>Reads one call, invokes the method of that name on the service object with the arguments read as
    /// its parameter types, and writes the return value or, if anything fails, a fault.</summary>
    public class CHessianSkeleton
    {
        private readonly Type m_apiType;
        private readonly object m_service;

        public CHessianSkeleton(Type apiType, object service)
        {
            m_apiType = apiType;
            m_service = service;
        }

        public void invoke(AbstractHessianInput input, AbstractHessianOutput output)
        {
            object result;
            try
            {
                string name = input.ReadCall();
                MethodInfo method = m_apiType.GetMethod(name, BindingFlags.Public | BindingFlags.Instance);
                if (method == null) throw new CHessianException("The service has no method named: " + name);
                ParameterInfo[] parameters = method.GetParameters();
                object[] args = new object[parameters.Length];
                for (int i = 0; i < args.Length && !input.IsEnd(); i++) args[i] = input.ReadObject(parameters[i].ParameterType);
                input.ReadEnd();
                result = method.Invoke(m_service, args);
            }
            catch (Exception x)
            {
                if (x is TargetInvocationException && x.InnerException != null) x = x.InnerException;
                output.StartReply();
                output.WriteFault("ServiceException", x.Message);
                output.CompleteReply();
                return;
            }
            output.StartReply();
            output.WriteObject(result);
            output.CompleteReply();
        }
    }
}
