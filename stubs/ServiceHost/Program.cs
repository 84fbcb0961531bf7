// Stand-in for IIS: opens each NAME.svc of a web folder at http://127.0.0.1:PORT/NAME.svc,
// with the service types from the folder's bin and the endpoints from the folder's Web.config,
// until its standard input ends.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text.RegularExpressions;

namespace ServiceHostStandIn
{
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: ServiceHost WEBFOLDER PORT");
                return 2;
            }
            string folder = Path.GetFullPath(args[0]);
            // As IIS does, the web application gets a domain of its own, whose configuration
            // file is the folder's Web.config and whose assemblies come from its bin.
            AppDomain web = AppDomain.CreateDomain("web", null, new AppDomainSetup
            {
                ApplicationBase = folder,
                PrivateBinPath = "bin",
                ConfigurationFile = Path.Combine(folder, "Web.config")
            });
            var site = (Site)web.CreateInstanceFromAndUnwrap(typeof(Site).Assembly.Location, typeof(Site).FullName);
            foreach (string address in site.Open(folder, int.Parse(args[1])))
                Console.WriteLine("Listening at " + address);
            while (Console.In.ReadLine() != null) { }
            site.Close();
            return 0;
        }
    }

    public class Site : MarshalByRefObject
    {
        readonly List<ServiceHost> hosts = new List<ServiceHost>();

        public string[] Open(string folder, int port)
        {
            var assemblies = Directory.GetFiles(Path.Combine(folder, "bin"), "*.dll").Select(Assembly.LoadFrom).ToList();
            var addresses = new List<string>();
            foreach (string svc in Directory.GetFiles(folder, "*.svc"))
            {
                string directive = File.ReadAllText(svc);
                string name = Regex.Match(directive, "Service=\"([^\"]+)\"").Groups[1].Value;
                Type type = assemblies.Select(a => a.GetType(name)).First(t => t != null);
                var address = new Uri("http://127.0.0.1:" + port + "/" + Path.GetFileName(svc));
                ServiceHost host = directive.Contains("WebServiceHostFactory")
                    ? new WebServiceHost(type, address)
                    : new ServiceHost(type, address);
                host.Open();
                hosts.Add(host);
                addresses.Add(address.ToString());
            }
            return addresses.ToArray();
        }

        public void Close()
        {
            foreach (ServiceHost host in hosts)
                host.Close();
        }
    }
}
