/*
 * Checks that the settings file keeps every value: values set through Ui.Settings come back from a
 * new SwivelSettings read from that file. It also checks that with no file, the defaults are
 * written out and read back.
 */
using System.IO;
using System.Net;
using Xunit;

namespace com.cydalix.anyconnect.client.Tests
{
    [Collection("Machine")]
    public class SwivelSettingsTests
    {
        [Fact]
        public void EverySettingSurvivesTheFile()
        {
            Ui.Settings(s =>
            {
                s.SwivelUrl = "https://auth.example.test/pinsafe";
                s.IgnoreSslErrors = true;
                s.TlsProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls12;
                s.PasswordIndex = 1;
                s.ShowPinpad = true;
                s.SendMessage = true;
                s.AutoShowImage = false;
                s.SaveUsername = false;
                s.RequiresSwivelByDefault = true;
                s.UseAutomaticProxy = false;
                s.WebProxy = "http://proxy.example.test:3128";
                s.AddHost("vpn.example.test");
            });
            var settings = new SwivelSettings();
            // Saved without a trailing slash, the URL is read back with one.
            Assert.Equal("https://auth.example.test/pinsafe/", settings.SwivelUrl);
            Assert.True(settings.IgnoreSslErrors);
            Assert.Equal(SecurityProtocolType.Tls | SecurityProtocolType.Tls12, settings.TlsProtocol);
            Assert.Equal(1, settings.PasswordIndex);
            Assert.True(settings.ShowPinpad && settings.SendMessage && settings.RequiresSwivelByDefault);
            // AutoConnect is false because Ui.Settings turns it off, and UseNoProxy was never set.
            Assert.False(settings.AutoShowImage || settings.SaveUsername || settings.AutoConnect || settings.UseAutomaticProxy || settings.UseNoProxy);
            Assert.Equal("http://proxy.example.test:3128", settings.WebProxy);
            Assert.Equal(new[] { "vpn.example.test" }, settings.Hosts);
            // With RequiresSwivelByDefault on, a host not in Hosts still requires it, while an
            // empty name does not.
            Assert.True(settings.RequiresSwivel("other.example.test"));
            Assert.False(settings.RequiresSwivel(""));
        }

        [Fact]
        public void WithoutAFileTheDefaultsAreWrittenAndConnectOnStart()
        {
            // Deleted directly rather than through Ui.Settings, which would write the file again.
            if (File.Exists(Ui.SettingsPath))
            {
                File.Delete(Ui.SettingsPath);
            }
            var settings = new SwivelSettings();
            Assert.True(File.Exists(Ui.SettingsPath));
            Assert.True(settings.AutoConnect && settings.UseAutomaticProxy && settings.AutoShowImage);
            Assert.Equal("http://localhost:8080/pinsafe/", settings.SwivelUrl);
            // By default, a host that is not listed does not require it.
            Assert.False(settings.RequiresSwivel("vpn.example.test"));
        }
    }
}
