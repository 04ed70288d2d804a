using System;
using System.Reflection;
using System.Runtime.InteropServices;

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
	public class CHessianProxy
	{
#region Instance Fields
		private CHessianMethodCaller m_methodCaller;
#endregion
		
		[ComVisible(true)]
		public virtual Uri URI
		{
			// Null when no method caller has been created.
			[ComVisible(true)]
			get { return m_methodCaller?.URI; }
		}
		
		/// <summary>
		/// The serializer factory is passed as null here, whereas CHessianProxyStandardImpl passes
		/// the factory's SerializerFactory.
		/// </summary>
		internal CHessianProxy(CHessianProxyFactory hessianProxyFactory, Uri uri)
		{
			m_methodCaller = new CHessianMethodCaller(hessianProxyFactory,
													  uri, 
													  null);
		}

        /// <summary>
        /// Username and password go to the method caller with the URI; the serializer factory is
        /// passed as null.
        /// </summary>
        internal CHessianProxy(CHessianProxyFactory hessianProxyFactory, Uri uri, string username, string password)
        {
            m_methodCaller = new CHessianMethodCaller(hessianProxyFactory, 
                                                      uri, 
                                                      username,
                                                      password,
                                                      null);
        }

		/// <summary> 
		/// Handles the object invocation.
		/// </summary>
		/// 
		/// <param name="objProxy"> the proxy object to 
		/// </param>
		/// <param name="methodInfo"> the method to call
		/// </param>
		/// <param name="arrMethodArgs"> the arguments to the proxy object
		/// </param>
		[ComVisible(true)]
        public object Invoke(System.Object objProxy,
                             MethodInfo methodInfo,
                             System.Object[] arrMethodArgs)
		{
            // objProxy is not used; the method and its arguments are forwarded as given.
            return m_methodCaller.DoHessianMethodCall(arrMethodArgs, methodInfo);
		}
    }
}
