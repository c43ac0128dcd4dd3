/*
 * Renders the enterprise default page for a DefaultVM model. ExecuteAsync reads the session
 * context first, then sets the layout and title. It writes the validation summary, the
 * hidden-field partial and the card-menu partial, then any scripts the controller placed in
 * ViewBag. It ends with JavaScript that picks a WebSocket address, opens a socket with a request
 * built from the session's credential script, and asks the server to clear popup session data. The
 * session context must be read before the final script block, because that block writes values
 * from it.
 */
#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_General_Default), @"mvc.1.0.view", @"/Views/General/Default.cshtml")]

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore


using System.Net;

using System.Text.Encodings.Web;


using Utility.Core;

using Utility.Core.Models;

using Utility.Core.Util;

#nullable disable
    // Razor page typed to DefaultVM. Its injected properties are assigned by the framework before
    // ExecuteAsync runs.
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/General/Default.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_General_Default : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.DefaultVM>
    #nullable disable
    {
        #pragma warning disable 1998
        /// <summary>
        /// Output is written strictly in statement order, so moving a Write or a partial call
        /// changes where its markup appears in the page.
        /// </summary>
        public override async Task ExecuteAsync()
        {
#nullable restore
 
    // The null-forgiving operator assumes a current HttpContext. The returned WebSessionContext is
    // only used later, inside the script block.
    WebSessionContext webContext = httpContextAccessor.HttpContext!.Session.GetSessionContext();
    Layout = "~/Views/Shared/_EnterprisePageLayout.cshtml";
    // ViewBag is shared with the layout for this request, so values set here are readable there.
    ViewBag.ViewPath = "~/views/general/default.cshtml";
    ViewBag.Title = Utility.Standard.Resources.AppResources.lblDefaultTitleEnterprise;

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n\r\n\r\n\r\n");
#nullable restore
Write(Html.cValidationSummary(false));

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n");
#nullable restore
await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

#line default
#line hidden
#nullable disable

#nullable restore
// The menu partial gets Model.CardMenu as its model and a copy of ViewData with CurrentMenu added,
// so the key never reaches this page's own ViewData. Model must be non-null here.
await Html.RenderPartialAsync("~/Views/Shared/PartialView/_DefaultMenu.cshtml", Model.CardMenu, new ViewDataDictionary(ViewData){["CurrentMenu"] = Model.CurrentMenu});

#line default
#line hidden
#nullable disable

            // history.forward(1) moves ahead whenever a later history entry exists, so pressing
            // Back to return to this page bounces the browser forward again.
            WriteLiteral(@"<script type=""text/javascript"">
    window.history.forward(1)
</script>

");
#nullable restore
 // The value is written through Html.Raw, without HTML encoding, so its text reaches the page
 // exactly as set. Nothing is written when it is null.
 if (@ViewBag.JavaScript != null)
{

#line default
#line hidden
#nullable disable

#nullable restore
Write(Html.Raw(@ViewBag.JavaScript));

#line default
#line hidden
#nullable disable

#nullable restore
                           
}

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n");
#nullable restore
 // Same rule as the JavaScript value: raw output, and only when set.
 if (@ViewBag.InvoiceReportPopupScript != null)
{

#line default
#line hidden
#nullable disable

#nullable restore
Write(Html.Raw(@ViewBag.InvoiceReportPopupScript));

#line default
#line hidden
#nullable disable

#nullable restore
                                             
}

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n<script");
            // Url.Content resolves the leading ~ against the app's path base, so under /ent this
            // becomes /ent/Scripts/WebSocket.js.
            BeginWriteAttribute("src", " src=\"", 903, "\"", 947, 1);
#nullable restore
WriteAttributeValue("", 909, Url.Content("~/Scripts/WebSocket.js"), 909, 38, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("></script>\r\n");
            WriteLiteral("<script");
            BeginWriteAttribute("src", " src=\"", 996, "\"", 1047, 1);
#nullable restore
WriteAttributeValue("", 1002, Url.Content("~/Scripts/JSForActiveX.js"), 1002, 45, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("></script>\r\n\r\n");
            // The client chooses wsUri from the page protocol at run time.
            WriteLiteral(@"<script type=""text/javascript"">
     var wsUri = '';
        if (window.location.protocol == ""https:"") {
            wsUri = """);
#nullable restore
                 Write(Utility.Standard.Util.Constants.WebSocket.WebSocketHTTPSURL);

#line default
#line hidden
#nullable disable
            WriteLiteral("\";\r\n        }\r\n        else {\r\n            wsUri = \"");
#nullable restore
                 Write(Utility.Standard.Util.Constants.WebSocket.WebSocketHTTPSURL);

#line default
#line hidden
#nullable disable
            // callWebSocket hands the request to onOpen once the socket opens and passes errors to
            // onError. It calls clearSessionObject right after creating the socket, without
            // waiting for the open event. If the WebSocket constructor throws, the user sees an
            // alert.
            WriteLiteral(@""";
    }

    var reqData = null;
            function callWebSocket(reqData) {
                    try {
                        var request = reqData;  //JSON.stringify(reqData);
                        websocket = new WebSocket(wsUri);
                        websocket.onopen = function (evt) { onOpen(request) };
                        websocket.onerror = function (evt) { onError(evt) };
                        clearSessionObject();
                    }
                    catch (err) {
                        alert(""websocket protocol is not supported on this browser"");
                    }
    }
    if ('");
#nullable restore
      Write(webContext.ScriptToOpenActiveXForCredential);

#line default
#line hidden
#nullable disable
            WriteLiteral("' != null) {\r\n        var encodeData = ('");
#nullable restore
                        // UrlEncode turns spaces into '+', and Write then HTML-encodes '+' as
                        // &#x2B;. The script therefore runs decodeURIComponent and replaces &#x2B;
                        // with a space. For example, "a b" becomes "a+b", is written as
                        // "a&#x2B;b", and is restored to "a b".
                        Write(WebUtility.UrlEncode(webContext.ScriptToOpenActiveXForCredential));

#line default
#line hidden
#nullable disable
            // clearSessionObject sends a GET to ClearSessionForPopup and only logs to the console
            // when the reply text is not "Success".
            WriteLiteral(@"');
        var decod = decodeURIComponent(encodeData);
        decod = decod.replace(/&#x2B;/g, "" "");
        reqData = decod;
    }
    if (reqData != """") {
        callWebSocket(reqData);
    }

    function clearSessionObject(){
    $.ajax({
        type: 'GET',
        url: '../../General/ClearSessionForPopup',
        success: function (data) {
    if(data != ""Success""){
    console.log('Error in ClearSessionForPopup Method');
    }
        }
    });
    }

</script>");
        }
        #pragma warning restore 1998
        #nullable restore
            /// <summary>
            /// Supplies the request's HttpContext, whose session is read at the start of
            /// ExecuteAsync.
            /// </summary>
            [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
            public global::Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; } = default!;
        #nullable disable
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
            /// <summary>
            /// Typed to DefaultVM, and used for the validation summary and both partial renders.
            /// </summary>
            [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
            public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.DefaultVM> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
