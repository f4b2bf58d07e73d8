using System;
using System.IO;
using System.Net.Http;
using System.Text;
using Xunit;

namespace Water.Tests
{
    // The screen's jobs, over HTTP against the page that ./start serves. A new client is a new session.
    public class WaterBillingRouteSetupTests
    {
        private const string Url = "http://127.0.0.1:8080/Microsoft.Recommenders.App/Pages/WaterBillingRouteSetup.aspx";
        private static readonly string Database = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../src/source/App_Data/Water.db");

        // Posts the form, or opens the screen when there is none.
        private static string Send(HttpClient client, string form = null)
        {
            return form == null ? client.GetStringAsync(Url).Result
                : client.PostAsync(Url, new StringContent(form, Encoding.UTF8, "application/x-www-form-urlencoded")).Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void OpensWithTheDefaultsOnAnEmptyDatabase()
        {
            File.Delete(Database);
            string html = Send(new HttpClient());
            Assert.Contains("<title>Route Sequence Setup</title>", html);
            Assert.Contains("\"ebStartSequence\" value=\"1\" disabled", html);
            Assert.Contains("\"ebSequenceInterval\" value=\"1\" disabled", html);
            Assert.Contains("\"R\" checked", html);
        }
    }
}
