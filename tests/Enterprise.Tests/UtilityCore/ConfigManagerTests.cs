/*
 * Writes a base and an environment XML configuration into a fresh temporary content root, points
 * appsettings at them, and checks how ConfigManager reads scoped keys. The environment file wins
 * for a key both files hold, and scopes present in only one file are still read. The test also
 * pins the answers for a missing key, and for a missing scope under getENTProperty and under
 * getProperty.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.FileProviders;
using Utility.Core.Util;
using Xunit;

namespace Enterprise.Tests.UtilityCoreTests
{
    /// <summary>
    /// ConfigManager reads the scoped XML configuration named in appsettings, under the content
    /// root, with the environment file overriding it.
    /// </summary>
    [Collection("UtilityCoreSettings")]
    public class ConfigManagerTests
    {
        /// <summary>
        /// Minimal web host environment. Only ContentRootPath is set, and it is where "~" in the
        /// configured paths is resolved.
        /// </summary>
        private class HostEnvironment : IWebHostEnvironment
        {
            public string WebRootPath { get; set; }
            public IFileProvider WebRootFileProvider { get; set; }
            public string ApplicationName { get; set; }
            public IFileProvider ContentRootFileProvider { get; set; }
            public string ContentRootPath { get; set; }
            public string EnvironmentName { get; set; }
        }

        [Fact]
        public void ScopedKeysAreReadWithTheEnvironmentFileOverriding()
        {
            // Each run gets its own directory, so runs never see each other's files.
            string root = Directory.CreateTempSubdirectory().FullName;
            Directory.CreateDirectory(Path.Combine(root, "Xml"));
            File.WriteAllText(Path.Combine(root, "Xml", "Config.xml"),
                "<?xml version=\"1.0\"?><root><config><add key=\"BaseJuris\" value=\"ON\"/><add key=\"EntPath\" value=\"/ENT\"/></config>" +
                "<invoicesetting><add key=\"CelticAddLine1\" value=\"100 Main St\"/></invoicesetting></root>");
            File.WriteAllText(Path.Combine(root, "Xml", "Config.Dev.xml"),
                "<?xml version=\"1.0\"?><root><config><add key=\"EntPath\" value=\"/ENT-DEV\"/></config><FaxInfo><add key=\"FaxDomain\" value=\"fax.localhost\"/></FaxInfo></root>");
            // One path uses "/" and the other "\\", so both separator forms are exercised after
            // "~".
            IConfiguration configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                ["AppSettings:mcs:commonKeys:ConfigFile"] = "~/Xml/Config.xml",
                ["AppSettings:mcs:commonKeys:ConfigFileForEnv"] = "~\\Xml\\Config.Dev.xml",
            }).Build();

            ConfigManager configManager = new ConfigManager(new AppSettings(configuration, new HostEnvironment { ContentRootPath = root }), new HostEnvironment { ContentRootPath = root });

            Assert.Equal("ON", configManager.getProperty("config", "BaseJuris"));
            Assert.Equal("/ENT-DEV", configManager.getProperty("config", "EntPath"));
            // A ConfigManager built without arguments is expected to see FaxInfo, a scope only the
            // environment file holds, so what the first instance loaded is not tied to that
            // instance.
            Assert.Equal("fax.localhost", new ConfigManager().getIftaProperty("FaxInfo", "FaxDomain"));
            Assert.Equal("100 Main St", configManager.getODOWProperty("invoicesetting", "CelticAddLine1"));
            // A missing key in a known scope yields a single space, not an empty string. An
            // unknown scope yields "" from getENTProperty but a KeyNotFoundException from
            // getProperty.
            Assert.Equal(" ", configManager.getProperty("config", "Missing"));
            Assert.Equal("", configManager.getENTProperty("NoSuchScope", "BaseJuris"));
            Assert.Throws<KeyNotFoundException>(() => configManager.getProperty("NoSuchScope", "BaseJuris"));
        }
    }
}
