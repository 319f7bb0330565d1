// Stand-in for WCF's System.ServiceModel.ServiceHost, which the client-only .NET WCF packages
// lack. It serves a singleton service object over HTTP with HttpListener: each SOAP POST is
// dispatched by its SOAPAction header to the contract method whose OperationContract Action
// matches, the request is read and the reply written with TypedMessageConverter and the
// XmlSerializer format, and the binding's own message encoder. An exception from the service
// becomes a SOAP fault with its message and HTTP status 500.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Threading.Tasks;

namespace System.ServiceModel
{
	/// <summary>
	/// Hosts one service object at endpoints under its base address.
	/// </summary>
	public class ServiceHost
	{
		#region Types

		/// <summary>
		/// One operation of a contract, found by its Action.
		/// </summary>
		private class Operation
		{
			public MethodInfo Method;
			public TypedMessageConverter Request;
			public TypedMessageConverter Reply;
			public string ReplyAction;
		}

		/// <summary>
		/// One contract at one address.
		/// </summary>
		private class Endpoint
		{
			public HttpListener Listener;
			public MessageEncoder Encoder;
			public MessageVersion Version;
			public Dictionary<string, Operation> Operations = new Dictionary<string, Operation>();
		}

		#endregion

		private const string FaultAction = "http://schemas.microsoft.com/net/2005/12/windowscommunicationfoundation/dispatcher/fault";

		private object _Service;
		private Uri _BaseAddress;
		private List<Endpoint> _Endpoints = new List<Endpoint>();

		public ServiceHost(object singletonInstance, params Uri[] baseAddresses)
		{
			_Service = singletonInstance;
			_BaseAddress = baseAddresses[0];
		}

		/// <summary>
		/// Adds the contract at the address, relative to the base address.
		/// </summary>
		public void AddServiceEndpoint(Type implementedContract, Binding binding, string address)
		{
			string contractNamespace = implementedContract.GetCustomAttribute<ServiceContractAttribute>().Namespace;
			Endpoint endpoint = new Endpoint();
			endpoint.Encoder = binding.CreateBindingElements().Find<MessageEncodingBindingElement>().CreateMessageEncoderFactory().Encoder;
			endpoint.Version = binding.MessageVersion;
			foreach (MethodInfo method in implementedContract.GetMethods())
			{
				OperationContractAttribute contract = method.GetCustomAttribute<OperationContractAttribute>();
				if (contract == null)
					continue;
				XmlSerializerFormatAttribute format = new XmlSerializerFormatAttribute();
				Operation operation = new Operation();
				operation.Method = method;
				operation.ReplyAction = contract.ReplyAction;
				ParameterInfo[] parameters = method.GetParameters();
				if (parameters.Length > 0)
					operation.Request = TypedMessageConverter.Create(parameters[0].ParameterType, contract.Action, contractNamespace, format);
				operation.Reply = TypedMessageConverter.Create(method.ReturnType, contract.ReplyAction, contractNamespace, format);
				endpoint.Operations[contract.Action] = operation;
			}

			string prefix = new Uri(_BaseAddress, address).AbsoluteUri;
			endpoint.Listener = new HttpListener();
			endpoint.Listener.Prefixes.Add(prefix.EndsWith("/") ? prefix : prefix + "/");
			_Endpoints.Add(endpoint);
		}

		public void Open()
		{
			foreach (Endpoint endpoint in _Endpoints)
			{
				endpoint.Listener.Start();
				Listen(endpoint);
			}
		}

		public void Close()
		{
			foreach (Endpoint endpoint in _Endpoints)
			{
				endpoint.Listener.Close();
			}
		}

		private async void Listen(Endpoint endpoint)
		{
			while (endpoint.Listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = await endpoint.Listener.GetContextAsync();
				}
				catch (Exception)
				{
					return;
				}
				_ = Task.Run(delegate { Dispatch(endpoint, context); });
			}
		}

		/// <summary>
		/// Answers one request with the operation's reply, or with a fault.
		/// </summary>
		private void Dispatch(Endpoint endpoint, HttpListenerContext context)
		{
			Message reply;
			int status = 200;
			try
			{
				string action = (context.Request.Headers["SOAPAction"] ?? string.Empty).Trim('"');
				Operation operation;
				if (context.Request.HttpMethod != "POST" || !endpoint.Operations.TryGetValue(action, out operation))
					throw new InvalidOperationException("No operation answers the action '" + action + "'.");

				object[] arguments = new object[0];
				if (operation.Request != null)
				{
					Message request = endpoint.Encoder.ReadMessage(context.Request.InputStream, int.MaxValue, context.Request.ContentType);
					arguments = new object[] { operation.Request.FromMessage(request) };
				}
				object result;
				try
				{
					result = operation.Method.Invoke(_Service, arguments);
				}
				catch (TargetInvocationException e)
				{
					throw e.InnerException;
				}
				reply = operation.Reply.ToMessage(result, endpoint.Version);
			}
			catch (Exception e)
			{
				status = 500;
				reply = Message.CreateMessage(endpoint.Version, new FaultCode("Receiver"), e.Message, FaultAction);
			}

			try
			{
				// The action goes by the reply's own shape; BasicHttpBinding carries no addressing header.
				reply.Headers.Action = null;
				using (MemoryStream body = new MemoryStream())
				{
					endpoint.Encoder.WriteMessage(reply, body);
					context.Response.StatusCode = status;
					context.Response.ContentType = endpoint.Encoder.ContentType;
					context.Response.ContentLength64 = body.Length;
					body.Position = 0;
					body.CopyTo(context.Response.OutputStream);
				}
				context.Response.Close();
			}
			catch (Exception)
			{
				context.Response.Abort();
			}
		}
	}
}
