/*
 * Checks that the connection test logs a 200 OK answer from a local server, and that after
 * ReloadSettings it uses the newly saved URL and logs a failure there.
 */
using System.Text;
using Xunit;

namespace com.cydalix.anyconnect.client.Tests
{
    [Collection("Machine")]
    public class ConnectionTestTests
    {
        [Fact]
        public void TheAnswerOrTheFailureIsLoggedAndReloadingReadsTheNewUrl()
        {
            string url;
            ConnectionTest test;
            using (var server = new Server(Encoding.UTF8.GetBytes("up")))
            {
                url = server.Url;
                Ui.Settings(s => s.SwivelUrl = url);
                test = new ConnectionTest();
                test.TestConnection();
                Assert.Contains("Connection test of " + url + ": 200 OK", Ui.FlushLog());
            }
            // FreePort binds port 0, reads the port it was given and releases it, so nothing is
            // listening at this URL.
            string closed = "http://localhost:" + Server.FreePort() + "/pinsafe/";
            Ui.Settings(s => s.SwivelUrl = closed);
            test.ReloadSettings();
            Assert.True(Ui.Pump(() => Ui.FlushLog().Contains("Connection test of " + closed + " failed: ")));
        }
    }
}
