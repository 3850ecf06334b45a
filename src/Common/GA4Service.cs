/*
 * Posts one analytics event to the GA4 measurement endpoint, building the URL and JSON body from
 * decrypted constants and from which setup INI file exists.
 */
using CloudConnectAgentApp.Models;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace CloudConnectAgentApp.Common
{
    public class GA4Service
    {
        private readonly ILogger _logger;

        /// <summary>
        /// These fields are rewritten on every GA4Event call, so concurrent calls on one instance
        /// share them.
        /// </summary>
        string source = string.Empty;
        string measurementId = string.Empty;
        string api_secret = string.Empty;
        string client_id = string.Empty;

        public GA4Service(ILogger logger)
        {
            _logger = logger;
        }
        public async Task GA4Event(string eventname, string category, string status)
        {
            Pathfinder pathFinder = new Pathfinder();
            using HttpClient client = new HttpClient();

            Tuple<string, string> setupIniPath = pathFinder.GetSetupIniPath();


            // The source is the first constant when the first setup INI location exists and the
            // second constant otherwise.
            source = File.Exists(setupIniPath.Item1) ? GA4Constants.event_source_km : GA4Constants.event_source_oem;
            measurementId= new Cryptography().Decrypt(GA4Constants.prod_ga4_measurement_id, Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key)));
            api_secret = new Cryptography().Decrypt(GA4Constants.prod_ga4_api_secret, Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key)));
            client_id = new Cryptography().Decrypt(GA4Constants.prod_ga4_client_id, Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key)));

            string ga4url = GA4Constants.ga4URL + GA4Constants.measurement_id + measurementId + GA4Constants.api_secret + api_secret;
            var events = new { eventname, paramter = new { source, category, status } };

            // The body holds client_id and an events array with one object made of eventname and a
            // paramter object of source, category and status.
            var content = new { client_id, events = new[] { events } };
            var json = new StringContent(JsonConvert.SerializeObject(content), Encoding.UTF8, "application/json");

            using HttpResponseMessage response = await client.PostAsync(ga4url, json);
        }
    }
}
