/*
 * An ASP.NET HTTP handler that serves Hessian calls. It decodes the request body with
 * CHessianInput and lets a CHessianSkeleton built over the handler's runtime type invoke the
 * target method. The buffered reply is then written with an explicit Content-Length. Any exception
 * becomes a 500 status carrying the exception message.
 */
using System;
using System.IO;
using System.Web;
using System.Web.SessionState;
using hessiancsharp.io;
using System.Runtime.InteropServices;

namespace hessiancsharp.server
{
	[ComVisibleAttribute(true)]
	public class CHessianHandler : IHttpHandler,IRequiresSessionState
	{
		protected CHessianSkeleton m_objectSkeleton = null;
		private HttpContext context;
		protected System.Web.HttpContext Context
		{
			get
			{ 
				return context;
			}
		}

		[ComVisibleAttribute(true)]
		public bool IsReusable
		{
			[ComVisibleAttribute(true)]
			get
			{ 
				return true;
			}
		}

		[ComVisibleAttribute(true)]
		public void ProcessRequest(System.Web.HttpContext ctx)
		{
			try
			{
				this.context = ctx; // set Context

				Stream inputStream = ctx.Request.InputStream;
				// The reply is collected in memory first so its length is known before any bytes
				// are sent.
				MemoryStream memoryOutputStream = new MemoryStream();

				ctx.Response.BufferOutput = true;
				ctx.Response.ContentType="text/xml";

				AbstractHessianInput input = new CHessianInput(inputStream);

				AbstractHessianOutput output = new CHessianOutput(memoryOutputStream);
				// The skeleton is created on the first request and kept, since IsReusable lets
				// ASP.NET reuse this instance.
				if(m_objectSkeleton == null)
				{
					m_objectSkeleton = new CHessianSkeleton(GetType(), this);
				}

				m_objectSkeleton.invoke(input, output);

				byte[] bytes = memoryOutputStream.ToArray();
				int intByteCount = bytes.Length;
				ctx.Response.AppendHeader("Content-Length", intByteCount.ToString());
				ctx.Response.OutputStream.Write(bytes, 0, intByteCount);
			}
			catch(Exception e)
			{
				ctx.Response.StatusCode=500;
				ctx.Response.StatusDescription=e.Message;
			}
		}
	}
}
