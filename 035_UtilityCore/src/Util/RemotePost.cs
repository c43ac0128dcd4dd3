/*
 * Renders into the current HTTP response an HTML page whose form submits itself on load, so the
 * browser re-posts data to the configured Url. Callers set Url, Method, FormName and the page-text
 * fields and add name/value pairs through Add before calling one of the Post overloads. Each
 * overload clears the response and writes the whole page; they differ in what the form carries:
 * the collected inputs in two of them, or a serialized MultiLineFormPostRequest in a hidden
 * textarea in the third. The nested classes describe the XML element shapes used for that
 * serialization.
 */
#pragma warning disable IDE1006 // Naming Styles
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo;

namespace Utility.Core.Util
{
    public  class RemotePost : ZenroDorPost
    {
        /// <summary>
        /// Post reads the response through this accessor when it is called, so each call writes to
        /// the request being handled at that moment.
        /// </summary>
        private readonly IHttpContextAccessor httpContextAccessor;
        private AppLogger logger = new AppLogger( typeof( RemotePost ) );
        /// <summary>
        /// Insertion-ordered pairs rendered by the input-based overloads; adding the same name
        /// twice keeps one key, and reading it through the indexer joins the values with commas
        /// (Add("a","1") then Add("a","2") yields one input with value "1,2").
        /// </summary>
        NameValueCollection Inputs = new NameValueCollection();

        public string Url = string.Empty;
        public string Method = "post";
        /// <summary>
        /// Used as the form's name and in the body's document.{FormName}.submit() call, so the
        /// onload script finds the form through this value.
        /// </summary>
        public string FormName = "form1";
        /// <summary>
        /// This field and the three below it are used only by the XML overload of Post.
        /// </summary>
        public string GeneralMessageToTheUser= string.Empty;
        public string AbsoluteBackGroundImagePath = string.Empty;
        public string HTMLPageHeader= string.Empty;
        public string HTMLPageFooter = string.Empty;
        /// <summary>
        /// Set through the property or setXMLPostRequestData; the XML overload of Post serializes
        /// its own argument rather than reading this field.
        /// </summary>
        MultiLineFormPostRequest multiLineFormPostRequest = null;
        public RemotePost(IHttpContextAccessor httpContextAccessor)
        {
            this.httpContextAccessor = httpContextAccessor;
        }
        public MultiLineFormPostRequest MultiLineFormPostRequest
        {
            get{ return multiLineFormPostRequest;}
            set { multiLineFormPostRequest=value;}
        }
     public void  Add(string name, string value)
	{
	   Inputs.Add(name, value); 
	}
     public void setXMLPostRequestData(MultiLineFormPostRequest multiLineFormPostRequest)
     {
         this.multiLineFormPostRequest = multiLineFormPostRequest;
     }
     public void Post(bool targetTop, bool logRequestInfo = false)
     {
         HttpResponse httpResponse = httpContextAccessor.HttpContext.Response;
         // Clearing first makes the generated page the entire response body.
         httpResponse.Clear();
         // Each write is waited on synchronously, so the fragments reach the response in order
         // before the next one starts.
         httpResponse.WriteAsync("<html><head><link rel=\"Shortcut Icon\" href=\"#\" />").GetAwaiter().GetResult();
         httpResponse.WriteAsync(string.Format("</head><body onload=\"document.{0}.submit()\">", this.FormName)).GetAwaiter().GetResult();
         string target = string.Empty;
         // target="_parent" makes the submitted page load in the parent browsing context instead
         // of the frame that holds this page.
         if (targetTop)
             target = "target=\"_parent\"";
         // Form name, method and action are HTML-encoded; display:none keeps the form and all of
         // its inputs invisible while it submits.
         httpResponse.WriteAsync(string.Format("<form " + target + " name=\"{0}\" method=\"{1}\" action=\"{2}\" style='display:none'>", WebUtility.HtmlEncode(this.FormName), WebUtility.HtmlEncode(this.Method), WebUtility.HtmlEncode(this.Url))).GetAwaiter().GetResult();
         for (int i = 0; i < Inputs.Keys.Count; i++)
         {
             // The first key is written as a hidden input and every later key as a text input;
             // because the form is hidden, none of them are shown.
             if (i == 0)
             { httpResponse.WriteAsync(string.Format("<input name=\"{0}\" type=\"hidden\" value=\"{1}\" />", WebUtility.HtmlEncode(Inputs.Keys[i]), WebUtility.HtmlEncode(Inputs[Inputs.Keys[i]]))).GetAwaiter().GetResult(); }
             else
             { httpResponse.WriteAsync(string.Format("<input name=\"{0}\" type=\"text\" value=\"{1}\" />", WebUtility.HtmlEncode(Inputs.Keys[i]), WebUtility.HtmlEncode(Inputs[Inputs.Keys[i]]))).GetAwaiter().GetResult(); }

         }
         httpResponse.WriteAsync("</form>").GetAwaiter().GetResult();
         httpResponse.WriteAsync("</body></html>").GetAwaiter().GetResult();
         // Rebuilds the same markup for the log, except that the logged form tag carries no
         // display:none style.
         if (logRequestInfo)
         {
             StringBuilder sb = new StringBuilder();
             sb.AppendLine("<html><head><link rel=\"Shortcut Icon\" href=\"#\" />");
             sb.AppendLine(string.Format("</head><body onload=\"document.{0}.submit()\">", this.FormName));
             sb.AppendLine(string.Format("<form " + target + " name=\"{0}\" method=\"{1}\" action=\"{2}\" >", WebUtility.HtmlEncode(this.FormName), WebUtility.HtmlEncode(this.Method), WebUtility.HtmlEncode(this.Url)));
             for (int i = 0; i < Inputs.Keys.Count; i++)
             {
                 if (i == 0)
                     sb.AppendLine(string.Format("<input name=\"{0}\" type=\"hidden\" value=\"{1}\" />", WebUtility.HtmlEncode(Inputs.Keys[i]), WebUtility.HtmlEncode(Inputs[Inputs.Keys[i]])));
                 else
                     sb.AppendLine(string.Format("<input name=\"{0}\" type=\"text\" value=\"{1}\" />", WebUtility.HtmlEncode(Inputs.Keys[i]), WebUtility.HtmlEncode(Inputs[Inputs.Keys[i]])));
             }
             sb.AppendLine("</form>");
             sb.AppendLine("</body></html>");
             logger.info("Form Post Data: " + sb.ToString());
         }
     }
     public void Post(bool targetTop, MultiLineFormPostRequest multiLineFormPostRequest, bool logRequestInfo = false)
     {

         HttpResponse httpResponse = httpContextAccessor.HttpContext.Response;
         StringBuilder sb = new StringBuilder();
         string target = string.Empty;
         if (targetTop)
         {
             target = "target=\"_parent\"";
         }
            sb.AppendLine("<html><head><link rel=\"Shortcut Icon\" href=\"#\" />");
         // Page styles: a coloured header bar, a footer pinned to the bottom, an orange .warning
         // box for the user message, and a .loading image fixed near the centre of the viewport.
         sb.AppendLine("<style>body {font-family: Arial, Helvetica, sans-serif;  text-align:center;}" +
         "/* Style the header */ header {  background-color: #666;  padding: 5px;  text-align: center;  font-size: 35px;  color: white;} " +
         "/* Style the footer */ footer {  background-color: #777;  padding: 5px;  text-align: center;  color: white;  bottom:0;  position:absolute;  width:99%} " +
         ".warning {"+
         "\tbackground-color: #ff9800; /* Orange */"+
         "\tfont-size: 25;"+
         "\tpadding: 30px;}" +
         " .loading{"+
         "\tposition: fixed;"+
         "\tz-index: 999999;"+
         "\ttop: 45%;"+
         "\tleft: 45%;} </style>");
         sb.AppendLine(string.Format("</head><body onload=\"document.{0}.submit()\">", this.FormName));
         sb.AppendLine("<header><h2>" + HTMLPageHeader + "</h2></header>");
        sb.AppendLine("<span class=\"warning\">" + GeneralMessageToTheUser + "</span>");
        sb.AppendLine("<footer><p>"+HTMLPageFooter+"</p></footer>");
        // The image path is HTML-encoded before it goes into the src attribute.
        sb.AppendLine("<div><img src=\"" + WebUtility.HtmlEncode(AbsoluteBackGroundImagePath) + "\" class=\"loading\" align=\"center\" /></div>");
        sb.AppendLine(string.Format("<form " + target + " name=\"{0}\" method=\"{1}\" action=\"{2}\" >", WebUtility.HtmlEncode(this.FormName), WebUtility.HtmlEncode(this.Method), WebUtility.HtmlEncode(this.Url)));
         // The textarea's text content is what the browser submits under the name ORDER_XML; the
         // textarea itself stays hidden.
         sb.AppendLine("<textarea name=\"ORDER_XML\" id=\"ORDER_XML\"  cols=\"90\" rows=\"27\" style=\"display: none;\" >");
         // An XML declaration is prepended to the serialized request and the whole string is
         // HTML-encoded, so it stays text inside the textarea and the browser decodes the entities
         // back to raw XML when it submits.
         sb.AppendLine(WebUtility.HtmlEncode("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + StringUtil.getSerializedXml(typeof(MultiLineFormPostRequest), multiLineFormPostRequest)));
         sb.AppendLine("</textarea>");
         sb.AppendLine("</form></body></html>");
            // The page is logged before it is written, so the log holds the exact markup that is
            // sent.
            if (logRequestInfo)
		{
			logger.info("Form Post Data: " + sb.ToString());
		}
         httpResponse.Clear();
         httpResponse.WriteAsync(sb.ToString());
         

     }
     public void Post(string themeName, string backgroundImage, bool targetTop)
     {
        string backGroundColor=null;
        // The theme name selects the page background: BlueTheme gives #f2f8ff, AODA gives #f4f4f4,
        // GoldenTheme gives #fbf9e1, and any other value falls through to #E4E7EB.
        if(StringUtil.equalsIgnoreCase(themeName, "BlueTheme"))
            backGroundColor = "#f2f8ff";
        else if(StringUtil.equalsIgnoreCase(themeName, "AODA"))
            backGroundColor = "#f4f4f4";
        else if(StringUtil.equalsIgnoreCase(themeName, "GoldenTheme"))
            backGroundColor = "#fbf9e1";
        else
            backGroundColor = "#E4E7EB";

          // The colour and the encoded image path are concatenated into the format string, so only
          // {0}, the form name, is substituted; the image sits in a fixed 70x70 box near the
          // centre while the form submits.
          String strBodyTag = string.Format("</head><body style=\"background-color:"+ backGroundColor +
              "\" onload=\"document.{0}.submit()\"><div style=\"z-index: 999999; position: absolute; top: 45%; left: 45%;\"\"><img src=\"" + WebUtility.HtmlEncode(backgroundImage) +
              "\" alt=\"Processing...\" style=\"height:70px;width:70px;\"/></div> ", this.FormName);


         string strTarget = string.Empty;
         if (targetTop)
             strTarget = "target=\"_parent\"";

         String strFormTag = string.Format("<form " + strTarget + " name=\"{0}\" method=\"{1}\" action=\"{2}\" >", WebUtility.HtmlEncode(this.FormName), WebUtility.HtmlEncode(this.Method), WebUtility.HtmlEncode(this.Url));
         String strHeadTag = "<html><head><link rel=\"Shortcut Icon\" href=\"#\" />";
         String strInputTag = String.Empty;
         String strFormCloseTag = "</form>";
         String strHTMLClosetag = "</body></html>";

         HttpResponse httpResponse = httpContextAccessor.HttpContext.Response;
         httpResponse.Clear();
         httpResponse.WriteAsync(strHeadTag).GetAwaiter().GetResult();
         httpResponse.WriteAsync(strBodyTag).GetAwaiter().GetResult();
         httpResponse.WriteAsync(strFormTag).GetAwaiter().GetResult();
            // In this overload every input is written as a hidden field, in the order the keys
            // were added.
            for (int i = 0; i < Inputs.Keys.Count; i++)
            {
                strInputTag = String.Format("<input name=\"{0}\" type=\"hidden\" value=\"{1}\">", WebUtility.HtmlEncode(Inputs.Keys[i]), WebUtility.HtmlEncode(Inputs[Inputs.Keys[i]]));
                httpResponse.WriteAsync(strInputTag).GetAwaiter().GetResult();
            }
                
         httpResponse.WriteAsync(strFormCloseTag).GetAwaiter().GetResult();
         httpResponse.WriteAsync(strHTMLClosetag).GetAwaiter().GetResult();
     }
        /// <summary>
        /// Maps to a productLines element; each property is written as a child element under the
        /// name given in its attribute.
        /// </summary>
        [XmlRoot(ElementName = "productLines")]
             
             public class ProductLines
     {

        [XmlElement(ElementName = "productAmount")]
        public string ProductAmount { get; set; }
        [XmlElement(ElementName = "lexisNexisProductCode")]
        public string LexisNexisProductCode { get; set; }
        [XmlElement(ElementName = "refField")]
        public string RefField { get; set; }
        [XmlElement(ElementName = "refField1")]
        public string RefField1 { get; set; }
        [XmlElement(ElementName = "refField2")]
        public string RefField2 { get; set; }
        [XmlElement(ElementName = "refField3")]
        public string RefField3 { get; set; }
        [XmlElement(ElementName = "refField4")]
        public string RefField4 { get; set; }
        [XmlElement(ElementName = "refField5")]
        public string RefField5 { get; set; }
    }

               
        /// <summary>
        /// Wraps one ProductLines entry under a paymentLineItems element.
        /// </summary>
        [XmlRoot(ElementName = "paymentLineItems")]
             
     public class PaymentLineItems
        {

            [XmlElement(ElementName = "productLines")]
            public ProductLines ProductLines { get; set; }
  

        }


        /// <summary>
        /// Maps to a customerInformation element; it declares no members, so it serializes as an
        /// empty element.
        /// </summary>
        [XmlRoot(ElementName = "customerInformation")]
             
       public  class CustomerInformation
        {

            }
    }

}
#pragma warning restore IDE1006 // Naming Styles
