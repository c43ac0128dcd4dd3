using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    /// <summary>
    /// HTML helpers for the page buttons and read-only values, beside WelvidexGenericHtmlHelper.
    /// A button posts its Buttons name through the form's hidden form_button_Name field, which
    /// BaseViewModel.form_button_Name binds; its text is the "btn" resource of that name, whatever its case.
    /// </summary>
    public static class WelvidexHtmlHelper
    {
        private const string FormButtonField = "form_button_Name";

        public static IHtmlContent cButton(this IHtmlHelper helper, Buttons button, HelpModule helpModule)
        {
            return helper.cButton(button, null, true, null, helpModule);
        }

        public static IHtmlContent cButton(this IHtmlHelper helper, Buttons button, object htmlAttributes)
        {
            return helper.cButton(button, null, false, htmlAttributes);
        }

        /// <summary>
        /// A button named after <paramref name="button"/>. It posts the form after setting
        /// form_button_Name; an isButton one runs onClick only. The Help button opens the help
        /// of <paramref name="helpModule"/>.
        /// </summary>
        public static IHtmlContent cButton(this IHtmlHelper helper, Buttons button, string onClick = null, bool isButton = false, object htmlAttributes = null, HelpModule helpModule = HelpModule.None, bool display = true)
        {
            string name = button.ToString();
            TagBuilder input = new TagBuilder("input");
            input.TagRenderMode = TagRenderMode.SelfClosing;
            input.MergeAttributes(HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes), true);
            input.MergeAttribute("type", isButton ? "button" : "submit");
            input.MergeAttribute("id", name);
            input.MergeAttribute("name", name);
            input.MergeAttribute("value", getButtonText(name));
            input.AddCssClass("btn");

            string script = "var f=this.form&&this.form.elements['" + FormButtonField + "'];if(f){f.value='" + name + "';}";
            if (helpModule != HelpModule.None)
            {
                script += "if(typeof openHelp==='function'){openHelp('" + helpModule.ToString() + "');}";
            }
            if (StringUtil.isNotBlank(onClick))
            {
                script += onClick;
            }
            input.MergeAttribute("onclick", script, true);
            if (!display)
            {
                input.MergeAttribute("style", "display:none", true);
            }
            if (isDisabled(helper, name))
            {
                input.MergeAttribute("disabled", "disabled", true);
            }

            return input;
        }

        /// <summary>
        /// A button for a cell of a client-side grid: a link or button that puts
        /// <paramref name="argument"/> (script text, e.g. a row's column) and the row index into
        /// grid_argument/grid_index, <paramref name="gridId"/> into grid_target, and posts the
        /// form under the button's name. Its pages write it into a script's "..." text, the argument and
        /// text breaking out of it ("\"+full[1]+\""): its attributes are in single quotes and the argument
        /// and text are written as given.
        /// </summary>
        public static IHtmlContent cGridButton(this IHtmlHelper helper, Buttons button, string gridId, int index, string argument, string text, ButtonType buttonType = ButtonType.button, object htmlAttributes = null)
        {
            string name = button.ToString();
            bool link = buttonType == ButtonType.Link || buttonType == ButtonType.LinkButton || buttonType == ButtonType.ButtonLink || buttonType == ButtonType.AncherButton;
            TagBuilder tag = new TagBuilder(link ? "a" : "input");
            tag.MergeAttributes(HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes), true);
            string script = "var f=this.form||document.forms[0];"
                + "f.elements['grid_target']&&(f.elements['grid_target'].value='" + gridId + "');"
                + "f.elements['grid_index']&&(f.elements['grid_index'].value='" + index.ToString(CultureInfo.InvariantCulture) + "');"
                + "f.elements['grid_argument']&&(f.elements['grid_argument'].value='cGridButtonArgument');"
                + "f.elements['" + FormButtonField + "']&&(f.elements['" + FormButtonField + "'].value='" + name + "');"
                + "f.submit();return false;";
            if (link)
            {
                tag.MergeAttribute("href", "#");
                tag.InnerHtml.SetHtmlContent("cGridButtonText");
            }
            else
            {
                tag.TagRenderMode = TagRenderMode.SelfClosing;
                tag.MergeAttribute("type", "button");
                tag.MergeAttribute("value", "cGridButtonText");
                tag.AddCssClass("btn");
            }
            tag.MergeAttribute("name", name);
            tag.MergeAttribute("onclick", script, true);

            var markup = new System.IO.StringWriter();
            tag.WriteTo(markup, System.Text.Encodings.Web.HtmlEncoder.Default);
            return new HtmlString(markup.ToString().Replace('"', '\'').Replace("cGridButtonArgument", argument).Replace("cGridButtonText", text ?? getButtonText(name)));
        }

        /// <summary>
        /// The value of the property as text for a read-only page: the text of the matching item of
        /// <paramref name="dropdownlist"/> when given, an amount with two decimals (and the dollar
        /// sign where cIsAmount asks for it), a date in the application's format; followed by a
        /// hidden field of the value unless <paramref name="withHiddenField"/> is false.
        /// </summary>
        public static IHtmlContent cDisplayForView<TModel, TProperty>(this IHtmlHelper<TModel> helper, Expression<Func<TModel, TProperty>> expression, IEnumerable<SelectListItem> dropdownlist = null, bool withHiddenField = true)
        {
            IModelExpressionProvider provider = (IModelExpressionProvider)helper.ViewContext.HttpContext.RequestServices.GetService(typeof(IModelExpressionProvider));
            ModelExpression modelExpression = provider.CreateModelExpression(helper.ViewData, expression);
            object value = modelExpression.Model;
            string text = formatValue(helper, expression, value);

            if (dropdownlist != null && value != null)
            {
                SelectListItem item = dropdownlist.FirstOrDefault(a => a.Value == value.ToString());
                if (item != null)
                {
                    text = item.Text;
                }
            }

            TagBuilder span = new TagBuilder("span");
            span.MergeAttribute("id", helper.cIdFor(expression) + "_View");
            span.InnerHtml.SetContent(text);

            HtmlContentBuilder content = new HtmlContentBuilder();
            content.AppendHtml(span);
            if (withHiddenField)
            {
                content.AppendHtml(helper.cHiddenFor(expression));
            }
            return content;
        }

        /// <summary>
        /// An img src of the encrypted file location: "{imageHandlerUrl}?{encryptedLocation}", a URL
        /// that streams the image.
        /// </summary>
        public static IHtmlContent cSrcForImageTags(this IHtmlHelper helper, string encryptedLocation, string imageHandlerUrl)
        {
            return new HtmlString(imageHandlerUrl + "?" + Uri.EscapeDataString(encryptedLocation ?? string.Empty));
        }

        /// <summary>
        /// A submit button with free text (not a Buttons name) that posts under <paramref name="name"/>.
        /// </summary>
        public static IHtmlContent CCustomSubmit(this IHtmlHelper helper, string name, string text, object htmlAttributes = null)
        {
            TagBuilder input = new TagBuilder("input");
            input.TagRenderMode = TagRenderMode.SelfClosing;
            input.MergeAttributes(HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes), true);
            input.MergeAttribute("type", "submit");
            input.MergeAttribute("id", name);
            input.MergeAttribute("name", name);
            input.MergeAttribute("value", text);
            input.MergeAttribute("onclick", "var f=this.form&&this.form.elements['" + FormButtonField + "'];if(f){f.value='" + name + "';}", true);
            input.AddCssClass("btn");
            return input;
        }

        /// <summary>
        /// Script that posts the form of the element <paramref name="elementId"/> as if <paramref name="button"/>
        /// were pressed (a dropdown's change event refreshing the page); <paramref name="script"/> runs first, and
        /// with <paramref name="validate"/> the form must pass its client-side validation.
        /// </summary>
        public static IHtmlContent CCustomSubmit(this IHtmlHelper helper, Buttons button, string elementId, string script, bool validate = true)
        {
            string name = button.ToString();
            return new HtmlString((script ?? string.Empty)
                + "var e=document.getElementById('" + elementId + "');var f=e?e.form:document.forms[0];"
                + "if(f){if(f.elements['" + FormButtonField + "']){f.elements['" + FormButtonField + "'].value='" + name + "';}"
                + (validate ? "if(typeof $==='function'&&$(f).valid&&!$(f).valid()){return false;}" : string.Empty)
                + "f.submit();}");
        }

        private static string formatValue<TModel, TProperty>(IHtmlHelper<TModel> helper, Expression<Func<TModel, TProperty>> expression, object value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            bool isAmount;
            bool showDollarOnView;
            WelvidexGenericHtmlHelper.getIsAmount(helper, expression, out isAmount, out showDollarOnView);
            if (isAmount)
            {
                decimal amount;
                if (decimal.TryParse(value.ToString(), NumberStyles.Number, CultureInfo.CurrentCulture, out amount))
                {
                    return (showDollarOnView ? "$" : string.Empty) + amount.ToString("N2", CultureInfo.CurrentCulture);
                }
                return value.ToString();
            }

            string format = WelvidexGenericHtmlHelper.getFormatForTextbox(helper, expression, null);
            if (StringUtil.isNotBlank(format) && format.Contains("{0"))
            {
                return string.Format(CultureInfo.CurrentCulture, format, value);
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToString(StringUtil.isBlank(format) ? Constants.MvcFormatDate : format, CultureInfo.CurrentCulture);
            }
            return value.ToString();
        }

        private static string getButtonText(string name)
        {
            string text = null;
            try
            {
                System.Resources.ResourceSet texts = AppResources.ResourceManager.GetResourceSet(CultureInfo.InvariantCulture, true, true);
                text = AppResources.getResourceString("btn" + name, AppResources.Culture) ?? AppResources.getResourceString(name, AppResources.Culture)
                    ?? texts.GetString("btn" + name, true) ?? texts.GetString(name, true);
            }
            catch (System.Resources.MissingManifestResourceException)
            {
            }
            return text ?? name;
        }

        /// <summary>
        /// A button is disabled when the page model lists it in DisablePropDictionary.
        /// </summary>
        private static bool isDisabled(IHtmlHelper helper, string name)
        {
            Models.BaseViewModel model = helper.ViewData.Model as Models.BaseViewModel;
            bool disabled;
            return model != null && model.DisablePropDictionary.TryGetValue(name, out disabled) && disabled;
        }
    }

    /// <summary>
    /// CelticHtmlHelper is WelvidexHtmlHelper under its other name, for callers that name it so.
    /// </summary>
    public static class CelticHtmlHelper
    {
        public static IHtmlContent cButton(IHtmlHelper helper, Buttons button, HelpModule helpModule)
        {
            return WelvidexHtmlHelper.cButton(helper, button, helpModule);
        }

        public static IHtmlContent cButton(IHtmlHelper helper, Buttons button, object htmlAttributes)
        {
            return WelvidexHtmlHelper.cButton(helper, button, htmlAttributes);
        }

        public static IHtmlContent cButton(IHtmlHelper helper, Buttons button, string onClick = null, bool submitButton = false, object htmlAttributes = null, HelpModule helpModule = HelpModule.None, bool display = true)
        {
            return WelvidexHtmlHelper.cButton(helper, button, onClick, submitButton, htmlAttributes, helpModule, display);
        }

        public static IHtmlContent cGridButton(IHtmlHelper helper, Buttons button, string gridId, int index, string argument, string text, ButtonType buttonType = ButtonType.button, object htmlAttributes = null)
        {
            return WelvidexHtmlHelper.cGridButton(helper, button, gridId, index, argument, text, buttonType, htmlAttributes);
        }

        public static IHtmlContent cDisplayForView<TModel, TProperty>(IHtmlHelper<TModel> helper, Expression<Func<TModel, TProperty>> expression, IEnumerable<SelectListItem> dropdownlist = null, bool withHiddenField = true)
        {
            return WelvidexHtmlHelper.cDisplayForView(helper, expression, dropdownlist, withHiddenField);
        }

        public static IHtmlContent cSrcForImageTags(IHtmlHelper helper, string encryptedLocation, string imageHandlerUrl)
        {
            return WelvidexHtmlHelper.cSrcForImageTags(helper, encryptedLocation, imageHandlerUrl);
        }

        public static IHtmlContent CCustomSubmit(IHtmlHelper helper, string name, string text, object htmlAttributes = null)
        {
            return WelvidexHtmlHelper.CCustomSubmit(helper, name, text, htmlAttributes);
        }

        public static IHtmlContent CCustomSubmit(IHtmlHelper helper, Buttons button, string elementId, string script, bool validate = true)
        {
            return WelvidexHtmlHelper.CCustomSubmit(helper, button, elementId, script, validate);
        }
    }
}
