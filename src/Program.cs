/*
 * Loads the catalogue, hosts the three services over it, and runs until SIGTERM or Ctrl+C arrives,
 * then closes each host. The catalogue path and base address come from the first two arguments, or
 * else from the defaults below. A catalogue that fails to load ends the run with exit code 1
 * before any host opens. Start builds and opens the hosts, and Host gives each one its endpoint
 * and prints its address.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Threading;
using SyteVia.API.Common.Data;
using SyteVia.API.Services;

namespace SyteVia.API
{
	/// <summary>
	/// Starts the back end: dotnet run --project src -- [catalogue file] [base address].
	/// </summary>
	public static class Program
	{
		public const string DefaultCatalog = "data/catalog.xml";
		public const string DefaultBaseAddress = "http://127.0.0.1:8080/";

		public static int Main(string[] args)
		{
			string catalogFile = args.Length > 0 ? args[0] : DefaultCatalog;
			string baseAddress = args.Length > 1 ? args[1] : DefaultBaseAddress;

			Catalog catalog;
			try
			{
				catalog = Catalog.Load(catalogFile);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("Cannot load the catalogue " + catalogFile + ": " + e.Message);
				return 1;
			}

			List<ServiceHost> hosts = Start(catalog, baseAddress);
			// Cancelling the default exit on SIGTERM and Ctrl+C lets control return here, so the
			// hosts close before exit code 0.
			using (ManualResetEventSlim stop = new ManualResetEventSlim())
			using (PosixSignalRegistration sigterm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, delegate(PosixSignalContext context) { context.Cancel = true; stop.Set(); }))
			{
				Console.CancelKeyPress += delegate(object sender, ConsoleCancelEventArgs e) { e.Cancel = true; stop.Set(); };
				stop.Wait();
			}
			foreach (ServiceHost host in hosts)
				host.Close();
			return 0;
		}

		/// <summary>
		/// Hosts one object of each service over the catalogue, each with a BasicHttpBinding
		/// endpoint under the base address, and prints each address.
		/// </summary>
		public static List<ServiceHost> Start(Catalog catalog, string baseAddress)
		{
			Uri baseUri = new Uri(baseAddress.EndsWith("/") ? baseAddress : baseAddress + "/");
			List<ServiceHost> hosts = new List<ServiceHost>();
			hosts.Add(Host(new DriverService(catalog), typeof(IDriverService), baseUri, "DriverService"));
			hosts.Add(Host(new ManufacturerService(catalog), typeof(IManufacturerService), baseUri, "ManufacturerService"));
			hosts.Add(Host(new MiscService(catalog), typeof(IMiscService), baseUri, "MiscService"));
			return hosts;
		}

		private static ServiceHost Host(object service, Type contract, Uri baseUri, string address)
		{
			ServiceHost host = new ServiceHost(service, baseUri);
			host.AddServiceEndpoint(contract, new BasicHttpBinding(), address);
			host.Open();
			Console.WriteLine(new Uri(baseUri, address));
			return host;
		}
	}
}
