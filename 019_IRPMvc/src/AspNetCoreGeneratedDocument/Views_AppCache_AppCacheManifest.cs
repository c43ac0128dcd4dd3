/*
 * Writes an application cache manifest as plain text rather than HTML. It first sets the content
 * type and headers that stop the manifest itself from being cached. It then writes the CACHE
 * MANIFEST line, a comment carrying the server assembly version, a NETWORK section allowing
 * everything, and a CACHE section listing each entry in CacheCollection. Because the version sits
 * in the body, a new AssemblyVersion changes the manifest text. Browsers compare that text to
 * decide whether to fetch the cached files again.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_AppCache_AppCacheManifest), @"mvc.1.0.view", @"/Views/AppCache/AppCacheManifest.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using global::Utility.Core.Models.AppCache;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/AppCache/AppCacheManifest.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_AppCache_AppCacheManifest : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.AppCache.AppCacheModel>
    {
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 1 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\AppCache\AppCacheManifest.cshtml"
  
    // A null layout keeps any HTML out of the response. The manifest format requires CACHE
    // MANIFEST as the very first line.
    Layout = null;
    // The content type and headers are set before anything is written, while the response can
    // still accept header changes.
    var response = httpContextAccessor.HttpContext.Response;
    response.ContentType = "text/cache-manifest";
    // Cache-Control no-cache and an Expires of -1 make the browser ask the server for the manifest
    // on each update check.
    response.Headers["Cache-Control"] = "no-cache";
    response.Headers["Expires"] = "-1";

#line default
#line hidden
#nullable disable
            WriteLiteral("CACHE MANIFEST\r\n# Server Assembly Version: ");
#nullable restore
#line 8 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\AppCache\AppCacheManifest.cshtml"
                             Write(Model.AssemblyVersion);

#line default
#line hidden
#nullable disable
            // The NETWORK section with * lets any resource not listed under CACHE load from the
            // network.
            WriteLiteral("\r\nNETWORK:\r\n*\r\n\r\nCACHE:\r\n");
#nullable restore
#line 13 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\AppCache\AppCacheManifest.cshtml"
 // Each cache entry goes through Write, which HTML-encodes its text. A character such as an
 // ampersand therefore appears encoded in the manifest.
 foreach (var cacheItem in Model.CacheCollection)
{

#line default
#line hidden
#nullable disable
#nullable restore
#line 14 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\AppCache\AppCacheManifest.cshtml"
Write(cacheItem);

#line default
#line hidden
#nullable disable
#nullable restore
#line 15 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\AppCache\AppCacheManifest.cshtml"
}

#line default
#line hidden
#nullable disable
        }
        #pragma warning restore 1998
#nullable restore
        /// <summary>
        /// These injected properties are filled when the page is activated. ExecuteAsync relies on
        /// httpContextAccessor already being set when it reads the response.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; }
#nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; }
#nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; }
#nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
#nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
#nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
#nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
#nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.AppCache.AppCacheModel> Html { get; private set; }
    }
}
#pragma warning restore 1591
