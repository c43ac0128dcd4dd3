#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views__ViewStart), @"mvc.1.0.view", @"/Views/_ViewStart.cshtml")]

namespace AspNetCoreGeneratedDocument
{
    #nullable restore
    #line 1 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\_ViewStart.cshtml"

    #nullable disable
    #line 2 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\_ViewStart.cshtml"

    #nullable disable
    #line 3 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\_ViewStart.cshtml"

    #nullable disable
    #line 4 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\_ViewStart.cshtml"
    using System.Threading.Tasks;

    #nullable disable
    #line 5 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\_ViewStart.cshtml"
    using Microsoft.AspNetCore.Mvc;

    #nullable disable
    #line 6 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\_ViewStart.cshtml"
    using Microsoft.AspNetCore.Mvc.Rendering;

    #nullable disable
    #line 7 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\_ViewStart.cshtml"
    using Microsoft.AspNetCore.Mvc.ViewFeatures;

    #nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/_ViewStart.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views__ViewStart : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<object>
    {
        #line hidden
        #pragma warning disable 0169
        #pragma warning restore 0169
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#line 2 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\_ViewStart.cshtml"
     
    Layout = "~/Views/Shared/_BaseLayout.cshtml";

#line default
#line hidden
        }
        #pragma warning restore 1998
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
