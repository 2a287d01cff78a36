using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using CyreTia.DAL;
using Xunit;

// The tests share one database, mail folder and web host.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>What start.sh brings up: the database, the received mail and the web host.</summary>
    internal static class TestEnvironment
    {
        internal static readonly string WebHost = ConfigurationManager.AppSettings["WebHost"];

        internal static string Unique(string name)
        {
            return name + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";
        }

        /// <summary>The raw text of every received message that names the address.</summary>
        internal static string[] MailTo(string address)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../web/App_Data/Mail/new");
            return Directory.GetFiles(folder).Select(File.ReadAllText).Where(mail => mail.Contains(address)).ToArray();
        }

        internal static string[] LogSince(int logId)
        {
            return new IWebWFDataContext().IWebWFLogs.Where(log => log.LogID > logId).Select(log => log.LogDescription).ToArray();
        }

        internal static int LastLogId()
        {
            return new IWebWFDataContext().IWebWFLogs.OrderByDescending(log => log.LogID).Select(log => log.LogID).FirstOrDefault();
        }

        /// <summary>A form post to a web method; the text of the answer's root element.</summary>
        internal static string Post(CookieContainer cookies, string path, string form)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(WebHost + path);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.CookieContainer = cookies;
            using (StreamWriter writer = new StreamWriter(request.GetRequestStream()))
                writer.Write(form);
            using (WebResponse response = request.GetResponse())
                return XElement.Load(response.GetResponseStream()).Value;
        }
    }
}
