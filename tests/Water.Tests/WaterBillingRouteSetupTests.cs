/*
 * Drives the route sequence setup page end to end over HTTP, against the server and the database
 * file the site writes. A GET opens the screen afresh, a post whose change field names the radio
 * array switches the option the way a click does, and a post with event=EventSave and both box
 * values runs the save. Several facts delete the database first so they start from an empty table.
 * The facts share one server, one database file and the static activity log, and xUnit runs the
 * facts of one class one after another.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Water.Tests
{
    // The screen's jobs, over HTTP against the page that ./start serves. A new client is a new session.
    public class WaterBillingRouteSetupTests
    {
        private const string Url = "http://127.0.0.1:8080/Welririx.MeterManagement.Water/Pages/WaterBillingRouteSetup.aspx";
        /// <summary>
        /// Mirrors the radio button's onclick: change names the array, and the letter appended to
        /// this picks the option, U or R.
        /// </summary>
        private const string Change = "change=rbaUpdateSequenceNumberOption&rbaUpdateSequenceNumberOption=";
        /// <summary>
        /// Reaches the App_Data/Water.db under src/source by going up from the test build output,
        /// which is where RouteSetup writes when the site is served from that folder.
        /// </summary>
        private static readonly string Database = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../src/source/App_Data/Water.db");

        // Posts the form, or opens the screen when there is none.
        private static string Send(HttpClient client, string form = null)
        {
            // The calls block on .Result; the client's default handler keeps cookies, so later
            // sends from the same client stay in the same session.
            return form == null ? client.GetStringAsync(Url).Result
                : client.PostAsync(Url, new StringContent(form, Encoding.UTF8, "application/x-www-form-urlencoded")).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// The GET starts the screen in a new session, and switching to next available enables both
        /// boxes, which a save needs.
        /// </summary>
        private static HttpClient OpenUsingNextAvailable()
        {
            HttpClient client = new HttpClient();
            Send(client);
            Send(client, Change + "U");
            return client;
        }

        private static string Save(HttpClient client, string start, string interval)
        {
            // Posts the option and both boxes as the page would, with event naming the save button
            // so its task runs.
            return Send(client, "rbaUpdateSequenceNumberOption=U&event=EventSave&ebStartSequence=" + start + "&ebSequenceInterval=" + interval);
        }

        [Fact]
        public void OpensWithTheDefaultsOnAnEmptyDatabase()
        {
            // With no file, the values checked below cannot come from a saved row.
            File.Delete(Database);
            string html = Send(new HttpClient());
            Assert.Contains("<title>Route Sequence Setup</title>", html);
            Assert.Contains("\"ebStartSequence\" value=\"1\" disabled", html);
            Assert.Contains("\"ebSequenceInterval\" value=\"1\" disabled", html);
            Assert.Contains("\"R\" checked", html);
        }

        [Fact]
        public void ChangingTheOptionEnablesAndDisablesTheBoxes()
        {
            HttpClient client = new HttpClient();
            Send(client);
            Assert.DoesNotContain("disabled", Send(client, Change + "U"));
            // Going back to Renumber disables both boxes again, and these are the only two
            // "disabled" attributes in the page.
            Assert.Equal(2, Regex.Matches(Send(client, Change + "R"), "disabled").Count);
        }

        [Fact]
        public void SavesOnceAndUpdatesAfter()
        {
            File.Delete(Database);
            HttpClient client = OpenUsingNextAvailable();
            // The first save inserts the row, because the table is empty, and the second one
            // updates that same row.
            Save(client, "100", "10");
            Save(client, "200", "20");
            string html = Send(new HttpClient());
            // A fresh client opens a new session, so these values are read back from the database;
            // "/>" right after the value shows that the box is enabled.
            Assert.Contains("\"ebStartSequence\" value=\"200\"/>", html);
            Assert.Contains("\"ebSequenceInterval\" value=\"20\"/>", html);
            Assert.Contains("\"U\" checked", html);
        }

        [Fact]
        public void RefusesAnEmptyStartSequenceAndAZeroInterval()
        {
            HttpClient client = OpenUsingNextAvailable();
            Save(client, "300", "30");
            // An empty start and a zero interval both fail validation, so both messages appear and
            // the stored 300 and 30 stay as they were.
            string html = Save(client, "", "0");
            Assert.Contains("Enter a start sequence number from 1 to 999999", html);
            Assert.Contains("Enter an interval from 1 to 999999", html);
            html = Send(new HttpClient());
            Assert.Contains("\"ebStartSequence\" value=\"300\"/>", html);
            Assert.Contains("\"ebSequenceInterval\" value=\"30\"/>", html);
        }

        [Fact]
        public void ActivityLogListsTheSavesNewestFirst()
        {
            HttpClient client = OpenUsingNextAvailable();
            Save(client, "100", "10");
            // The failed save still gets a line in the activity log, but the save's own response
            // does not list the log.
            Assert.DoesNotContain("SAVEWATERBILLINGROUTESETUP", Save(client, "", "10"));
            string html = Send(client, "event=EventActivityLog");
            // Because the log is newest first, this fact's failed save comes before its earlier
            // success; Singleline lets .* cross line breaks.
            Assert.Matches(new Regex("SAVEWATERBILLINGROUTESETUP failed.*SAVEWATERBILLINGROUTESETUP succeeded", RegexOptions.Singleline), html);
        }
    }
}
