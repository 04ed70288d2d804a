/*
 * A remoting RealProxy that stands in for a service interface and forwards its calls to a Burlap
 * endpoint at a URI. Invoke resolves each intercepted call to a method on the proxied type. It
 * answers Equals, GetHashCode, ToString, GetType and GetBurlapURL locally from the URI and type,
 * and sends every other call through CBurlapMethodCaller. CanCastTo and TypeName let the
 * transparent proxy act as the proxied type, although the base is built for IBurlapProxyStandard.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Remoting.Messaging;

namespace burlapcsharp.client
{
	internal class CBurlapProxyStandardImpl : RealProxy, IRemotingTypeInfo, IBurlapProxyStandard
	{
		private Type m_proxyType;
		private CBurlapMethodCaller m_methodCaller;

		public CBurlapProxyStandardImpl(Type proxyType, CBurlapProxyFactory burlapProxyFactory, Uri uri) : base(typeof(IBurlapProxyStandard))
		{
			m_proxyType = proxyType;
			m_methodCaller = new CBurlapMethodCaller(burlapProxyFactory, uri);
		}

		[ComVisibleAttribute(true)]
		public override IMessage Invoke(IMessage msg)
		{
			IMethodCallMessage methodCallMessage = new MethodCallMessageWrapper((IMethodCallMessage)msg);
			// The lookup uses argument types from GetArgTypes and can return null, which the else
			// branch below handles.
			MethodInfo methodInfo = GetMethodInfoForMethodBase(methodCallMessage);
			Type[] argTypes = CBurlapMethodCaller.GetArgTypes(methodCallMessage.Args);

			Object retVal = null;
			if(methodInfo != null)
			{
				//
				// specielle Methoden die auch das Proxy-Object unterstuetzen muss
				//
				if(methodInfo.Name.Equals("Equals") && argTypes != null && argTypes.Length == 1 && argTypes[0].IsAssignableFrom(typeof(Object)))
				{
					Object oParam0 = methodCallMessage.Args[0];

					if(oParam0 == null)
						retVal = false;
					else
					{
						// Equality is by endpoint: a CBurlapProxy argument is equal when its URI
						// equals this proxy's URI, and any other argument gives false.
						if(oParam0.GetType().Equals(typeof(CBurlapProxy)) || oParam0.GetType().IsAssignableFrom(typeof(CBurlapProxy)))
						{
							retVal = m_methodCaller.URI.Equals(((CBurlapProxy)oParam0).URI);
						}
						else
						{
							retVal = false;
						}
					}
				}
				else if(methodInfo.Name.Equals("GetHashCode") && argTypes.Length == 0)
					retVal = m_methodCaller.URI.GetHashCode();
				else if(methodInfo.Name.Equals("GetBurlapURL"))
					retVal = m_methodCaller.URI.ToString();
				else if(methodInfo.Name.Equals("ToString") && argTypes.Length == 0)
					retVal = "[BurlapProxy " + m_methodCaller.URI + "]";
				else if(methodInfo.Name.Equals("GetType") && argTypes.Length == 0)
					retVal = m_proxyType;
				else
				{
					// normaler Methodenaufruf
					retVal = m_methodCaller.DoBurlapMethodCall(methodCallMessage.Args, methodInfo);
				}
			}
			else
			{
				// Without a resolved MethodInfo only GetType is answered, and any other call
				// returns null.
				if(methodCallMessage.MethodName.Equals("GetType") && methodCallMessage.ArgCount == 0)
					retVal = m_proxyType;
			}

			// create the reply message
			return new ReturnMessage(retVal, methodCallMessage.Args, methodCallMessage.ArgCount, methodCallMessage.LogicalCallContext, methodCallMessage);
		}

		[ComVisibleAttribute(true)]
		public bool CanCastTo(Type fromType, Object obj)
		{
			// Lets casts of the transparent proxy succeed for the proxied type and for any base
			// type or interface it is assignable to.
			return (fromType.Equals(m_proxyType) || fromType.IsAssignableFrom(m_proxyType));
		}

		[ComVisibleAttribute(true)]
		public string TypeName
		{
			[ComVisibleAttribute(true)]
			get
			{
				return m_proxyType.Name;
			}
			[ComVisibleAttribute(true)]
			set
			{
			}
		}

		private MethodInfo GetMethodInfoForMethodBase(IMethodCallMessage methodMessage)
		{
			return m_proxyType.GetMethod(methodMessage.MethodName, CBurlapMethodCaller.GetArgTypes(methodMessage.Args));
		}
	}
}
