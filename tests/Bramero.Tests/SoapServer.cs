/*
 * Runs an in-process HTTP endpoint on a free loopback port that parses SOAP requests, records them
 * and builds replies. The constructor picks the port, starts the listener and a background thread
 * running Serve, then points the static Configure settings at Url. Serve waits for each request
 * and hands it to Answer. Answer turns the envelope into a Call, appends it to Calls under a lock
 * and writes the reply from Reply or CheckConnectionReply. Calls is shared by the listener thread
 * and the test thread. Dispose closes the listener, which ends the Serve loop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Bramero.Base.Configuration;

namespace Bramero.Tests
{
    /// <summary>
    /// A VisionData SOAP service for the tests on 127.0.0.1: it records each call (the header's
    /// user, the procedure and the parameter table) and answers exec with the DataSet that the
    /// test's handler makes, and CheckConnection with a fixed text. While it runs, Configure points
    /// at it in SOAP_VD mode (user "soapuser", password "soappass"); Dispose puts SQLClient back.
    /// </summary>
    public sealed class SoapServer : IDisposable
    {
        /// <summary>
        /// One parsed request; User, Password and Proc stay null when their element is absent, and
        /// Data stays null when the body has no ds element.
        /// </summary>
        public sealed class Call
        {
            public string Method, User, Password, Proc;
            public DataSet Data;
        }

        public readonly string Url;
        public readonly List<Call> Calls = new List<Call>();
        /// <summary>
        /// The default handler answers every exec with an empty DataSet; a test can assign its own
        /// before making calls.
        /// </summary>
        public Func<Call, DataSet> Reply = c => new DataSet();
        public string CheckConnectionReply = "Połaczenie OK.";
        private readonly HttpListener mListener = new HttpListener();

        public SoapServer()
        {
            // Binding port 0 makes the system pick a free port, which is read back and released so
            // the HttpListener can take it.
            TcpListener vFree = new TcpListener(IPAddress.Loopback, 0);
            vFree.Start();
            int vPort = ((IPEndPoint)vFree.LocalEndpoint).Port;
            vFree.Stop();
            Url = "http://127.0.0.1:" + vPort + "/VisionData.asmx";
            // The prefix covers the whole port, so the request path does not affect routing; Url
            // carries the .asmx path only for the client.
            mListener.Prefixes.Add("http://127.0.0.1:" + vPort + "/");
            mListener.Start();
            // IsBackground keeps this thread from holding the process open when the listener is
            // never disposed.
            new Thread(Serve) { IsBackground = true }.Start();
            // These static settings steer every later data call in the process, not just this
            // server's tests, until Dispose changes the connection type.
            Configure.ConnectionType = eConnectionType.SOAP_VD;
            Configure.SOAPUrl = Url;
            Configure.SOAPUserName = "soapuser";
            Configure.SOAPPassword = "soappass";
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    // GetContext blocks until a request arrives; closing the listener makes it
                    // throw, and the outer catches end the loop without an error.
                    HttpListenerContext vContext = mListener.GetContext();
                    try
                    {
                        Answer(vContext);
                    }
                    catch (Exception vError)
                    {
                        // A failing reply reaches the client as a server error, not a hang.
                        vContext.Response.StatusCode = 500;
                        vContext.Response.StatusDescription = vError.GetType().Name;
                        vContext.Response.Close();
                    }
                }
            }
            catch (HttpListenerException) { }
            catch (ObjectDisposedException) { }
        }

        private void Answer(HttpListenerContext vContext)
        {
            XmlDocument vRequest = new XmlDocument();
            vRequest.Load(vContext.Request.InputStream);
            XmlNamespaceManager vNs = new XmlNamespaceManager(vRequest.NameTable);
            vNs.AddNamespace("s", "http://schemas.xmlsoap.org/soap/envelope/");
            vNs.AddNamespace("t", "http://tempuri.org/");
            // The first child of Body is the operation element, whose local name, such as exec or
            // CheckConnection, becomes Method and later names the response element.
            XmlNode vMethod = vRequest.SelectSingleNode("/s:Envelope/s:Body/*", vNs);
            // The credentials are searched anywhere under the tempuri namespace, which reaches the
            // header's UserCredentials; the ?. leaves them null when missing.
            Call vCall = new Call
            {
                Method = vMethod.LocalName,
                User = vRequest.SelectSingleNode("//t:UserCredentials/t:userName", vNs)?.InnerText,
                Password = vRequest.SelectSingleNode("//t:UserCredentials/t:password", vNs)?.InnerText,
                Proc = vMethod.SelectSingleNode("t:proc", vNs)?.InnerText,
            };
            XmlNode vDs = vMethod.SelectSingleNode("t:ds", vNs);
            if (vDs != null)
            {
                vCall.Data = new DataSet();
                // XmlReadMode.Auto reads an inline schema when the ds element carries one and
                // infers the tables otherwise.
                vCall.Data.ReadXml(new XmlNodeReader(vDs), XmlReadMode.Auto);
            }
            // The test thread also reads Calls, hence the lock.
            lock (Calls)
                Calls.Add(vCall);

            StringWriter vBody = new StringWriter();
            // Only exec serializes the handler's DataSet, as an execResult element in the tempuri
            // namespace; any other method gets the CheckConnection text, escaped so characters
            // like < or & keep the XML valid.
            if (vCall.Method == "exec")
                new XmlSerializer(typeof(DataSet), new XmlRootAttribute("execResult") { Namespace = "http://tempuri.org/" })
                    .Serialize(vBody, Reply(vCall));
            else
                vBody.Write("<CheckConnectionResult>" + SecurityElementEscape(CheckConnectionReply) + "</CheckConnectionResult>");
            string vXml = vBody.ToString();
            // The serializer writes its own XML declaration, which cannot stand inside the
            // envelope, so everything up to and including "?>" is cut.
            if (vXml.StartsWith("<?xml", StringComparison.Ordinal))
                vXml = vXml.Substring(vXml.IndexOf("?>", StringComparison.Ordinal) + 2);
            // The response element is the method name plus "Response", for example execResponse,
            // in the default tempuri namespace.
            byte[] vAnswer = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><"
                + vCall.Method + "Response xmlns=\"http://tempuri.org/\">" + vXml + "</" + vCall.Method + "Response></soap:Body></soap:Envelope>");
            vContext.Response.ContentType = "text/xml; charset=utf-8";
            vContext.Response.OutputStream.Write(vAnswer, 0, vAnswer.Length);
            vContext.Response.Close();
        }

        private static string SecurityElementEscape(string vText)
        {
            return System.Security.SecurityElement.Escape(vText);
        }

        public void Dispose()
        {
            // Only the connection type is restored; the URL and credentials set in the constructor
            // stay in Configure.
            Configure.ConnectionType = eConnectionType.SQLClient;
            mListener.Close();
        }
    }
}
