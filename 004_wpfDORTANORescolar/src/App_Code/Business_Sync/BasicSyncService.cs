/*
 * Sends sync calls to a server as JSON over HTTP POST and returns the text held in the reply's
 * response field. The constructor builds two key file paths next to the running executable and
 * passes them to a Utils.Security.Crypto instance. realizaPeticion works independently of that
 * state: it serializes an Ent_Request, adds the device header, posts the body and deserializes the
 * reply as Ent_Response.
 */
using Model.Entities;
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Windows;
using System.Text;

namespace wpf_DORTANOR_escolar.App_Code.Business_Sync
{
    public class BasicSyncService
    {
        private string private_key;
        private string public_key;
        public object ConfigurationManager { get; private set; }
        public Utils.Security.Crypto crypto;

        public BasicSyncService()
        {
            NameValueCollection sAll;
            // This class declares its own property named ConfigurationManager, so the
            // System.Configuration type has to be named in full here.
            sAll = (NameValueCollection)System.Configuration.ConfigurationManager.AppSettings;
            private_key = Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
            // The "\Debug" and "\Release" folder names are removed from the executable's directory
            // before the configured key_private value is appended. For example, ...\bin\Debug and
            // ...\bin\Release both become ...\bin followed by that value.
            private_key = private_key.Replace("\\Debug", "").Replace("\\Release", "").Replace("\\Release", "") + sAll["key_private"];
            public_key = Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
            public_key = public_key.Replace("\\Debug", "").Replace("\\Release", "").Replace("\\Release", "") + sAll["key_public"];
            crypto = new Utils.Security.Crypto(private_key, public_key);
        }

        public string realizaPeticion(string metodo,Ent_Request request)
        {
            // Create a request for the URL.   
            var httpRequest = (HttpWebRequest)WebRequest.Create(metodo);

            httpRequest.Method = "POST";
            httpRequest.ContentType = "application/json";
            // The device key is read from the Escuela singleton on every call, so it must be set
            // before the first request.
            httpRequest.Headers.Add("dispositivo", wpf_DORTANOR_escolar.App_Code.Entidades.Escuela.getInstance().cveDispositivo);
           

            var requestJson = JsonConvert.SerializeObject(request);

            byte[] bytes;
            bytes = System.Text.Encoding.UTF8.GetBytes(requestJson);

            
            var stream = httpRequest.GetRequestStream();
            stream.Write(bytes, 0, bytes.Length);
            stream.Close();


            string result;
            // GetResponse throws a WebException when the server answers with an error status, so a
            // failed call reaches the caller as an exception rather than as a result string.
            using (var response = httpRequest.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                result = reader.ReadToEnd();
            }

            var jsonResult = JsonConvert.DeserializeObject<Ent_Response>(result);

            return (string)jsonResult.response;
        }
    }
}
