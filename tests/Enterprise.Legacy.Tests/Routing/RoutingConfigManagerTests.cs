/*
 * Tests RoutingConfigManager, which reads values from an XML file whose root holds one element per
 * scope, each scope holding add elements with key and value. Every test gets a fresh instance, so
 * the constructor writes Routing.xml into a new temp folder each time. It also installs an
 * HttpContext whose worker request maps "~/" virtual paths into that folder. Dispose clears the
 * context and the application path and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Hosting;
using RoutingGenUtil;
using Xunit;

namespace Enterprise.Legacy.Tests.Routing
{
    public class RoutingConfigManagerTests : IDisposable
    {
        // Maps "~/..." onto a temporary folder, standing in for the web host.
        private class FolderWorkerRequest : SimpleWorkerRequest
        {
            private readonly string root;
            /// <summary>
            /// The base request is rooted at virtual path "/" on the temp folder, and its output
            /// goes to a StringWriter that nothing reads.
            /// </summary>
            public FolderWorkerRequest(string root) : base("/", root, "default.aspx", "", new StringWriter()) { this.root = root; }
            /// <summary>
            /// TrimStart strips every leading '~' and '/', so "~/XML/Routing.xml" becomes
            /// "XML/Routing.xml" under root.
            /// </summary>
            public override string MapPath(string virtualPath) { return Path.Combine(root, virtualPath.TrimStart('~', '/')); }
        }

        /// <summary>
        /// A GUID in the name gives each test instance its own folder.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "routing-config-" + Guid.NewGuid().ToString("N"));

        public RoutingConfigManagerTests()
        {
            Directory.CreateDirectory(Path.Combine(root, "XML"));
            File.WriteAllText(Path.Combine(root, "XML", "Routing.xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>" +
                "<invoicesetting><add key=\"InvoiceHeader\" value=\"Ministry\" /><add key=\"Timeout\" value=\"20\" /></invoicesetting>" +
                "<generic><add key=\"Timeout\" value=\"5\" /></generic></configuration>");
            // The application virtual path is put in the AppDomain data before the HttpContext is
            // built, and it is removed again in Dispose.
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            HttpContext.Current = new HttpContext(new FolderWorkerRequest(root));
        }

        public void Dispose()
        {
            // Clearing the static context keeps it from reaching later tests on the same thread.
            HttpContext.Current = null;
            AppDomain.CurrentDomain.SetData(".appVPath", null);
            Directory.Delete(root, true);
        }

        [Fact]
        public void GetPropertyReadsTheKeyOfItsScopeAndASpaceWhenTheKeyIsMissing()
        {
            RoutingConfigManager manager = new RoutingConfigManager("~/XML/", "Routing.xml");
            // Timeout appears in both scopes with 20 and 5, so matching values prove that lookup
            // is per scope.
            Assert.Equal("20", manager.getProperty("invoicesetting", "Timeout"));
            Assert.Equal("5", manager.getProperty("generic", "Timeout"));
            // A key missing from a scope that exists comes back as a single space. A scope that
            // doesn't exist throws KeyNotFoundException.
            Assert.Equal(" ", manager.getProperty("generic", "InvoiceHeader"));
            Assert.Throws<KeyNotFoundException>(() => manager.getProperty("directory", "Timeout"));
        }

        [Fact]
        public void CommentsUnderTheRootDoNotStopTheScopesBeingRead()
        {
            // Comment nodes sit between the scope elements here, and the reads must still find
            // both scopes.
            File.WriteAllText(Path.Combine(root, "XML", "Commented.xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration><!-- invoices -->" +
                "<invoicesetting><add key=\"Timeout\" value=\"20\" /></invoicesetting><!-- general -->" +
                "<generic><add key=\"Timeout\" value=\"5\" /></generic></configuration>");
            RoutingConfigManager manager = new RoutingConfigManager("~/XML/", "Commented.xml");
            Assert.Equal("20", manager.getProperty("invoicesetting", "Timeout"));
            Assert.Equal("5", manager.getProperty("generic", "Timeout"));
        }

        [Fact]
        public void SetDictionaryFillsOnlyTheKeysTheCallerHolds()
        {
            // The constructor given only a file name is expected to find the same Routing.xml, and
            // the value read back checks this.
            RoutingConfigManager manager = new RoutingConfigManager("Routing.xml");
            Dictionary<string, string> values = new Dictionary<string, string> { { "InvoiceHeader", "" } };
            manager.setDictionary(values, "invoicesetting");
            Assert.Equal("Ministry", values["InvoiceHeader"]);
            // setDictionary fills only the keys the dictionary already holds. Timeout exists in
            // the scope but is not added.
            Assert.False(values.ContainsKey("Timeout"));
        }
    }
}
