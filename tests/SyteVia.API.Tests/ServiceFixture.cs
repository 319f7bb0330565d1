using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using SyteVia.API.Common.Data;
using Xunit;

namespace SyteVia.API.Tests
{
	/// <summary>
	/// Starts the services as Program does, on a free loopback port, over a copy of the tests'
	/// catalogue in a folder of its own, so that downloads.log lands there.
	/// </summary>
	public class ServiceFixture : IDisposable
	{
		public const string Key = "test-key";
		public const string UserToken = "11111111-2222-3333-4444-555555555555";

		private List<ServiceHost> _Hosts;

		public ServiceFixture()
		{
			Folder = Path.Combine(Path.GetTempPath(), "sytevia-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Folder);
			File.Copy(Path.Combine(AppContext.BaseDirectory, "catalog.xml"), Path.Combine(Folder, "catalog.xml"));
			Catalog = Catalog.Load(Path.Combine(Folder, "catalog.xml"));

			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			BaseAddress = "http://127.0.0.1:" + port + "/";
			_Hosts = Program.Start(Catalog, BaseAddress);
		}

		public string Folder { get; private set; }
		public string BaseAddress { get; private set; }
		public Catalog Catalog { get; private set; }

		/// <summary>
		/// A client channel to the service at that address.
		/// </summary>
		public T Channel<T>(string address)
		{
			return new ChannelFactory<T>(new BasicHttpBinding(), new EndpointAddress(BaseAddress + address)).CreateChannel();
		}

		public void Dispose()
		{
			foreach (ServiceHost host in _Hosts)
				host.Close();
			Directory.Delete(Folder, true);
		}
	}

	[CollectionDefinition("services")]
	public class ServiceCollection : ICollectionFixture<ServiceFixture>
	{
	}
}
