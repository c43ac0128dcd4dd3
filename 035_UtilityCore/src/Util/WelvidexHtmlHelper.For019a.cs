using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;

namespace Utility.Core.Util
{
    /// <summary>
    /// The custom submit of a page button bound to a field (019's audit letter search and clearing
    /// house details pages): a submit button named after the Buttons value, hidden unless
    /// <c>display</c>, that the field with id <c>controlId</c> presses when its value changes, so
    /// the page posts back with form_button_Name set to that button.
    /// </summary>
    public static class WelvidexHtmlHelperFor019a
    {
        public static IHtmlContent CCustomSubmit(this IHtmlHelper helper, Buttons button, string controlId, string text, bool display = false)
        {
            string name = button.ToString();
            HtmlContentBuilder content = new HtmlContentBuilder();
            content.AppendHtml(helper.CCustomSubmit(name, text, display ? null : new { style = "display:none" }));
            content.AppendHtml("<script type=\"text/javascript\">(function(){var c=document.getElementById('" + controlId + "');if(c){c.addEventListener('change',function(){var b=document.getElementById('" + name + "');if(b){b.click();}});}})();</script>");
            return content;
        }
    }
}
