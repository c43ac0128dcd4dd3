/*
 * Checks ConfigManager on an XML file it reads from disk. Each child of configuration is a scope
 * holding add key/value pairs. CacheConfigMessage returns values indexed by scope, then by key.
 * getdictionaryforConfigFileCache refuses a key repeated within one scope. Each test writes its
 * own temporary file and deletes it in finally, even when an assertion fails.
 */
using System;
using System.IO;
using GenUtil.Util;
using Xunit;

namespace Enterprise.Legacy.Tests.GenUtil
{
    public class ConfigManagerTests
    {
        [Fact]
        public void ReadsEachScopeOfTheXmlConfig()
        {
            // A GUID in the name keeps concurrent runs from sharing a file; "N" formats it as 32
            // digits without hyphens.
            string path = Path.Combine(Path.GetTempPath(), "genutil-config-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
                "<configuration>\n" +
                "  <mail><add key=\"MailServer\" value=\"localhost\" /><add key=\"MailPort\" value=\"25\" /></mail>\n" +
                "  <paths><add key=\"MailServer\" value=\"other\" /></paths>\n" +
                "</configuration>");
            try
            {
                var settings = new ConfigManager().CacheConfigMessage(path);
                Assert.Equal("localhost", settings["mail"]["MailServer"]);
                Assert.Equal("25", settings["mail"]["MailPort"]);
                // The same key in another scope is kept apart: "paths" gives "other" while "mail"
                // gives "localhost".
                Assert.Equal("other", settings["paths"]["MailServer"]);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ARepeatedKeyInAScopeIsReportedWithTheKey()
        {
            string path = Path.Combine(Path.GetTempPath(), "genutil-config-" + Guid.NewGuid().ToString("N") + ".xml");
            // Both add elements use key K inside the single mail scope.
            File.WriteAllText(path,
                "<?xml version=\"1.0\"?><configuration><mail><add key=\"K\" value=\"1\" /><add key=\"K\" value=\"2\" /></mail></configuration>");
            try
            {
                // Assert.Throws matches the exact type, so the code must throw Exception itself,
                // not a subclass, with the repeated key named in the message.
                Exception e = Assert.Throws<Exception>(() => new ConfigManager().getdictionaryforConfigFileCache(path));
                Assert.Contains("[Last Key: K]", e.Message);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
