/*
 * Console host that opens every web service, plus the SOAP claims service, under one base address
 * read from app settings, and keeps them open until Enter is pressed. Each REST service gets a
 * WebServiceHost with a WebHttpBinding endpoint and MonoWebHttpBehavior at its own sub-path.
 * DataPath and ReadData are how the services reach their files under App_Data beside the program.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Web;
using BRIRARA.KB.Services.Contracts;

namespace BRIRARA.KB.Services
{
    public class Program
    {
        public static void Main()
        {
            // Open appends sub-paths directly, so the setting must end with "/" for addresses such
            // as base + "Authentication/" to come out right.
            string baseAddress = ConfigurationManager.AppSettings["baseAddress"];
            List<ServiceHost> hosts = Open(baseAddress);
            Console.WriteLine("Listening at {0}; press Enter to stop.", baseAddress);
            Console.ReadLine();
            // Closing each host releases its address.
            foreach (ServiceHost host in hosts)
                host.Close();
        }

        /// <summary>
        /// Opens every service under baseAddress, which ends with a slash.
        /// </summary>
        public static List<ServiceHost> Open(string baseAddress)
        {
            List<ServiceHost> hosts = new List<ServiceHost>();
            hosts.Add(OpenWeb<AuthenticationService, IAuthentication>(baseAddress + "Authentication/"));
            hosts.Add(OpenWeb<BookOfStyleService, IBookOfStyle>(baseAddress + "BookOfStyle/"));
            hosts.Add(OpenWeb<GrammarService, IGrammar>(baseAddress + "Grammar/"));
            hosts.Add(OpenWeb<KBFaqService, IKBFaq>(baseAddress + "KBFaq/"));
            hosts.Add(OpenWeb<NormalLabValueService, INormalLabValue>(baseAddress + "NormalLabValue/"));
            hosts.Add(OpenWeb<PhysicianService, IPhysician>(baseAddress + "Physician/"));
            hosts.Add(OpenWeb<ReferenceService, IReference>(baseAddress + "Reference/"));
            hosts.Add(OpenWeb<SpellingService, ISpelling>(baseAddress + "Spelling/"));

            // The claims service uses SOAP over BasicHttpBinding, so clients reach it through a
            // ChannelFactory rather than plain HTTP requests.
            ServiceHost claims = new ServiceHost(typeof(ClaimService), new Uri(baseAddress + "Claims/"));
            claims.AddServiceEndpoint(typeof(IClaimService), new BasicHttpBinding(), "");
            claims.Open();
            hosts.Add(claims);
            return hosts;
        }

        private static ServiceHost OpenWeb<TService, TContract>(string address)
        {
            WebServiceHost host = new WebServiceHost(typeof(TService), new Uri(address));
            // An empty relative address makes the endpoint answer at the host address itself.
            host.AddServiceEndpoint(typeof(TContract), new WebHttpBinding(), "").Behaviors.Add(new MonoWebHttpBehavior());
            host.Open();
            return host;
        }

        public static string DataPath(string fileName)
        {
            // Paths resolve against the application's base directory, not the current working
            // directory.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", fileName);
        }

        /// <summary>
        /// Reads a JSON file of App_Data into T.
        /// </summary>
        public static T ReadData<T>(string fileName)
        {
            // The file is opened and deserialized on every call, so edits under App_Data take
            // effect without a restart; a missing file makes File.OpenRead throw.
            using (FileStream stream = File.OpenRead(DataPath(fileName)))
                return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(stream);
        }
    }
}
