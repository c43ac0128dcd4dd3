using System;
using System.Collections.Specialized;
using System.Web;

namespace GenUtil.Util
{
    /// <summary>
    /// Hands the browser over to another site (payment, routing, the other web app) with a
    /// self-submitting form: the inputs added with Add are posted to Url. The WebForms twin of
    /// Utility.Core.Util.RemotePost.
    /// </summary>
    public class RemotePost
    {
        private NameValueCollection Inputs = new NameValueCollection();

        public string Url = string.Empty;
        public string Method = "post";
        public string FormName = "form1";

        public void Add(string name, string value)
        {
            Inputs.Add(name, value);
        }

        /// <summary>Posts with a plain page; targetTop posts into the parent frame.</summary>
        public void Post(bool targetTop)
        {
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.Write("<html><head><link rel=\"Shortcut Icon\" href=\"#\" />");
            response.Write(string.Format("</head><body onload=\"document.{0}.submit()\">", FormName));
            response.Write(FormTag(targetTop));
            WriteInputs(response);
            response.Write("</form></body></html>");
            response.End();
        }

        /// <summary>
        /// Posts with a page in the colours of the theme and a "processing" image while the form
        /// is sent.
        /// </summary>
        public void Post(string themeName, string backgroundImage, bool targetTop)
        {
            string backGroundColor;
            if (StringUtil.equalsIgnoreCase(themeName, "BlueTheme"))
                backGroundColor = "#f2f8ff";
            else if (StringUtil.equalsIgnoreCase(themeName, "AODA"))
                backGroundColor = "#f4f4f4";
            else if (StringUtil.equalsIgnoreCase(themeName, "GoldenTheme"))
                backGroundColor = "#fbf9e1";
            else
                backGroundColor = "#E4E7EB";

            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.Write("<html><head><link rel=\"Shortcut Icon\" href=\"#\" />");
            response.Write(string.Format("</head><body style=\"background-color:" + backGroundColor +
                "\" onload=\"document.{0}.submit()\"><div style=\"z-index: 999999; position: absolute; top: 45%; left: 45%;\"><img src=\"" +
                HttpUtility.HtmlAttributeEncode(backgroundImage) + "\" alt=\"Processing...\" style=\"height:70px;width:70px;\"/></div> ", FormName));
            response.Write(FormTag(targetTop));
            WriteInputs(response);
            response.Write("</form></body></html>");
            response.End();
        }

        private string FormTag(bool targetTop)
        {
            string target = targetTop ? "target=\"_parent\"" : string.Empty;
            return string.Format("<form " + target + " name=\"{0}\" method=\"{1}\" action=\"{2}\" >",
                HttpUtility.HtmlAttributeEncode(FormName), HttpUtility.HtmlAttributeEncode(Method), HttpUtility.HtmlAttributeEncode(Url));
        }

        private void WriteInputs(HttpResponse response)
        {
            for (int i = 0; i < Inputs.Keys.Count; i++)
            {
                response.Write(string.Format("<input name=\"{0}\" type=\"hidden\" value=\"{1}\" />",
                    HttpUtility.HtmlAttributeEncode(Inputs.Keys[i]), HttpUtility.HtmlAttributeEncode(Inputs[Inputs.Keys[i]])));
            }
        }
    }
}
