// The platform's web server for one call: an ASP.NET application domain whose physical root is the
// program's folder (its assemblies reached through the link bin -> . that the build makes), with the
// file service's upload folder FileStorage/DataFiles/Temp under it.
using System;
using System.Configuration;
using System.IO;
using System.Web;
using System.Web.Hosting;
using VALRELIO.Runtime.Serialization.Json;

namespace Example
{
    public class WebHost : MarshalByRefObject
    {
        public static string Root { get { return AppDomain.CurrentDomain.BaseDirectory; } }

        /// <summary>Starts the application domain; the program's settings go along as APPFRAME_ variables.</summary>
        public static WebHost Create()
        {
            foreach (string key in ConfigurationManager.AppSettings.AllKeys)
                if (Environment.GetEnvironmentVariable("APPFRAME_" + key.ToUpperInvariant()) == null)
                    Environment.SetEnvironmentVariable("APPFRAME_" + key.ToUpperInvariant(), ConfigurationManager.AppSettings[key]);
            string temp = Path.Combine(Root, "FileStorage", "DataFiles", "Temp");
            Directory.CreateDirectory(temp);
            if (Environment.GetEnvironmentVariable("APPFRAME_FILESERVERTEMPDIR") == null)
                Environment.SetEnvironmentVariable("APPFRAME_FILESERVERTEMPDIR", temp);
            return (WebHost)ApplicationHost.CreateApplicationHost(typeof(WebHost), "/", Root);
        }

        /// <summary>Serves one call: the result as JSON, or "error: type: message".</summary>
        public string Call(string page, string action, string jsonArgs)
        {
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("default.aspx", "", new StringWriter()));
            try
            {
                Host.Start();
                return JSONHelper.SerializeToJsonString(Host.Call(page, action, jsonArgs));
            }
            catch (Exception e)
            {
                return "error: " + e.GetType().Name + ": " + e.Message;
            }
        }

        public override object InitializeLifetimeService() { return null; }
    }
}
