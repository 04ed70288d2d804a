// Stand-in for the Zaltetia mailing platform server (the "XproServer"): an HttpListener on 127.0.0.1 that answers
// GET on any path with 200, SOAP rpc/encoded calls at /api/{Service} and Hessian calls at /hessianapi/{Service}.
// Both transports reach the same service objects (Services.cs); the wire format is written and read with the API's own
// proxy metadata (SOAP) and its T* Hessian (de)serializers. Start: mono XproServer.exe PORT DATAFILE
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using hessiancsharp.io;
using hessiancsharp.server;

namespace XproServer
{
    /// <summary>
    /// Main builds a Server and then sleeps forever, so the process runs until it is killed. The
    /// Server loads the data file into one Platform and creates one object per service, keyed by
    /// its class name. Each key is paired with the API type named key + "Soap" that derives from
    /// SoapHttpClientProtocol. A background thread accepts connections and hands each one to the
    /// thread pool. Every POST call runs under a lock on the Platform, so calls run one at a time,
    /// and the store is saved while that lock is still held. Soap caches one importer per proxy and
    /// one request and response serializer pair per method. Errors in a SOAP call come back as a
    /// soap:Fault with status 500; any other exception becomes a 500 with the exception text as
    /// plain text.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: mono XproServer.exe PORT DATAFILE");
                return 2;
            }
            using (Server s = Server.Start(port, args[1]))
            {
                Console.WriteLine("XproServer listening on " + s.Url + " (data file " + args[1] + ")");
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }

    public class Server : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, object> services;
        private readonly Dictionary<string, Type> proxies;
        public readonly Platform Platform;
        public readonly string Url;

        private Server(int port, string dataFile)
        {
            Platform = new Platform(Store.Load(dataFile));
            services = new object[] { new CoreService(Platform), new ListService(Platform), new PropertyService(Platform), new RecipientService(Platform),
                new Mailing5Service(Platform), new Bounce2Service(Platform), new DataAccessService(Platform), new ReportingService(Platform) }
                .ToDictionary(s => s.GetType().Name);
            // The API's proxy class of each service (…ServiceSoap) carries the SOAP metadata the client uses.
            Assembly api = typeof(Com.Zaltetia.Xpro.Api.Session).Assembly;
            proxies = services.Keys.ToDictionary(n => n, n => api.GetTypes().Single(t => t.Name == n + "Soap" && typeof(SoapHttpClientProtocol).IsAssignableFrom(t)));
            Url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Url);
        }

        public static Server Start(int port, string dataFile)
        {
            Server s = new Server(port, dataFile);
            s.listener.Start();
            new Thread(s.Loop) { IsBackground = true }.Start();
            return s;
        }

        public void Dispose() => listener.Close();

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext c;
                try { c = listener.GetContext(); } catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(c));
            }
        }

        private void Handle(HttpListenerContext c)
        {
            int status = 200;
            string type = "text/xml; charset=utf-8";
            byte[] body;
            try
            {
                string[] path = c.Request.Url.AbsolutePath.Trim('/').Split('/');
                if (c.Request.HttpMethod == "GET")
                {
                    body = Encoding.UTF8.GetBytes("Zaltetia mailing platform (XproServer stand-in)\n");
                    type = "text/plain; charset=utf-8";
                }
                else if (c.Request.HttpMethod == "POST" && path.Length == 2 && services.TryGetValue(path[1], out object service) && (path[0] == "api" || path[0] == "hessianapi"))
                {
                    MemoryStream input = new MemoryStream();
                    c.Request.InputStream.CopyTo(input);
                    input.Position = 0;
                    lock (Platform)
                    {
                        if (path[0] == "api")
                            body = Soap.Handle(service, proxies[path[1]], input, out status);
                        else
                        {
                            MemoryStream output = new MemoryStream();
                            new CHessianSkeleton(service.GetType(), service).invoke(new CHessianInput(input) { SerializerFactory = HessianTypes.Factory },
                                new CHessianOutput(output) { SerializerFactory = HessianTypes.Factory });
                            body = output.ToArray();
                            type = "application/x-hessian";
                        }
                        Platform.Store.Save();
                    }
                }
                else
                {
                    status = 404;
                    body = Encoding.UTF8.GetBytes("not found: " + c.Request.HttpMethod + " " + c.Request.Url.AbsolutePath);
                    type = "text/plain; charset=utf-8";
                }
            }
            catch (Exception x)
            {
                status = 500;
                body = Encoding.UTF8.GetBytes(x.ToString());
                type = "text/plain; charset=utf-8";
            }
            try
            {
                c.Response.StatusCode = status;
                c.Response.ContentType = type;
                c.Response.ContentLength64 = body.Length;
                c.Response.OutputStream.Write(body, 0, body.Length);
                c.Response.Close();
            }
            catch (Exception) { }
        }
    }

    /// <summary>SOAP 1.1 rpc/encoded: the request and response are read and written with XmlSerializers built from the
    /// proxy method the way System.Web.Services builds them on the client (SoapReflectionImporter with the binding's
    /// encoded-types namespace and the SoapInclude types, members from the parameters and the return value).</summary>
    public static class Soap
    {
        private const string Env = "http://schemas.xmlsoap.org/soap/envelope/", Enc = "http://schemas.xmlsoap.org/soap/encoding/";
        private static readonly Dictionary<Type, SoapReflectionImporter> importers = new Dictionary<Type, SoapReflectionImporter>();
        private static readonly Dictionary<MethodInfo, XmlSerializer[]> serializers = new Dictionary<MethodInfo, XmlSerializer[]>();

        public static byte[] Handle(object service, Type proxy, Stream input, out int status)
        {
            status = 200;
            string name = null;
            try
            {
                XmlReader r = XmlReader.Create(input, new XmlReaderSettings { IgnoreWhitespace = true });
                r.MoveToContent();
                r.ReadStartElement("Envelope", Env);
                r.MoveToContent();
                if (r.LocalName == "Header" && r.NamespaceURI == Env) r.Skip();
                r.ReadStartElement("Body", Env);
                r.MoveToContent();
                name = r.LocalName;
                MethodInfo pm = proxy.GetMethods().FirstOrDefault(m => m.Name == name && m.IsDefined(typeof(SoapRpcMethodAttribute), false));
                MethodInfo sm = service.GetType().GetMethod(name);
                if (pm == null || sm == null) throw new InvalidOperationException("no such operation: " + proxy.Name.Replace("Soap", "") + "." + name);
                XmlSerializer[] ser = Serializers(proxy, pm);
                object[] args = (object[])ser[0].Deserialize(r, Enc);
                object result;
                try { result = sm.Invoke(service, args); }
                catch (TargetInvocationException x) { throw x.InnerException; }
                return Envelope(w => ser[1].Serialize(w, pm.ReturnType == typeof(void) ? new object[0] : new[] { result }, null, Enc), true);
            }
            catch (Exception x)
            {
                status = 500;
                Console.Error.WriteLine("fault in " + proxy.Name + "." + name + ": " + x);
                return Envelope(w =>
                {
                    w.WriteStartElement("soap", "Fault", Env);
                    w.WriteElementString("faultcode", "soap:Server");
                    w.WriteElementString("faultstring", x.Message);
                    w.WriteEndElement();
                }, false);
            }
        }

        private static byte[] Envelope(Action<XmlWriter> body, bool encoded)
        {
            MemoryStream ms = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartDocument();
                w.WriteStartElement("soap", "Envelope", Env);
                w.WriteAttributeString("xmlns", "soapenc", null, Enc);
                w.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                w.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                w.WriteStartElement("soap", "Body", Env);
                if (encoded) w.WriteAttributeString("soap", "encodingStyle", Env, Enc);
                body(w);
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return ms.ToArray();
        }

        private static XmlSerializer[] Serializers(Type proxy, MethodInfo m)
        {
            if (serializers.TryGetValue(m, out XmlSerializer[] s)) return s;
            if (!importers.TryGetValue(proxy, out SoapReflectionImporter imp))
            {
                string ns = ((System.Web.Services.WebServiceBindingAttribute)proxy.GetCustomAttributes(typeof(System.Web.Services.WebServiceBindingAttribute), false)[0]).Namespace;
                imp = importers[proxy] = new SoapReflectionImporter(ns.EndsWith("/") ? ns + "encodedTypes" : ns + "/encodedTypes");
                imp.IncludeTypes(proxy);
                foreach (MethodInfo pm in proxy.GetMethods()) imp.IncludeTypes(pm);
            }
            SoapRpcMethodAttribute rpc = (SoapRpcMethodAttribute)m.GetCustomAttributes(typeof(SoapRpcMethodAttribute), false)[0];
            XmlReflectionMember[] inMembers = m.GetParameters().Select(p => new XmlReflectionMember
            {
                MemberName = p.Name, MemberType = p.ParameterType, XmlAttributes = new XmlAttributes(p), SoapAttributes = new SoapAttributes(p)
            }).ToArray();
            XmlReflectionMember[] outMembers = m.ReturnType == typeof(void) ? new XmlReflectionMember[0] : new[] { new XmlReflectionMember
            {
                MemberName = m.Name + "Result", MemberType = m.ReturnType, IsReturnValue = true,
                XmlAttributes = new XmlAttributes(m.ReturnTypeCustomAttributes), SoapAttributes = new SoapAttributes(m.ReturnTypeCustomAttributes)
            } };
            XmlMembersMapping req = imp.ImportMembersMapping(m.Name, rpc.RequestNamespace, inMembers, true, true);
            XmlMembersMapping resp = imp.ImportMembersMapping(m.Name + "Response", rpc.ResponseNamespace, outMembers, true, true);
            return serializers[m] = XmlSerializer.FromMappings(new XmlMapping[] { req, resp });
        }
    }

    /// <summary>The T* wire types registered the way the API's HessianSession registers them.</summary>
    public static class HessianTypes
    {
        public static readonly CSerializerFactory Factory = Create();

        private static CSerializerFactory Create()
        {
            CSerializerFactory f = new CSerializerFactory();
            Assembly api = typeof(Com.Zaltetia.Xpro.Api.Session).Assembly;
            foreach (Type t in new[] { typeof(Com.Zaltetia.Xpro.Api.TInteger), typeof(Com.Zaltetia.Xpro.Apiservice.TString), typeof(Com.Zaltetia.Xpro.Api.TDatetime),
                typeof(Com.Zaltetia.Xpro.Api.TDate), typeof(Com.Zaltetia.Xpro.Api.TTime), typeof(Com.Zaltetia.Xpro.Api.TDouble), typeof(Com.Zaltetia.Xpro.Api.TBoolean) })
            {
                object New(string kind) => Activator.CreateInstance(api.GetType("Com.Zaltetia.Xpro.ApiImpl." + t.Name + kind, true), true);
                f.AddDeserializer(t.MakeArrayType(), "com.zaltetia.xpro.apiservice." + t.Name, (AbstractDeserializer)New("Deserializer"));
                f.AddDeserializer(t, "[com.zaltetia.xpro.apiservice." + t.Name, (AbstractDeserializer)New("Deserializer"));
                f.AddSerializer(t, (AbstractSerializer)New("Serializer"));
            }
            return f;
        }
    }
}
