// Stand-in for the HessianCSharp library (outside code, served by no registry): proxy factory and the method
// caller that sends a Hessian 1 call by HTTP POST and reads the reply, written from the fragments in Zaltetia.CRM.PlugIns/src and the API.
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using hessiancsharp.io;

namespace hessiancsharp.client
{
    /// <summary>The interface the transparent proxies are built over; casts to the service type go through
    /// IRemotingTypeInfo.CanCastTo.</summary>
    public interface IHessianProxyStandard { }

    public class CHessianProxyFactory
    {
        public CSerializerFactory SerializerFactory { get; set; } = new CSerializerFactory();

        public object Create(Type type, string url) =>
            new CHessianProxyStandardImpl(type, this, new Uri(url)).GetTransparentProxy();
    }

    public class CHessianMethodCaller
    {
        private readonly Uri m_uri;
        private readonly string m_username, m_password;
        private readonly CSerializerFactory m_serializerFactory;

        public CHessianMethodCaller(CHessianProxyFactory hessianProxyFactory, Uri uri, CSerializerFactory serializerFactory)
            : this(hessianProxyFactory, uri, null, null, serializerFactory) { }

        public CHessianMethodCaller(CHessianProxyFactory hessianProxyFactory, Uri uri, string username, string password, CSerializerFactory serializerFactory)
        {
            m_uri = uri;
            m_username = username;
            m_password = password;
            m_serializerFactory = serializerFactory ?? hessianProxyFactory?.SerializerFactory ?? new CSerializerFactory();
        }

        public Uri URI => m_uri;

        /// <summary>Runtime types of the arguments; a null argument counts as object.</summary>
        public static Type[] GetArgTypes(object[] args)
        {
            Type[] types = new Type[args == null ? 0 : args.Length];
            for (int i = 0; i < types.Length; i++) types[i] = args[i] == null ? typeof(object) : args[i].GetType();
            return types;
        }

        public object DoHessianMethodCall(object[] arrMethodArgs, MethodInfo methodInfo) =>
            Post(m_uri, m_username, m_password, "application/x-hessian",
                 s => new CHessianOutput(s) { SerializerFactory = m_serializerFactory },
                 s => new CHessianInput(s) { SerializerFactory = m_serializerFactory },
                 arrMethodArgs, methodInfo);

        /// <summary>Writes the call (method name, arguments) as the POST body and reads the reply as the
        /// method's return type. A non-2xx answer with a body is still read, so its fault is thrown.</summary>
        internal static object Post(Uri uri, string username, string password, string contentType,
                                    Func<Stream, AbstractHessianOutput> output, Func<Stream, AbstractHessianInput> input,
                                    object[] args, MethodInfo method)
        {
            MemoryStream body = new MemoryStream();
            AbstractHessianOutput o = output(body);
            o.StartCall(method.Name);
            foreach (object arg in args ?? new object[0]) o.WriteObject(arg);
            o.CompleteCall();

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = "POST";
            request.ContentType = contentType;
            request.ContentLength = body.Length;
            if (username != null)
                request.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(username + ":" + password));
            using (Stream rs = request.GetRequestStream()) body.WriteTo(rs);

            WebResponse response;
            try { response = request.GetResponse(); }
            catch (WebException x) when (x.Response != null && x.Response.ContentLength > 0) { response = x.Response; }
            using (response)
            using (Stream rs = new BufferedStream(response.GetResponseStream()))
                return input(rs).ReadReply(method.ReturnType);
        }
    }
}
