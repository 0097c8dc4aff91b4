using System;
using System.Net;
using System.Threading;

namespace com.cydalix.anyconnect.client
{
    /// <summary>
    /// Checks once that the Swivel server at SwivelUrl answers, with the proxy and protocols of
    /// the settings, and logs the outcome.
    /// </summary>
    class ConnectionTest
    {
        private SwivelSettings settings;

        public ConnectionTest()
        {
            settings = new SwivelSettings();
        }

        public void TestConnection()
        {
            string url = settings.SwivelUrl;
            try
            {
                ServicePointManager.SecurityProtocol = settings.TlsProtocol;
                var request = WebRequest.Create(url);
                request.Proxy = settings.Proxy;
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    Logger.Log("Connection test of {0}: {1} {2}", url, (int)response.StatusCode, response.StatusDescription);
                }
            }
            catch (Exception e)
            {
                Logger.Log("Connection test of {0} failed: {1}", url, e.Message);
            }
        }

        /// <summary>
        /// Reads the settings again and tests in the background, so the caller does not wait.
        /// </summary>
        public void ReloadSettings()
        {
            settings = new SwivelSettings();
            new Thread(TestConnection) { IsBackground = true }.Start();
        }
    }
}
