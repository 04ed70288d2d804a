using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Security.Principal;

namespace hessiancsharp.client
{
    /// <summary> 
    /// HessianProxy provides a client proxy using Hessian's remoting 
    /// facility.  Hessian remoting will serialize objects using 
    /// SerializerFactory to establish a relationship with the server 
    /// using a Hessian proxy.
    /// 
    /// <p>Applications will make a proxy because they avoid
    /// the hassle and difficulty of remoting objects with complicated
    /// authentication, networking, or error processing requirements,
    /// such as serializing to a string or using sockets.</p>
    /// </summary>
    [ComVisible(true)]
    [System.Security.SecurityCritical]
    public class CHessianProxyStandardImpl : RealProxy, IRemotingTypeInfo, IHessianProxyStandard
    {
        /// <summary>
        /// Interface the proxy stands for; CanCastTo, TypeName and the GetType calls all answer
        /// with it.
        /// </summary>
        private Type m_proxyType;//proxy interface type
        private CHessianMethodCaller m_methodCaller;//methodcaller
        /// <summary>
        /// Cached once so that IsMethodNameUnique can count overloads without reflecting on every
        /// call.
        /// </summary>
        private MethodInfo[] m_methods;

        /// <summary>
        /// The RealProxy is built over IHessianProxyStandard, not proxyType; casts to proxyType
        /// succeed only through CanCastTo.
        /// </summary>
        public CHessianProxyStandardImpl(Type proxyType, CHessianProxyFactory hessianProxyFactory, Uri uri)
            : base(typeof(IHessianProxyStandard))
        {
            m_proxyType = proxyType;
            m_methodCaller = new CHessianMethodCaller(hessianProxyFactory, uri, hessianProxyFactory.SerializerFactory);
            m_methods = proxyType.GetMethods();
        }

        public CHessianProxyStandardImpl(Type proxyType, CHessianProxyFactory hessianProxyFactory,
                                         Uri uri, string username, string password)
            : base(typeof(IHessianProxyStandard))
        {
            m_proxyType = proxyType;
            m_methodCaller = new CHessianMethodCaller(hessianProxyFactory, uri, username, password, hessianProxyFactory.SerializerFactory);
            m_methods = proxyType.GetMethods();
        }

        /// <summary> 
        /// Handles method calls on the HessianProxy.
        /// </summary> 
        /// <remarks>
        /// Invokes the object with the given parameters. The only methods that
        /// will be passed to this method are those that the associated 
        /// RealProxy.GetTransparentProxy instance "claims" to implement.
        /// an IMethodCallMessage that represents the actual method called
        /// on proxy instance, or represent some other method used to
        /// generate output, such as a constructor.
        /// </remarks>
        /// 
        /// <param name="msg"> method call mesasge</param> 
        /// 
        /// <returns> result of the call </returns> 
        ///
        /// <exception cref="Exception">throws an exception if there is a protocol mismatch</exception>
        [ComVisible(true)]
        public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg)
        {
            IMethodCallMessage callMsg =
                new MethodCallMessageWrapper((IMethodCallMessage)msg);

            // Null when the interface does not declare the called method, as for GetType inherited
            // from object.
            MethodInfo method = GetMethodInfoForMethodBase(callMsg);

            Type[] paramTypes = CHessianMethodCaller.GetArgTypes(callMsg.Args);
            Object returnValue = null;

            // Equals, GetHashCode, GetHessianURL, ToString and GetType are answered locally from
            // the URI and proxy type, without a server round trip; every other declared method
            // goes to the server.
            if (method != null)
            {
                // if the Proxy supplies any of these methods, call it
                if (method.Name.Equals("Equals") && paramTypes != null && paramTypes.Length == 1 && paramTypes[0].IsAssignableFrom(typeof(object)))
                {
                    Object other = callMsg.Args[0];

                    // Equality holds only against a CHessianProxy with the same URI; null or any
                    // other type gives false.
                    if (other == null)
                        returnValue = false;
                    else if (other.GetType().Equals(typeof(CHessianProxy))
                        || other.GetType().IsAssignableFrom(typeof(CHessianProxy)))
                    {
                        returnValue = (m_methodCaller.URI
                                       .Equals(((CHessianProxy)other).URI));
                    }
                    else
                        returnValue = false;
                }
                else if (method.Name.Equals("GetHashCode") && paramTypes.Length == 0)
                    returnValue = m_methodCaller.URI.GetHashCode();
                else if (method.Name.Equals("GetHessianURL"))
                    returnValue = m_methodCaller.URI.ToString();
                else if (method.Name.Equals("ToString") && paramTypes.Length == 0)
                    returnValue = "[HessianProxy " + m_methodCaller.URI + "]";
                else if (method.Name.Equals("GetType") && paramTypes.Length == 0)
                    returnValue = m_proxyType;
                else
                {
                    // Any failure of the remote call propagates out of Invoke; no result message
                    // is built then.
                    returnValue = m_methodCaller.DoHessianMethodCall(callMsg.Args, method);
                }
            }
            else if (callMsg.MethodName.Equals("GetType") && callMsg.ArgCount == 0)
                returnValue = m_proxyType;

            // The incoming arguments are passed back unchanged as the out-argument array.
            return new System.Runtime.Remoting.Messaging.ReturnMessage(returnValue,
                                                   callMsg.Args,
                                                   callMsg.ArgCount,
                                                   callMsg.LogicalCallContext,
                                                   callMsg);
        }

        /// <summary>
        /// Method determines whether the current instance represents the same type as the object passed in. This
        /// method is called when casting a proxy to a specific type. 
        /// </summary>
        /// <param name="fromType">the type being cast to</param>
        /// <param name="obj">unused</param>
        /// <returns>true if the proxy type can be cast to the given type</returns>
        [ComVisible(true)]
        public bool CanCastTo(System.Type fromType, Object obj)
        {
            // Also true for any interface proxyType extends, so callers can cast to a base
            // interface.
            return fromType.Equals(m_proxyType) || fromType.IsAssignableFrom(m_proxyType);
        }

        /// <summary>
        /// Getter and setter for the name of the type represented by this proxy
        /// </summary>
        [ComVisible(true)]
        public string TypeName
        {
            [ComVisible(true)]
            get { return m_proxyType.Name; }
            // Renaming is ignored, so TypeName always reports the short name of the proxy
            // interface.
            [ComVisible(true)]
            set { } //ignore
        }

        /// <summary>
        /// A unique name resolves by name alone, so the argument types don't matter there;
        /// overloads are told apart by the runtime types of the arguments.
        /// </summary>
        private MethodInfo GetMethodInfoForMethodBase(IMethodCallMessage methodMessage)
        {
            if (IsMethodNameUnique(methodMessage.MethodName))
                return m_proxyType.GetMethod(methodMessage.MethodName);
            else
                return m_proxyType.GetMethod(methodMessage.MethodName, CHessianMethodCaller.GetArgTypes(methodMessage.Args));
        }

        private bool IsMethodNameUnique(string name)
        {
            int amount = 0;
            foreach (MethodInfo m in m_methods)
            {
                if (m.Name.Equals(name))
                    amount++;
            }
            // Zero matches also counts as unique, and GetMethod then returns null.
            return amount < 2;
        }
    }
}
