using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Http;

using static Utility.Standard.Util.Constants;
using Utility.Standard.Util;
using System.Text;
using System.Text.Encodings.Web;
using System.IO;


namespace Utility.Core.Util
{
    /// <summary> Generic class for all Welvidex HTML helpers. </summary>
    public static class WelvidexGenericHtmlHelper
    {
        public static readonly string dataValNumberErrorMessage;

        static WelvidexGenericHtmlHelper()
        {
            dataValNumberErrorMessage = Constants.UtilSettings.ApplicationMessages("GEN18", new[] { "{0}" }).Message;
        }

        #region cTextBox (Textbox, textarea etc.)

        /// <summary> .NET MVC html helper to generate Text Box from the model for a property whose name is specified. </summary>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="name"> String property name associated with the text box. Also used for HTML ID of the generated element. </param>
        /// <param name="value"> Object value containing property specified from model. </param>
        /// <returns>HTML string for Text Box.</returns>
        public static IHtmlContent cTextBox(this IHtmlHelper helper, String name, Object value)
        {
            return helper.cTextBox(name, value, new { });
        }

        /// <summary> .NET MVC html helper to generate Text Box from the model for a property whose name is specified. </summary>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="name"> String property name associated with the text box. Also used for HTML ID of the generated element. </param>
        /// <param name="value"> Object value containing property specified from model. </param>
        /// <param name="htmlAttributes"> Object to specify any goven attributes to associate with the text box. </param>
        /// <returns>HTML string for Text Box.</returns>
        public static IHtmlContent cTextBox(this IHtmlHelper helper, String name, Object value, Object htmlAttributes)
        {
            return helper.cTextBox(name, value, HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes));
        }

        /// <summary> .NET MVC html helper to generate Text Box from the model for a property whose name is specified. </summary>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="name"> String property name associated with the text box. Also used for HTML ID of the generated element. </param>
        /// <param name="value"> Object value containing property specified from model. </param>
        /// <param name="attributes"> HTML attributes obtained from '<see cref="HtmlHelper.AnonymousObjectToHtmlAttributes"/>' method. </param>
        /// <returns> HTML string for Text Box. </returns>
        public static IHtmlContent cTextBox(this IHtmlHelper helper, String name, Object value, IDictionary<String, Object> attributes)
        {
            return helper.TextBox(name, value, attributes);
        }

        /// <summary> .NET MVC html helper to generate Text Box from the model for a property. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TProperty"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <returns> HTML string for Text Box. </returns>
        public static IHtmlContent cTextBoxFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression)
        {
            return helper.cTextBoxFor(expression, new { });
        }

        /// <summary> .NET MVC html helper to generate Text Box from the model for a property. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TProperty"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <param name="attributes"> HTML attributes to be applied on the HTML textbox. <example> new { @class = "someClass", disabled = "disabled" } </example> </param>
        /// <returns> HTML string for Text Box. </returns>
        public static IHtmlContent cTextBoxFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, Object attributes)
        {
            return helper.cTextBoxFor(expression, HtmlHelper.AnonymousObjectToHtmlAttributes(attributes));
        }

        /// <summary> .NET MVC html helper to generate Text Box from the model for a property. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TProperty"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <param name="attributes"> HTML attributes obtained from '<see cref="HtmlHelper.AnonymousObjectToHtmlAttributes"/>' method. </param>
        /// <returns> HTML string for Text Box. </returns>
        public static IHtmlContent cTextBoxFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IDictionary<String, Object> attributes)
        {
            //Fetch all data annotations
            var attributesTemp = combineAttributesWithDataAnnotationAttributes(helper, expression, attributes);
            //Fetch format for datetimes
            var format = getFormatForTextbox(helper, expression, attributesTemp);
            return helper.TextBoxFor(expression, format, attributesTemp);
        }

        /// <summary> .NET MVC html helper to generate TextArea from the model. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TProperty"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <param name="attributes"> HTML attributes to be applied on the HTML textbox. <example> new { @class = "someClass", disabled = "disabled" } </example> </param>
        /// <returns> HTML string for Text Box. </returns>
        public static IHtmlContent cTextAreaFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, Object attributes)
        {
            return helper.cTextAreaFor(expression, HtmlHelper.AnonymousObjectToHtmlAttributes(attributes));
        }

        /// <summary> .NET MVC html helper to generate TextArea from the model. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TProperty"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <param name="attributes"> HTML attributes obtained from '<see cref="HtmlHelper.AnonymousObjectToHtmlAttributes"/>' method. </param>
        /// <returns> HTML string for Text Box. </returns>
        public static IHtmlContent cTextAreaFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IDictionary<String, Object> attributes)
        {
            //Fetch all data annotations
            var attributesTemp = combineAttributesWithDataAnnotationAttributes(helper, expression, attributes);
            return helper.TextAreaFor<TModel, TProperty>(expression, attributesTemp);
        }

        #endregion

        #region cCheckBox

        /// <summary> .NET MVC html helper to generate Check Box for a property whose name is specified. </summary>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="name"> String property name associated with the Check Box. Also used for HTML ID of the generated element. </param>
        /// <param name="isChecked"> <b>True</b> to check the checkbox, <b>False</b> otherwise. </param>
        /// <returns> HTML string for Check Box. </returns>
        public static IHtmlContent cCheckBox(this IHtmlHelper helper, String name, bool isChecked)
        {
            return helper.cCheckBox(name, isChecked, null);
        }

        /// <summary> .NET MVC html helper to generate Check Box for a property whose name is specified. </summary>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="name"> String property name associated with the Check Box. Also used for HTML ID of the generated element. </param>
        /// <param name="isChecked"> <b>True</b> to check the checkbox, <b>False</b> otherwise. </param>
        /// <param name="htmlAttributes"> HTML attributes to be applied on the HTML checkbox. <example> new { @class = "someClass", disabled = "disabled" } </example> </param>
        /// <returns> HTML string for Check Box. </returns>
        public static IHtmlContent cCheckBox(this IHtmlHelper helper, String name, bool isChecked, Object htmlAttributes)
        {
            return helper.cCheckBox(name, isChecked, HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes));
        }

        /// <summary> .NET MVC html helper to generate Check Box for a property whose name is specified. </summary>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="name"> String property name associated with the Check Box. Also used for HTML ID of the generated element. </param>
        /// <param name="isChecked"> <b>True</b> to check the checkbox, <b>False</b> otherwise. </param>
        /// <param name="attributes"> HTML attributes obtained from '<see cref="HtmlHelper.AnonymousObjectToHtmlAttributes"/>' method. </param>
        /// <returns> HTML string for Check Box. </returns>
        public static IHtmlContent cCheckBox(this IHtmlHelper helper, String name, bool isChecked, IDictionary<String, Object> attributes)
        {
            return helper.CheckBox(name, isChecked, attributes);
        }

        /// <summary> .NET MVC html helper to generate Check Box for a property. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <returns> HTML string for Check Box. </returns>
        public static IHtmlContent cCheckBoxFor<TModel>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, Boolean>> expression)
        {
            return helper.cCheckBoxFor(expression, null);
        }

        /// <summary> .NET MVC html helper to generate Check Box for a property. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <param name="htmlAttributes"> HTML attributes to be applied on the HTML checkbox. <example> new { @class = "someClass", disabled = "disabled" } </example> </param>
        /// <returns> HTML string for Check Box. </returns>
        public static IHtmlContent cCheckBoxFor<TModel>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, Boolean>> expression, Object htmlAttributes)
        {
            return helper.cCheckBoxFor(expression, HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes));
        }

        /// <summary> .NET MVC html helper to generate Check Box for a property. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <param name="attributes"> HTML attributes obtained from '<see cref="HtmlHelper.AnonymousObjectToHtmlAttributes"/>' method. </param>
        /// <returns> HTML string for Check Box. </returns>
        public static IHtmlContent cCheckBoxFor<TModel>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, Boolean>> expression, IDictionary<String, Object> attributes)
        {
            return helper.CheckBoxFor(expression, attributes);
        }

        #endregion

        #region cRadioButton

        /// <summary> .NET MVC html helper to generate Radio Button for a property whose name is specified. </summary>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="value"> Value of the property in model specified by property name. </param>
        /// <returns> HTML string for Radio Button. </returns>
        public static IHtmlContent cRadioButton(this IHtmlHelper helper, String name, Object value)
        {
            return helper.cRadioButton(name, value, false);
        }

        /// <summary> .NET MVC html helper to generate Radio Button for a property whose name is specified. </summary>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="isChecked"> <b>True</b> if the radio button should be checked, <b>False</b> otherwise. </param>
        /// <returns> HTML string for Radio Button. </returns>
        public static IHtmlContent cRadioButton(this IHtmlHelper helper, String name, Object value, bool isChecked)
        {
            return helper.cRadioButton(name, value, isChecked, null);
        }

        /// <summary> .NET MVC html helper to generate Radio Button for a property whose name is specified. </summary>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="isChecked"> <b>True</b> if the radio button should be checked, <b>False</b> otherwise. </param>
        /// <param name="htmlAttributes"> HTML attributes to be applied on the HTML radio button. <example> new { @class = "someClass", disabled = "disabled" } </example> </param>
        /// <returns> HTML string for Radio Button. </returns>
        public static IHtmlContent cRadioButton(this IHtmlHelper helper, String name, Object value, bool isChecked, Object htmlAttributes)
        {
            return helper.cRadioButton(name, value, isChecked, HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes));
        }

        /// <summary> .NET MVC html helper to generate Radio Button for a property whose name is specified. </summary>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="isChecked"> <b>True</b> if the radio button should be checked, <b>False</b> otherwise. </param>
        /// <param name="attributes"> HTML attributes obtained from '<see cref="HtmlHelper.AnonymousObjectToHtmlAttributes"/>' method. </param>
        /// <returns> HTML string for Radio Button. </returns>
        public static IHtmlContent cRadioButton(this IHtmlHelper helper, String name, Object value, bool isChecked, IDictionary<String, Object> attributes)
        {
            return helper.RadioButton(name, value, isChecked, attributes);
        }

        /// <summary> .NET MVC html helper to generate Radio Button for a property. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TProperty"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <param name="value"> Value of the property in model specified by expression. </param>
        /// <returns> HTML string for Radio Button. </returns>
        public static IHtmlContent cRadioButtonFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, object value)
        {
            return helper.cRadioButtonFor(expression, value, null);
        }

        /// <summary> .NET MVC html helper to generate Radio Button for a property. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TProperty"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <param name="value"> Value of the property in model specified by expression. </param>
        /// <param name="attributes"> HTML attributes to be applied on the HTML radio button. <example> new { @class = "someClass", disabled = "disabled" } </example> </param>
        /// <returns> HTML string for Radio Button. </returns>
        public static IHtmlContent cRadioButtonFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, Object value, Object attributes)
        {
            return helper.cRadioButtonFor(expression, value, HtmlHelper.AnonymousObjectToHtmlAttributes(attributes));
        }

        /// <summary> .NET MVC html helper to generate Radio Button for a property. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TProperty"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <param name="value"> Value of the property in model specified by expression. </param>
        /// <param name="attributes"> HTML attributes obtained from '<see cref="HtmlHelper.AnonymousObjectToHtmlAttributes"/>' method. </param>
        /// <returns> HTML string for Radio Button. </returns>
        public static IHtmlContent cRadioButtonFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, Object value, IDictionary<String, Object> attributes)
        {
            return helper.RadioButtonFor(expression, value, attributes);
        }

        #endregion

        #region cHidden

        /// <summary> .NET MVC html helper to generate Hidden variable from the model for a property whose name is specified. </summary>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="name"> String property name associated with the hidden variable. Also used for HTML ID of the generated element. </param>
        /// <returns> HTML string for hidden variable. </returns>
        public static IHtmlContent cHidden(this IHtmlHelper helper, String name)
        {
            return helper.cHidden(name, null);
        }

        /// <summary> .NET MVC html helper to generate Hidden variable from the model for a property whose name is specified. </summary>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="name"> String property name associated with the hidden variable. Also used for HTML ID of the generated element. </param>
        /// <param name="value"> Object value containing property specified from model. </param>
        /// <returns> HTML string for hidden variable. </returns>
        public static IHtmlContent cHidden(this IHtmlHelper helper, String name, Object value)
        {
            return helper.cHidden(name, value, null);
        }

        /// <summary> .NET MVC html helper to generate Hidden variable from the model for a property whose name is specified. </summary>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="name"> String property name associated with the hidden variable. Also used for HTML ID of the generated element. </param>
        /// <param name="htmlAttributes"> HTML attributes to be applied on the hidden variable. <example> new { @class = "someClass", disabled = "disabled" } </example> </param>
        /// <returns> HTML string for hidden variable. </returns>
        public static IHtmlContent cHidden(this IHtmlHelper helper, String name, Object value, Object htmlAttributes)
        {
            return helper.Hidden(name, value, htmlAttributes);
        }

        /// <summary> .NET MVC html helper to generate Hidden variable from the model for a property. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TValue"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <returns> HTML string for hidden variable. </returns>
        public static IHtmlContent cHiddenFor<TModel, TValue>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TValue>> expression)
        {
            return helper.cHiddenFor(expression, null);
        }

        /// <summary> .NET MVC html helper to generate Hidden variable from the model for a property. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TValue"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <param name="htmlAttributes"> HTML attributes to be applied on the hidden variable. <example> new { @class = "someClass", disabled = "disabled" } </example> </param>
        /// <returns> HTML string for hidden variable. </returns>
        public static IHtmlContent cHiddenFor<TModel, TValue>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TValue>> expression, Object htmlAttributes)
        {
            return helper.cHiddenFor(expression, HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes));
        }

        /// <summary> .NET MVC html helper to generate Hidden variable from the model for a property. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TValue"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <param name="attributes"> HTML attributes obtained from '<see cref="HtmlHelper.AnonymousObjectToHtmlAttributes"/>' method. </param>
        /// <returns> HTML string for hidden variable. </returns>
        public static IHtmlContent cHiddenFor<TModel, TValue>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TValue>> expression, IDictionary<String, Object> attributes)
        {
            return helper.HiddenFor(expression, attributes);
        }

        #endregion

        #region cDropDownList

        /// <summary> .NET MVC html helper to generate Dropdown from the model for a property whose name is specified. </summary>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="name"> String property name associated with the DropDown. Also used for HTML ID of the generated element. </param>
        /// <param name="selectList"> List of all values to be specified at once. Obtain using '<see cref="GenericUtil.convertObjectListToSelectListGenerallyTyped <typeparamref name="T"/>"/>' method. </param>
        /// <returns> HTML string for Dropdown.  </returns>
        public static IHtmlContent cDropDownList(this IHtmlHelper helper, String name, IEnumerable<SelectListItem> selectList)
        {
            return helper.cDropDownList(name, selectList, null);
        }

        /// <summary> .NET MVC html helper to generate Dropdown from the model for a property whose name is specified. </summary>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="name"> String property name associated with the DropDown. Also used for HTML ID of the generated element. </param>
        /// <param name="selectList"> List of all values to be specified at once. Obtain using '<see cref="GenericUtil.convertObjectListToSelectListGenerallyTyped <typeparamref name="T"/>"/>' method. </param>
        /// <param name="htmlAttributes"> HTML attributes to be applied on the HTML DropDown. <example> new { @class = "someClass", disabled = "disabled" } </example> </param>
        /// <returns> HTML string for Dropdown.  </returns>
        public static IHtmlContent cDropDownList(this IHtmlHelper helper, String name, IEnumerable<SelectListItem> selectList, Object htmlAttributes)
        {
            return helper.cDropDownList(name, selectList, HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes));
        }

        /// <summary> .NET MVC html helper to generate Dropdown from the model for a property whose name is specified. </summary>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="name"> String property name associated with the DropDown. Also used for HTML ID of the generated element. </param>
        /// <param name="selectList"> List of all values to be specified at once. Obtain using '<see cref="GenericUtil.convertObjectListToSelectListGenerallyTyped <typeparamref name="T"/>"/>' method. </param>
        /// <param name="htmlAttributes"> HTML attributes obtained from '<see cref="HtmlHelper.AnonymousObjectToHtmlAttributes"/>' method. </param>
        /// <returns> HTML string for Dropdown.  </returns>
        public static IHtmlContent cDropDownList(this IHtmlHelper helper, String name, IEnumerable<SelectListItem> selectList, IDictionary<String, Object> htmlAttributes)
        {
            return helper.DropDownList(name, selectList, htmlAttributes);
        }

        /// <summary> .NET MVC html helper to generate Dropdown from the model for a property. for a property. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TProperty"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <param name="selectList"> List of all values to be specified at once. Obtain using '<see cref="GenericUtil.convertObjectListToSelectListGenerallyTyped <typeparamref name="T"/>"/>' method. </param>
        /// <returns> HTML string for Dropdown. </returns>
        public static IHtmlContent cDropDownListFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IEnumerable<SelectListItem> selectList)
        {
            return helper.cDropDownListFor(expression, selectList, new { });
        }

        /// <summary> .NET MVC html helper to generate Dropdown from the model for a property. for a property. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TProperty"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <param name="selectList"> List of all values to be specified at once. Obtain using '<see cref="GenericUtil.convertObjectListToSelectListGenerallyTyped <typeparamref name="T"/>"/>' method. </param>
        /// <param name="htmlAttributes"> HTML attributes to be applied on the HTML DropDown. <example> new { @class = "someClass", disabled = "disabled" } </example> </param>
        /// <returns> HTML string for Dropdown. </returns>
        public static IHtmlContent cDropDownListFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IEnumerable<SelectListItem> selectList, Object htmlAttributes)
        {
            return helper.cDropDownListFor(expression, selectList, HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes));
        }

        /// <summary> .NET MVC html helper to generate Dropdown from the model for a property. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TProperty"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <param name="selectList"> List of all values to be specified at once. Obtain using '<see cref="GenericUtil.convertObjectListToSelectListGenerallyTyped <typeparamref name="T"/>"/>' method. </param>
        /// <param name="htmlAttributes"> HTML attributes obtained from '<see cref="HtmlHelper.AnonymousObjectToHtmlAttributes"/>' method. </param>
        /// <returns> HTML string for Dropdown. </returns>
        public static IHtmlContent cDropDownListFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IEnumerable<SelectListItem> selectList, IDictionary<String, Object> htmlAttributes)
        {
            return helper.DropDownListFor(expression, selectList, htmlAttributes);
        }

        /// <summary> .NET MVC html helper to generate Dropdown from the model for a property whose name is specified. </summary>
        /// <typeparam name="TModel"> Type of model. </typeparam>
        /// <typeparam name="TProperty"> Type of property for which this helper has to generate html elements. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"></param>
        /// <param name="selectList"></param>
        /// <param name="optionLabel"> Preceeding option label as header. </param>
        /// <returns> HTML string for Dropdown. </returns>
        public static IHtmlContent cDropDownListFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IEnumerable<SelectListItem> selectList, String optionLabel)
        {
            return helper.DropDownListFor(expression, selectList, optionLabel);
        }

        #endregion

        #region cLabel

         /// <summary> .NET MVC html helper to generate HTML label with text. </summary>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="labelText"> String to be written as a text in the label. </param>
        /// <returns> HTML string for Label. </returns>
        public static IHtmlContent cLabel(this IHtmlHelper helper, String labelText)
        {
            return helper.cLabel(labelText, null);
        }

        /// <summary> .NET MVC html helper to generate HTML label with text. </summary>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="labelText"> String to be written as a text in the label. </param>
        /// <param name="htmlAttributes"> HTML attributes to be applied on the HTML Label. <example> new { @class = "someClass", disabled = "disabled" } </example> </param>
        /// <returns> HTML string for Label. </returns>
        public static IHtmlContent cLabel(this IHtmlHelper helper, String labelText, Object htmlAttributes)
        {
            return helper.cLabel(labelText, HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes));
        }

        /// <summary> .NET MVC html helper to generate HTML label with text. </summary>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="labelText"> String to be written as a text in the label. </param>
        /// <param name="attributes"> HTML attributes obtained from '<see cref="HtmlHelper.AnonymousObjectToHtmlAttributes"/>' method. </param>
        /// <returns> HTML string for Label. </returns>
        public static IHtmlContent cLabel(this IHtmlHelper helper, String labelText, IDictionary<String, Object> attributes)
        {
            return helper.Label(labelText, labelText, attributes);
        }

        /// <summary> .NET MVC html helper to generate HTML label for a property. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TProperty"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <returns> HTML string for Label. </returns>
        public static IHtmlContent cLabelFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression)
        {
            return helper.cLabelFor(expression, helper.GetModelExpression<TModel, TProperty>(expression).Metadata.Description);
        }

        /// <summary> .NET MVC html helper to generate HTML label for a property. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TProperty"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <param name="htmlAttributes"> HTML attributes to be applied on the HTML Label. <example> new { @class = "someClass", disabled = "disabled" } </example> </param>
        /// <returns> HTML string for Label. </returns>
        public static IHtmlContent cLabelFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, Object htmlAttributes)
        {
            return helper.cLabelFor(expression, helper.GetModelExpression<TModel, TProperty>(expression).Metadata.Description, HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes));
        }

        /// <summary> .NET MVC html helper to generate HTML label for a property. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TProperty"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <param name="attributes"> HTML attributes obtained from '<see cref="HtmlHelper.AnonymousObjectToHtmlAttributes"/>' method. </param>
        /// <returns> HTML string for Label. </returns>
        public static IHtmlContent cLabelFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IDictionary<String, Object> attributes)
        {
            return helper.cLabelFor(expression, helper.GetModelExpression<TModel, TProperty>(expression).Metadata.Description, attributes);
        }

        private static ModelExpression GetModelExpression<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression)
        {
            var provider = (ModelExpressionProvider)helper.ViewContext.HttpContext.RequestServices.GetService(typeof(IModelExpressionProvider));
            var modelExpression = provider.CreateModelExpression(helper.ViewData, expression);
            return modelExpression;
        }

        /// <summary> .NET MVC html helper to generate HTML label for a property. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TProperty"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <param name="labelText"> String to be written as a text in the label. </param>
        /// <returns> HTML string for Label. </returns>
        public static IHtmlContent cLabelFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, String labelText)
        {
            return helper.cLabelFor(expression, labelText, null);
        }

        /// <summary> .NET MVC html helper to generate HTML label for a property. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TProperty"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <param name="labelText"> String to be written as a text in the label. </param>
        /// <param name="htmlAttributes"> HTML attributes to be applied on the HTML Label. <example> new { @class = "someClass", disabled = "disabled" } </example> </param>
        /// <returns> HTML string for Label. </returns>
        public static IHtmlContent cLabelFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, String labelText, Object htmlAttributes)
        {
            return helper.cLabelFor(expression, labelText, HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes));
        }

        /// <summary> .NET MVC html helper to generate HTML label for a property. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TProperty"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <param name="labelText"> String to be written as a text in the label. </param>
        /// <param name="attributes"> HTML attributes obtained from '<see cref="HtmlHelper.AnonymousObjectToHtmlAttributes"/>' method. </param>
        /// <returns> HTML string for Label. </returns>
        public static IHtmlContent cLabelFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, String labelText, IDictionary<String, Object> attributes)
        {
            return helper.LabelFor(expression, labelText, attributes);
        }

        /// <summary> .NET MVC html helper to generate HTML label for a read only property. Also appends default data elements for 'Confirm View' page and the property name. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TProperty"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <returns> HTML string for Label. </returns>
        public static IHtmlContent cLabelForView<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression)
        {
            return helper.cLabelForView(expression, helper.GetModelExpression<TModel, TProperty>(expression).Metadata.DisplayName);
        }

        /// <summary> .NET MVC html helper to generate HTML label for a read only property. Also appends default data elements for 'Confirm View' page and the property name. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TProperty"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <param name="labelText"> String to be written as a text in the label. </param>
        /// <returns> HTML string for Label. </returns>
        public static IHtmlContent cLabelForView<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, String labelText)
        {
            var name = helper.GetModelExpression<TModel, TProperty>(expression).Metadata.Name;
            return helper.cLabelForView(expression, labelText, new { confirmPageLabel = name.ToString() });
        }

        private static IHtmlContent cLabelForView<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, String labelText, Object htmlAttributes)
        {
            var htmlSpan = new TagBuilder("span");
            var htmlAttributeDictionary = HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes);
            if (htmlAttributeDictionary.Count > 0)
            {
                htmlSpan.MergeAttributes(htmlAttributeDictionary, true);
            }
            htmlSpan.InnerHtml.SetContent(labelText);
            return new HtmlString(htmlSpan.ToHtmlString());
        }

        #endregion

        #region cListBoxFor
        /// <summary> .NET MVC html helper to generate List Box from the model for a property. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TProperty"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <param name="selectList"> List of all values to be specified at once. Obtain using '<see cref="GenericUtil.convertObjectListToSelectListGenerallyTyped <typeparamref name="T"/>"/>' method. </param>
        /// <returns> HTML string for List Box. </returns>
        public static IHtmlContent cListBoxFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IEnumerable<SelectListItem> selectList)
        {
            return helper.cListBoxFor(expression, selectList, null);
        }

        /// <summary> .NET MVC html helper to generate List Box from the model for a property. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TProperty"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <param name="selectList"> List of all values to be specified at once. Obtain using '<see cref="GenericUtil.convertObjectListToSelectListGenerallyTyped <typeparamref name="T"/>"/>' method. </param>
        /// <param name="htmlAttributes"> HTML attributes to be applied on the HTML List Box. <example> new { @class = "someClass", disabled = "disabled" } </example> </param>
        /// <returns> HTML string for List Box. </returns>
        public static IHtmlContent cListBoxFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IEnumerable<SelectListItem> selectList, Object htmlAttributes)
        {
            return helper.cListBoxFor(expression, selectList, HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes));
        }

        /// <summary> .NET MVC html helper to generate List Box from the model for a property. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TProperty"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <param name="selectList"> List of all values to be specified at once. Obtain using '<see cref="GenericUtil.convertObjectListToSelectListGenerallyTyped <typeparamref name="T"/>"/>' method. </param>
        /// <param name="htmlAttributes"> HTML attributes obtained from '<see cref="HtmlHelper.AnonymousObjectToHtmlAttributes"/>' method. </param>
        /// <returns> HTML string for List Box. </returns>
        public static IHtmlContent cListBoxFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IEnumerable<SelectListItem> selectList, IDictionary<String, Object> htmlAttributes)
        {
            return helper.ListBoxFor(expression, selectList, htmlAttributes);
        }

        #endregion cListBoxFor

        #region cPasswordFor

        /// <summary> .NET MVC html helper to generate HTML Password string box for a property. Also masks the text entered as if password has been entered. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TProperty"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <returns> HTML string for Password textbox. </returns>
        public static IHtmlContent cPasswordFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression)
        {
            return helper.cPasswordFor(expression, new Dictionary<String, Object>());
        }

        /// <summary> .NET MVC html helper to generate HTML Password string box for a property. Also masks the text entered as if password has been entered. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TProperty"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <param name="htmlAttributes"> HTML attributes obtained from '<see cref="HtmlHelper.AnonymousObjectToHtmlAttributes"/>' method. </param>
        /// <returns> HTML string for Password textbox. </returns>
        public static IHtmlContent cPasswordFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IDictionary<String, Object> htmlAttributes)
        {
            //Fetch all data annotations
            var attributesTemp = combineAttributesWithDataAnnotationAttributes(helper, expression, htmlAttributes);
            return helper.PasswordFor(expression, attributesTemp);
        }

        /// <summary> .NET MVC html helper to generate HTML Password string box text in place of string entered. </summary>
        /// <typeparam name="TModel"> Disregarded. </typeparam>
        /// <typeparam name="TProperty"> Disregarded. </typeparam>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <returns> HTML string for Password textbox. </returns>
        public static IHtmlContent cPasswordForView<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression)
        {
            return new HtmlString(
                                        StringUtil.repeat("*", helper.DisplayFor(expression).ToHtmlString().Length) +
                                        helper.cHiddenFor(expression).ToHtmlString()
                                );
        }

        #endregion

        #region To be used with Ajax actions or links

        /// <summary> .NET MVC html helper to Request.beginForm and add some defaults for Welvidex specific forms. </summary>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="actionName"> Action name to be invoked by the form. </param>
        /// <param name="controllerName"> Contoller name which would respond to the form submit. </param>
        /// <param name="routeValues"> Dictionary of the route values which can be fetched in the following action. </param>
        /// <param name="method"> FormMethod (Get/Post) to be used in the form submit. </param>
        /// <param name="htmlAttributes"> HTML attributes to be applied on the form. <example> new { @class = "someClass", disabled = "disabled" } </example> </param>
        /// <returns> HTML string for form element. </returns>
        public static MvcForm cBeginForm(this IHtmlHelper helper, String actionName, String controllerName, Object routeValues, FormMethod method, Object htmlAttributes)
        {
            IDictionary<String, Object> attributes = HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes);
            if (attributes == null)
            {
                attributes = new Dictionary<String, Object>();
            }
            addToAttributesDictionary(attributes, "class", "wrapper wrapper-content animated fadeInRight");
            return helper.BeginForm(actionName, controllerName, HtmlHelper.AnonymousObjectToHtmlAttributes(routeValues), method, false, attributes);
        }

        #endregion

        #region cDisplayView

        /// <summary> .NET MVC html helper to show given string in place of string entered. </summary>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <param name="expression"> Function to access the required property from the model. </param>
        /// <returns> HTML string for the displayed value followed by a hidden element. </returns>
        public static IHtmlContent cDisplayView(this IHtmlHelper helper, string expression, object additionalViewData, List<SelectListItem> dropdownlist = null)
        {
            if (dropdownlist != null)
            {
                var cValue = helper.Display(expression, additionalViewData).ToHtmlString();
                string resultText = dropdownlist.Exists(a => a.Value == cValue) ? HtmlEncoder.Default.Encode(dropdownlist.Where(a => a.Value == cValue).First().Text ?? string.Empty) : cValue;
                return new HtmlString(
                             resultText +
                              helper.cHidden(expression, additionalViewData).ToHtmlString()
                      );
            }
            else
            {
                return new HtmlString(
                              helper.Display(expression, additionalViewData).ToHtmlString() +
                              helper.cHidden(expression, additionalViewData).ToHtmlString()
                      );
            }
        }

        

        #endregion

        #region Utility Methods

        /// <summary> 
        /// <para>Fetch range attribute </para>
        ///Used in cTextBox </summary>
        /// <typeparam name="TModel"> Type of model. </typeparam>
        /// <typeparam name="TProperty"> Type of model property. </typeparam>
        /// <param name="helper"> Html Helper. </param>
        /// <param name="expression"> Expression. </param>
        /// <param name="attributes"> Attributes. </param>        
        private static void getRangeAttributeForTexbox<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IDictionary<String, Object> attributes)
        {
            var memberExpr = (System.Linq.Expressions.MemberExpression)expression.Body;
            var rangeValidationAttributes = memberExpr.Member.GetCustomAttributes(typeof(cRangeAttribute), true);

            Object minimum = null;
            Object maximum = null;
            Type propertyCsharpType = null;
            //First validate the attribute type
            if (rangeValidationAttributes.Count() > 0)
            {
                propertyCsharpType = ((cRangeAttribute)rangeValidationAttributes[0]).OperandType;
                if ((propertyCsharpType == typeof(int) ||
                propertyCsharpType == typeof(double) ||
                propertyCsharpType == typeof(DateTime)))
                {
                    minimum = ((cRangeAttribute)rangeValidationAttributes[0]).Minimum;
                    maximum = ((cRangeAttribute)rangeValidationAttributes[0]).Maximum;
                }
            }
            if (minimum != null || maximum != null)
            {
                addToAttributesDictionary(attributes, "data-val-range-min", minimum);
                addToAttributesDictionary(attributes, "data-val-range-max", maximum);
            }
        }

        /// <summary> 
        /// <para>Fetch maximum length property. </para>
        ///Used in cTextBox </summary>
        /// <typeparam name="TModel"> Type of model. </typeparam>
        /// <typeparam name="TProperty"> Type of model property. </typeparam>
        /// <param name="helper"> Html Helper. </param>
        /// <param name="expression"> Expression. </param>
        /// <param name="attributesTemp"> Attributes. </param>
        private static void getTextBoxMaxlengthAttributeForTexbox<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IDictionary<String, Object> attributesTemp)
        {
            var memberExpr = (System.Linq.Expressions.MemberExpression)expression.Body;
            var textBoxMaxlengthAttributes = memberExpr.Member.GetCustomAttributes(typeof(cTextBoxMaxlengthAttribute), true);
            int maxLength = 0;
            if (textBoxMaxlengthAttributes.Count() > 0)
            {
                maxLength = ((cTextBoxMaxlengthAttribute)textBoxMaxlengthAttributes[0]).TextboxMaxLength;
            }
            if (maxLength > 0)
            {
                addToAttributesDictionary(attributesTemp, "maxlength", maxLength);
            }
        }

        /// <summary> 
        /// <para>Fetch minimum length property. </para>
        ///Used in cTextBox </summary>
        /// <typeparam name="TModel"> Type of model. </typeparam>
        /// <typeparam name="TProperty"> Type of model property. </typeparam>
        /// <param name="helper"> Html Helper. </param>
        /// <param name="expression"> Expression. </param>
        /// <param name="attributesTemp"> Attributes. </param>
        private static void getTextBoxMinlengthAttributeForTexbox<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IDictionary<String, Object> attributesTemp)
        {
            var memberExpr = (System.Linq.Expressions.MemberExpression)expression.Body;
            var textBoxMaxlengthAttributes = memberExpr.Member.GetCustomAttributes(typeof(cIsMinLenghtValidatorAttribute), true);
            int minLength = 0;
            if (textBoxMaxlengthAttributes.Count() > 0)
            {
                minLength = ((cIsMinLenghtValidatorAttribute)textBoxMaxlengthAttributes[0]).TextboxMinLength;
            }
            if (minLength > 0)
            {
                addToAttributesDictionary(attributesTemp, "minlen", minLength);
            }
        }

        /// <summary> 
        /// <para>Fetch data specific filter attributes. </para>
        ///Used in cTextBox </summary>
        /// <typeparam name="TModel"> Type of model. </typeparam>
        /// <typeparam name="TProperty"> Type of model property. </typeparam>
        /// <param name="helper"> Html Helper. </param>
        /// <param name="expression"> Expression. </param>
        /// <param name="attributesTemp"> Attributes. </param>
        private static void getFilterAttributesForTexbox<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IDictionary<String, Object> attributesTemp)
        {
            var memberExpr = (System.Linq.Expressions.MemberExpression)expression.Body;
            var textBoxFilterAttributes = memberExpr.Member.GetCustomAttributes(typeof(cTextboxFilterAttribute), true);
            string dataRegex = null;
            if (textBoxFilterAttributes.Count() > 0)
            {
                dataRegex = ((cTextboxFilterAttribute)textBoxFilterAttributes[0]).Data_Regex;
            }
            if (!StringUtil.isEmptyTrim(dataRegex))
            {
                addToAttributesDictionary(attributesTemp, "class", "filtered-text");
                addToAttributesDictionary(attributesTemp, "data-regex", dataRegex);
            }
        }

        /// <summary> 
        /// <para>Fetch Input Mask property. </para>
        ///Used in cTextBox </summary>
        /// <typeparam name="TModel"> Type of model. </typeparam>
        /// <typeparam name="TProperty"> Type of model property. </typeparam>
        /// <param name="helper"> Html Helper. </param>
        /// <param name="expression"> Expression. </param>
        /// <param name="attributesTemp"> Attributes. </param>
        private static void getTextBoxMaskAttributeForTexbox<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IDictionary<String, Object> attributesTemp)
        {
            var memberExpr = (System.Linq.Expressions.MemberExpression)expression.Body;
            var textBoxMaskAttributes = memberExpr.Member.GetCustomAttributes(typeof(cTextBoxMaskAttribute), true);
            string maskPattern = string.Empty;
            if (textBoxMaskAttributes.Count() > 0)
            {
                maskPattern = ((cTextBoxMaskAttribute)textBoxMaskAttributes[0]).MaskPattern;
            }
            if (maskPattern.Length > 0)
            {
                if (maskPattern == "Password")
                {
                    addToAttributesDictionary(attributesTemp, "class", maskPattern);
                }
                else
                {
                    addToAttributesDictionary(attributesTemp, "class", "maskPattern");
                    addToAttributesDictionary(attributesTemp, "maskPattern", maskPattern);
                }

                if (maskPattern == "00/00/0000") {
                    addToAttributesDictionary(attributesTemp, "style", "width:200px;");
                }
                if (maskPattern == "00/00/0000 AA:AA:AA LL") {
                    addToAttributesDictionary(attributesTemp, "style", "width:80%;");
                }
                if (maskPattern == "00/00/0000 AA:AA") {
                    addToAttributesDictionary(attributesTemp, "style", "width:100%;");
                }
            }
        }

        /// <summary> 
        /// <para>Combine data annotation attributes with pre-defined custom attributes. </para>
        ///Used in cTextBox  </summary>
        /// <typeparam name="TModel"> Type of model. </typeparam>
        /// <typeparam name="TProperty"> Type of model property. </typeparam>
        /// <param name="helper"> Html Helper. </param>
        /// <param name="expression"> Expression. </param>
        /// <param name="attributes"> Attributes. </param>
        internal static IDictionary<String, Object> combineAttributesWithDataAnnotationAttributes<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IDictionary<String, Object> attributes)
        {
            var attributesTemp = getDataAnnotationAttributes(helper, expression);
            bool isAmount, showDollarOnView;
            getIsAmount(helper, expression, out isAmount, out showDollarOnView);
            if (isAmount)
            {
                if (attributesTemp.ContainsKey("class"))
                {
                    attributesTemp["class"] = attributesTemp["class"]?.ToString() + " IsAmount";
                }
                else
                {
                    attributesTemp.Add("class", "IsAmount");
                }
            }
            foreach (var keyValueAttribute in attributesTemp)
            {
                addToAttributesDictionary(attributes, keyValueAttribute.Key, keyValueAttribute.Value);
            }
            return attributes;
        }

        /// <summary> 
        /// <para>Fetch all data annotation attributes. </para>
        ///Used in cTextBox  </summary>
        /// <typeparam name="TModel"> Type of model. </typeparam>
        /// <typeparam name="TProperty"> Type of model property. </typeparam>
        /// <param name="helper"> Html Helper. </param>
        /// <param name="expression"> Expression. </param>
        internal static IDictionary<String, Object> getDataAnnotationAttributes<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression)
        {
            var attributes = new Dictionary<String, Object>();
            //Get maxlength attribute
            getTextBoxMaxlengthAttributeForTexbox(helper, expression, attributes);
            //Get minlength attribute
            getTextBoxMinlengthAttributeForTexbox(helper, expression, attributes);
            getFilterAttributesForTexbox(helper, expression, attributes);
            getTextBoxMaskAttributeForTexbox(helper, expression, attributes);
            getRangeAttributeForTexbox(helper, expression, attributes);
            return attributes;
        }

        /// <summary> 
        /// <para>Add a value to the attributes dictionary, appending it to any existing value of the key. </para>
        ///Used in cTextBox  </summary>
        /// <param name="attributes"> Attributes. </param>
        /// <param name="key"> Attribute key. </param>
        /// <param name="value"> Attribute value. </param>
        internal static void addToAttributesDictionary(IDictionary<string, object> attributes, string key, Object value)
        {
            if (attributes.ContainsKey(key))
            {
                var oldValue = attributes[key];
                attributes[key] = oldValue?.ToString() + " " + value?.ToString();
            }
            else
            {
                attributes.Add(key, value);
            }
        }

        /// <summary> 
        /// <para>Fetch data annotation attribute cIsAmount if available </para>
        ///Used in cTextBox  </summary>
        /// <typeparam name="TModel"> Type of model. </typeparam>
        /// <typeparam name="TProperty"> Type of model property. </typeparam>
        /// <param name="helper"> Html Helper. </param>
        /// <param name="expression"> Expression. </param>
        internal static void getIsAmount<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, out bool isAmount, out bool showDollarOnView)
        {
            var memberExpr = (System.Linq.Expressions.MemberExpression)expression.Body;
            var isAmountAttributes = memberExpr.Member.GetCustomAttributes(typeof(cIsAmount), true);
            isAmount = false;
            showDollarOnView = false;
            if (isAmountAttributes.Count() > 0)
            {
                isAmount = ((cIsAmount)isAmountAttributes[0]).IsAmount;
                showDollarOnView = ((cIsAmount)isAmountAttributes[0]).ShowDollarSignOnViewPage;
            }
        }

        internal static string getFormatForTextbox<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IDictionary<String, Object> attributesTemp)
        {
            string format = null;
            var value = helper.GetModelExpression<TModel, TProperty>(expression).Model;

            var memberExpr = (System.Linq.Expressions.MemberExpression)expression.Body;
            var displayFormatAttribute = memberExpr.Member.GetCustomAttributes(typeof(DisplayFormatAttribute), true);
            if (displayFormatAttribute.Count() > 0 && value != null)
            {
                format = ((DisplayFormatAttribute)displayFormatAttribute[0]).DataFormatString;
            }
            if (value is DateTime)
            {
                DateTime dateValue = (DateTime)value;
                if (dateValue == DateTime.MinValue)
                {
                    format = " "; //because won't display anything with null value, don't want default date value
                }
                else if (dateValue.Date == dateValue)
                { //Only date
                    if (attributesTemp != null && attributesTemp.ContainsKey("format"))
                    {
                        format = (string)attributesTemp["format"];
                        attributesTemp.Remove("format");
                    }
                    else
                    {
                        if (StringUtil.isBlank(format))
                        {
                            format = "{0:" + Constants.MvcFormatDate + "}"; // TextBoxFor takes a composite format; 022 gives the bare date format
                        }
                    }

                }
                else
                {
                    format = "{0:" + Constants.MvcFormatDateTime + "}";
                }
            }
            else  // if not a datetime then
            {
                if (attributesTemp != null && attributesTemp.ContainsKey("format"))
                {
                    format = (string)attributesTemp["format"];
                    attributesTemp.Remove("format");
                }
            }
            return format;
        }

        #endregion

        #region Error Handling

        #region Validation Summary

        /// <summary> .NET MVC html helper for Summary of Validation to be displayed over all page. </summary>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <returns> HTML string for Validation Sumary. </returns>
        public static IHtmlContent cValidationSummary(this IHtmlHelper helper, bool isModalPopUp = false)
        {
            var divHTML = string.Empty;
            var divTag = new TagBuilder("div");
            if (isModalPopUp)
            {
                divTag.Attributes.Add("id", "contentMsgMdlPopUp");
            }
            else
            {
                divTag.Attributes.Add("id", "contentMsg");
            }
            divTag.AddCssClass("clearfix");
            divTag.Attributes.Add("data-valmsg-summary", "true");

            var htmlULListTag = new TagBuilder("ul");
            htmlULListTag.AddCssClass("errorMessage");

            var htmlULListTagContent = new StringBuilder();
            var htmlContent = new StringBuilder();

            var closeSummaryMessageDiv = new TagBuilder("div");
            closeSummaryMessageDiv.AddCssClass("error-close");
            closeSummaryMessageDiv.InnerHtml.SetHtmlContent("<a onclick='resetValidationSummary()' tabindex='0' aria-label='Close' class='error-close-btn'><i class='fa fa-times-circle'></i></a>");

            var isValidModel = true;

            /*1. Very important to get Model error values lets say if the data entry page has two forms for some reasons*/
            //1. and 2. These lines are very important are they calculate modal state errors at form level like Customer form error result in a List(string) while at model level it would be List of List.
            var values = helper.ViewData.ModelState.Where(a => a.Value != null && a.Value.Errors != null && a.Value.Errors.Count() > 0).ToList();

            bool hasGlobalError = false;

            /*2. There can be errors added at global level which are not associated with any controls or properties in the views
             * These global errors we can show at model level but if an error is added at model level which is already processed in #1 above
             * Then error will be duplicated to avoid this situation the code below checks for the occurance of any errors
             * Which were already part of above errors modelstate processed in #1 Note key-'E' has to be processed at last as we are not
             * iterating over the modelstate in correct order so as we can remove all global error which are not Confirm Update type only */
            foreach (var errorItem in values)
            {
                if (!errorItem.Key.equalsIgnoreCaseOr(Constants.BootstrapAlertCSSForMessages.Select(a => a.Key).ToArray()))
                {
                    foreach (var item in errorItem.Value.Errors)
                    {
                        if (helper.ViewData.ModelState["E"] == null)
                        {
                            hasGlobalError = true;
                        }
                        else
                        {
                            helper.ViewData.ModelState["E"].Errors.Add(HtmlEncoder.Default.Encode(item.ErrorMessage + (item.Exception != null ? item.Exception.Message : "")));
                        }
                    }
                }
            }
            //Add the global errors Confirm Warning and Confirm Success as well
            if (hasGlobalError)
            {
                //This add the first global error without key information this is used by the confirm update errors
                values.Add(helper.ViewData.ModelState.Where(a => a.Key == "E").FirstOrDefault());
            }

            var allKeys = values.Where(a => Constants.BootstrapAlertCSSForMessages.Any(b => a.Key == b.Key)).Select(a => a.Key).ToList();
            var allStyles = allKeys.Select(a => Constants.BootstrapAlertCSSForMessages[a]).Distinct().ToList();

            //Iterate over unique classes
            foreach (var keyClass in allStyles)
            {
                var divAlertTagForCurrentClass = new TagBuilder("div");
                bool hasErrorInCurrentClass = false;
                IEnumerable<String> keysBelongingToCurrentClass = Constants.BootstrapAlertCSSForMessages.Where(b => b.Value == keyClass).Select(a => a.Key);
                foreach (var errorModelKey in allKeys.Where(a => keysBelongingToCurrentClass.Any(b => a == b)))
                {
                    foreach (var item in helper.ViewData.ModelState[errorModelKey].Errors)
                    {
                        if (item.ErrorMessage != "" || item.Exception != null)
                        {
                            hasErrorInCurrentClass = true;
                            var errorItemForEachLine = item.ErrorMessage + (item.Exception != null ? item.Exception.Message : "");
                            var htmlContentSplitter = errorItemForEachLine.Split(new[] { "<li>", "</li>" }, StringSplitOptions.RemoveEmptyEntries);
                            for (int counter = 0; counter < htmlContentSplitter.Length; counter++)
                            {
                                var spanTag = new TagBuilder("li");
                                spanTag.InnerHtml.SetHtmlContent("<span>" + htmlContentSplitter[counter] + "</span>");
                                htmlULListTagContent.Append(spanTag.ToHtmlString());
                            }
                        }
                    }
                }
                if (hasErrorInCurrentClass)
                {
                    isValidModel = false;
                    htmlULListTag.InnerHtml.SetHtmlContent(htmlULListTagContent.ToString());
                    htmlULListTagContent.Clear();
                    divTag.AddCssClass("validation-summary-errors");
                    divAlertTagForCurrentClass.AddCssClass("alert " + keyClass + " notification");
                    divAlertTagForCurrentClass.InnerHtml.SetHtmlContent(closeSummaryMessageDiv.ToHtmlString() + htmlULListTag.ToHtmlString());
                    htmlContent.Append(divAlertTagForCurrentClass.ToHtmlString());
                }
            }

            if (isValidModel)
            {
                var divAlert = new TagBuilder("div");
                divTag.AddCssClass("validation-summary-valid");
                divAlert.AddCssClass("alert alert-danger notification");
                divAlert.InnerHtml.SetHtmlContent(closeSummaryMessageDiv.ToHtmlString() + htmlULListTag.ToHtmlString());
                htmlContent.Append(divAlert.ToHtmlString());
            }

            divTag.InnerHtml.SetHtmlContent(htmlContent.ToString());
            htmlContent.Clear();
            divHTML = divTag.ToHtmlString();
            IHtmlContent divHTMLString = new HtmlString(divHTML);
            return divHTMLString;
        }

        /// <summary> .NET MVC html helper for Summary of Validation to be displayed over all page. </summary>
        /// <param name="helper"> Instance of the .NET HTML helper on current schema. </param>
        /// <returns> HTML string for Validation Sumary. </returns>
        public static IHtmlContent cValidationSummaryRouting(this IHtmlHelper helper, bool isModalPopUp = false)
        {
            var divHTML = string.Empty;
            var divTag = new TagBuilder("div");
            if (isModalPopUp)
            {
                divTag.Attributes.Add("id", "contentMsgMdlPopUp");
            }
            else
            {
                divTag.Attributes.Add("id", "contentMsg");
            }
            divTag.AddCssClass("clearfix");
            divTag.Attributes.Add("data-valmsg-summary", "true");
            divTag.Attributes.Add("style", "position: absolute;z-index: +60;width: 100%;");

            var htmlULListTag = new TagBuilder("ul");
            htmlULListTag.AddCssClass("errorMessage");

            var htmlULListTagContent = new StringBuilder();
            var htmlContent = new StringBuilder();

            var closeSummaryMessageDiv = new TagBuilder("div");
            closeSummaryMessageDiv.Attributes.Add("style", "float: right;margin-right: 5px");
            closeSummaryMessageDiv.InnerHtml.SetHtmlContent("<a onclick='resetValidationSummary()'><i class='fa fa-times textcolor' style='font-size:20px;padding:6px 5px'><span class='hide'>Times</span></i></a>");
            htmlContent.Append(closeSummaryMessageDiv.ToHtmlString());

            var isValidModel = true;

            /*1. Very important to get Model error values lets say if the data entry page has two forms for some reasons*/
            //1. and 2. These lines are very important are they calculate modal state errors at form level like Customer form error result in a List(string) while at model level it would be List of List.
            var values = helper.ViewData.ModelState.Where(a => a.Value != null && a.Value.Errors != null && a.Value.Errors.Count() > 0).ToList();

            bool hasGlobalError = false;

            /*2. There can be errors added at global level which are not associated with any controls or properties in the views
             * These global errors we can show at model level but if an error is added at model level which is already processed in #1 above
             * Then error will be duplicated to avoid this situation the code below checks for the occurance of any errors
             * Which were already part of above errors modelstate processed in #1 Note key-'E' has to be processed at last as we are not
             * iterating over the modelstate in correct order so as we can remove all global error which are not Confirm Update type only */
            foreach (var errorItem in values)
            {
                if (!errorItem.Key.equalsIgnoreCaseOr(Constants.BootstrapAlertCSSForMessages.Select(a => a.Key).ToArray()))
                {
                    foreach (var item in errorItem.Value.Errors)
                    {
                        if (helper.ViewData.ModelState["E"] == null)
                        {
                            hasGlobalError = true;
                        }
                        else
                        {
                            helper.ViewData.ModelState["E"].Errors.Add(HtmlEncoder.Default.Encode(item.ErrorMessage + (item.Exception != null ? item.Exception.Message : "")));
                        }
                    }
                }
            }
            //Add the global errors Confirm Warning and Confirm Success as well
            if (hasGlobalError)
            {
                //This add the first global error without key information this is used by the confirm update errors
                values.Add(helper.ViewData.ModelState.Where(a => a.Key == "E").FirstOrDefault());
            }

            var allKeys = values.Where(a => Constants.BootstrapAlertCSSForMessages.Any(b => a.Key == b.Key)).Select(a => a.Key).ToList();
            var allStyles = allKeys.Select(a => Constants.BootstrapAlertCSSForMessages[a]).Distinct().ToList();

            //Iterate over unique classes
            foreach (var keyClass in allStyles)
            {
                var divAlertTagForCurrentClass = new TagBuilder("div");
                bool hasErrorInCurrentClass = false;
                IEnumerable<String> keysBelongingToCurrentClass = Constants.BootstrapAlertCSSForMessages.Where(b => b.Value == keyClass).Select(a => a.Key);
                foreach (var errorModelKey in allKeys.Where(a => keysBelongingToCurrentClass.Any(b => a == b)))
                {
                    foreach (var item in helper.ViewData.ModelState[errorModelKey].Errors)
                    {
                        if (item.ErrorMessage != "" || item.Exception != null)
                        {
                            hasErrorInCurrentClass = true;
                            var errorItemForEachLine = item.ErrorMessage + (item.Exception != null ? item.Exception.Message : "");
                            var htmlContentSplitter = errorItemForEachLine.Split(new[] { "<li>", "</li>" }, StringSplitOptions.RemoveEmptyEntries);
                            for (int counter = 0; counter < htmlContentSplitter.Length; counter++)
                            {
                                var spanTag = new TagBuilder("li");
                                spanTag.InnerHtml.SetHtmlContent(htmlContentSplitter[counter]);
                                htmlULListTagContent.Append(spanTag.ToHtmlString());
                            }
                        }
                    }
                }
                if (hasErrorInCurrentClass)
                {
                    isValidModel = false;
                    htmlULListTag.InnerHtml.SetHtmlContent(htmlULListTagContent.ToString());
                    htmlULListTagContent.Clear();
                    divTag.AddCssClass("validation-summary-errors");
                    divAlertTagForCurrentClass.AddCssClass("alert " + keyClass + " notification");
                    divAlertTagForCurrentClass.InnerHtml.SetHtmlContent(htmlULListTag.ToHtmlString());
                    htmlContent.Append(divAlertTagForCurrentClass.ToHtmlString());
                }
            }

            if (isValidModel)
            {
                var divAlert = new TagBuilder("div");
                divTag.AddCssClass("validation-summary-valid");
                divAlert.AddCssClass("alert alert-danger notification");
                divAlert.InnerHtml.SetHtmlContent(htmlULListTag.ToHtmlString());
                htmlContent.Append(divAlert.ToHtmlString());
            }

            divTag.InnerHtml.SetHtmlContent(htmlContent.ToString());
            htmlContent.Clear();
            divHTML = divTag.ToHtmlString();
            IHtmlContent divHTMLString = new HtmlString(divHTML);
            return divHTMLString;
        }

        #endregion

        #region cAttributesFor

        /// <summary> Fetch data annotation attribute of given property. </summary>
        /// <typeparam name="TModel"> Type of model. </typeparam>
        /// <typeparam name="TProperty"> Type of model property. </typeparam>
        /// <param name="helper"> Html Helper. </param>
        /// <param name="expression"> Expression. </param>
        public static IDictionary<String, Object> cAttributesFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression)
        {
            var attributes = new Dictionary<String, Object>();
            combineAttributesWithDataAnnotationAttributes(helper, expression, attributes);
            return attributes;
        }

        /// <summary> Fetch data annotation attribute of given property. </summary>
        /// <typeparam name="TModel"> Type of model. </typeparam>
        /// <typeparam name="TProperty"> Type of model property. </typeparam>
        /// <param name="helper"> Html Helper. </param>
        /// <param name="expression"> Expression. </param>
        public static String cAttributesStringForClientSideElements<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression)
        {
            var attributes = helper.cAttributesFor(expression);
            var tb = new TagBuilder("a");
            tb.MergeAttributes(attributes);
            return ToString(tb).Replace("</a>", String.Empty).Replace("<a", String.Empty).Replace(">", String.Empty);
        }

        #endregion

        #region Javascript to be embedded inside c# code server-side

        public static IHtmlContent cJavascriptStringFor<TModel, TValue>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TValue>> expression)
        {
            return helper.cJavascriptString(helper.GetModelExpression<TModel, TValue>(expression).Model);
        }

        public static IHtmlContent cJavascriptString(this IHtmlHelper helper, Object value)
        {
            string stringContent = string.Empty;
            if (value != null)
            {
                stringContent = JavaScriptEncoder.Default.Encode(value.ToString());
            }
            return new HtmlString("'" + stringContent + "'");
        }

        #endregion cJavascriptStringFor

        #region Generics using WelvidexControlType

        public static String cName(this IHtmlHelper helper, String name)
        {
            return helper.Name(name);
        }

        public static String cNameFor<TModel, TValue>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TValue>> expression)
        {
            var temp = expression.Body.ToString().Replace(expression.Parameters[0].ToString() + ".", "");
            return temp;
        }
        //Below code will return the xyz from model.xyz so that it can be passed as parameter in controller for the second dropdownlist. 
        public static String cNameForController<TModel, TValue>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TValue>> expression)
        {
            var temp = expression.Body.ToString().Replace(expression.Parameters[0].ToString() + ".", "");
            return temp;
        }

        public static String cIdFor<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression)
        {
            return helper.IdFor(expression);
        }

        public static String cIdForController<TModel, TProperty>(this IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression)
        {
            var id = expression.Body.ToString();
            return id.Substring(id.IndexOf(".") + 1);
        }

        #region New Methods Required for Amounts variables

        public static IHtmlContent cTextBoxForlist(this IHtmlHelper helper, int index, string ParentPropertyName, string PropertyName, object value)
        {
            return helper.TextBox(ParentPropertyName + "[" + index.ToString() + "]." + PropertyName, value + string.Empty);
        }

        #endregion
        #endregion
        #region Render cshtml into HTML

        public static string ToHtmlString(this IHtmlContent htmlstring)
        {
            return GetString(htmlstring);
        }

		public static string GetString(IHtmlContent content)
		{
			using (var writer = new StringWriter())
			{
				content.WriteTo(writer, HtmlEncoder.Default);
				return writer.ToString();
			}
		}

		public static string ToString(this TagBuilder tagbuilder)
		{
			return GetString(tagbuilder);
		}

		#endregion
	}
}
#endregion Error Handling
