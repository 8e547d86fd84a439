/*
 * Starts the service hosts that Program.Open returns, all under one localhost base address, and
 * closes each of them when xUnit disposes the fixture. Each test class marked
 * [Collection("Hosts")] shares this one fixture, so the hosts open once for the whole run. The
 * static helpers send a request through HTTPHelper and read the JSON reply back with
 * DataContractJsonSerializer, either as a contract type or as an XElement. Json builds request
 * bodies the same way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using BRIRARA.KB.Services.Contracts;
using Xunit;

namespace BRIRARA.KB.Services.Tests
{
    /// <summary>
    /// Opens the back end once, on the tests' own port, for every test class of the collection.
    /// </summary>
    public class HostFixture : IDisposable
    {
        public const string BaseAddress = "http://localhost:8181/";

        /// <summary>
        /// The field initializer runs when xUnit builds the fixture, so every host is listening
        /// before the first test in the collection starts.
        /// </summary>
        private readonly List<ServiceHost> hosts = Program.Open(BaseAddress);

        public void Dispose()
        {
            foreach (ServiceHost host in hosts)
                host.Close();
        }

        /// <summary>
        /// A null cookie sends the call signed out. The helper itself is returned so tests can read
        /// its body, its StatusLine or the AuthCookie that a sign-in sets.
        /// </summary>
        public static HTTPHelper Call(string path, string postData = "", Cookie cookie = null)
        {
            HTTPHelper helper = new HTTPHelper { AuthCookie = cookie };
            helper.Request(BaseAddress + path, postData);
            return helper;
        }

        public static T Read<T>(HTTPHelper helper)
        {
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(helper.ResponseBody)))
                return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(stream);
        }

        /// <summary>
        /// The JSON body as XML (JsonReaderWriterFactory's mapping), to read what no contract type reads back.
        /// </summary>
        public static XElement Xml(HTTPHelper helper)
        {
            // XmlDictionaryReaderQuotas.Max lifts the reader's size limits, so large bodies still
            // load.
            return XElement.Load(JsonReaderWriterFactory.CreateJsonReader(Encoding.UTF8.GetBytes(helper.ResponseBody), XmlDictionaryReaderQuotas.Max));
        }

        public static string Json<T>(T value)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new DataContractJsonSerializer(typeof(T)).WriteObject(stream, value);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }

    /// <summary>
    /// The name must match the Collection attribute on each test class, or that class gets no
    /// shared hosts.
    /// </summary>
    [CollectionDefinition("Hosts")]
    public class HostCollection : ICollectionFixture<HostFixture>
    {
    }
}
