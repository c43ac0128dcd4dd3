/*
 * Forwards every HTML-rendering, naming and conversion call to WelvidexGenericHtmlHelper with its
 * arguments unchanged, and returns that class's result as it comes back. The class is static and
 * has no fields, so the methods share no state and need no particular calling order. The
 * IHtmlHelper is an ordinary first parameter, not a `this` parameter, so views call these as
 * CelticGenericHtmlHelper.cTextBox(Html, ...) rather than as Html.cTextBox(...). C# overload
 * resolution at the caller's site picks which overload here runs. Each forward then passes the
 * same declared parameter types on, so it reaches the overload of the other class with that
 * signature.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Utility.Core.Util
{
    /// <summary>
    /// CelticGenericHtmlHelper is WelvidexGenericHtmlHelper under its other name, for callers that
    /// name it so: each method hands on to the one of the same signature.
    /// </summary>
    public static class CelticGenericHtmlHelper
    {
        /// <summary>
        /// The simplest text box form: only a name and a value, with no attribute argument passed
        /// on.
        /// </summary>
        public static IHtmlContent cTextBox(IHtmlHelper helper, String name, Object value)
        {
            return WelvidexGenericHtmlHelper.cTextBox(helper, name, value);
        }

        public static IHtmlContent cTextBox(IHtmlHelper helper, String name, Object value, Object htmlAttributes)
        {
            return WelvidexGenericHtmlHelper.cTextBox(helper, name, value, htmlAttributes);
        }

        /// <summary>
        /// A bare null literal for the fourth argument lands here, not on the Object overload,
        /// because IDictionary&lt;String, Object&gt; converts to Object and is therefore the better
        /// match. The forward keeps the IDictionary static type, so the dictionary form of the
        /// other class is called.
        /// </summary>
        public static IHtmlContent cTextBox(IHtmlHelper helper, String name, Object value, IDictionary<String, Object> attributes)
        {
            return WelvidexGenericHtmlHelper.cTextBox(helper, name, value, attributes);
        }

        /// <summary>
        /// The type arguments are written out on the forward, so TModel and TProperty stay exactly
        /// as the caller's site inferred them and are not inferred again from the expression.
        /// </summary>
        public static IHtmlContent cTextBoxFor<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression)
        {
            return WelvidexGenericHtmlHelper.cTextBoxFor<TModel, TProperty>(helper, expression);
        }

        public static IHtmlContent cTextBoxFor<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, Object attributes)
        {
            return WelvidexGenericHtmlHelper.cTextBoxFor<TModel, TProperty>(helper, expression, attributes);
        }

        public static IHtmlContent cTextBoxFor<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IDictionary<String, Object> attributes)
        {
            return WelvidexGenericHtmlHelper.cTextBoxFor<TModel, TProperty>(helper, expression, attributes);
        }

        /// <summary>
        /// This class has no expression-only cTextAreaFor, so every text-area call must supply
        /// attributes. As with the text box, a null literal here resolves to the dictionary
        /// overload.
        /// </summary>
        public static IHtmlContent cTextAreaFor<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, Object attributes)
        {
            return WelvidexGenericHtmlHelper.cTextAreaFor<TModel, TProperty>(helper, expression, attributes);
        }

        public static IHtmlContent cTextAreaFor<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IDictionary<String, Object> attributes)
        {
            return WelvidexGenericHtmlHelper.cTextAreaFor<TModel, TProperty>(helper, expression, attributes);
        }

        /// <summary>
        /// The checked state is a plain bool, so callers holding a nullable value must convert it
        /// before calling.
        /// </summary>
        public static IHtmlContent cCheckBox(IHtmlHelper helper, String name, bool isChecked)
        {
            return WelvidexGenericHtmlHelper.cCheckBox(helper, name, isChecked);
        }

        public static IHtmlContent cCheckBox(IHtmlHelper helper, String name, bool isChecked, Object htmlAttributes)
        {
            return WelvidexGenericHtmlHelper.cCheckBox(helper, name, isChecked, htmlAttributes);
        }

        public static IHtmlContent cCheckBox(IHtmlHelper helper, String name, bool isChecked, IDictionary<String, Object> attributes)
        {
            return WelvidexGenericHtmlHelper.cCheckBox(helper, name, isChecked, attributes);
        }

        /// <summary>
        /// The expression must be typed Func&lt;TModel, Boolean&gt;, so a lambda that reads a bool?
        /// property does not convert and fails to compile against these overloads. Only the one
        /// type argument is passed on.
        /// </summary>
        public static IHtmlContent cCheckBoxFor<TModel>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, Boolean>> expression)
        {
            return WelvidexGenericHtmlHelper.cCheckBoxFor<TModel>(helper, expression);
        }

        public static IHtmlContent cCheckBoxFor<TModel>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, Boolean>> expression, Object htmlAttributes)
        {
            return WelvidexGenericHtmlHelper.cCheckBoxFor<TModel>(helper, expression, htmlAttributes);
        }

        public static IHtmlContent cCheckBoxFor<TModel>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, Boolean>> expression, IDictionary<String, Object> attributes)
        {
            return WelvidexGenericHtmlHelper.cCheckBoxFor<TModel>(helper, expression, attributes);
        }

        /// <summary>
        /// No checked flag is given in this form, so the checked state is whatever the other class
        /// decides for a value alone.
        /// </summary>
        public static IHtmlContent cRadioButton(IHtmlHelper helper, String name, Object value)
        {
            return WelvidexGenericHtmlHelper.cRadioButton(helper, name, value);
        }

        /// <summary>
        /// The value is typed Object, so a value-type argument such as an int is boxed before it is
        /// handed on.
        /// </summary>
        public static IHtmlContent cRadioButton(IHtmlHelper helper, String name, Object value, bool isChecked)
        {
            return WelvidexGenericHtmlHelper.cRadioButton(helper, name, value, isChecked);
        }

        public static IHtmlContent cRadioButton(IHtmlHelper helper, String name, Object value, bool isChecked, Object htmlAttributes)
        {
            return WelvidexGenericHtmlHelper.cRadioButton(helper, name, value, isChecked, htmlAttributes);
        }

        public static IHtmlContent cRadioButton(IHtmlHelper helper, String name, Object value, bool isChecked, IDictionary<String, Object> attributes)
        {
            return WelvidexGenericHtmlHelper.cRadioButton(helper, name, value, isChecked, attributes);
        }

        /// <summary>
        /// The value compared against the bound property is passed through as object, untouched.
        /// </summary>
        public static IHtmlContent cRadioButtonFor<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, object value)
        {
            return WelvidexGenericHtmlHelper.cRadioButtonFor<TModel, TProperty>(helper, expression, value);
        }

        public static IHtmlContent cRadioButtonFor<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, Object value, Object attributes)
        {
            return WelvidexGenericHtmlHelper.cRadioButtonFor<TModel, TProperty>(helper, expression, value, attributes);
        }

        public static IHtmlContent cRadioButtonFor<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, Object value, IDictionary<String, Object> attributes)
        {
            return WelvidexGenericHtmlHelper.cRadioButtonFor<TModel, TProperty>(helper, expression, value, attributes);
        }

        /// <summary>
        /// With no value argument, only the name reaches the other class, and that class chooses
        /// what value to render.
        /// </summary>
        public static IHtmlContent cHidden(IHtmlHelper helper, String name)
        {
            return WelvidexGenericHtmlHelper.cHidden(helper, name);
        }

        public static IHtmlContent cHidden(IHtmlHelper helper, String name, Object value)
        {
            return WelvidexGenericHtmlHelper.cHidden(helper, name, value);
        }

        /// <summary>
        /// cHidden has no IDictionary overload in this class. A dictionary passed here is taken as
        /// Object and goes to the other class's Object-typed overload, not to a dictionary one.
        /// </summary>
        public static IHtmlContent cHidden(IHtmlHelper helper, String name, Object value, Object htmlAttributes)
        {
            return WelvidexGenericHtmlHelper.cHidden(helper, name, value, htmlAttributes);
        }

        public static IHtmlContent cHiddenFor<TModel, TValue>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TValue>> expression)
        {
            return WelvidexGenericHtmlHelper.cHiddenFor<TModel, TValue>(helper, expression);
        }

        public static IHtmlContent cHiddenFor<TModel, TValue>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TValue>> expression, Object htmlAttributes)
        {
            return WelvidexGenericHtmlHelper.cHiddenFor<TModel, TValue>(helper, expression, htmlAttributes);
        }

        public static IHtmlContent cHiddenFor<TModel, TValue>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TValue>> expression, IDictionary<String, Object> attributes)
        {
            return WelvidexGenericHtmlHelper.cHiddenFor<TModel, TValue>(helper, expression, attributes);
        }

        /// <summary>
        /// The select list is passed as the same enumerable reference, and it is not enumerated
        /// here.
        /// </summary>
        public static IHtmlContent cDropDownList(IHtmlHelper helper, String name, IEnumerable<SelectListItem> selectList)
        {
            return WelvidexGenericHtmlHelper.cDropDownList(helper, name, selectList);
        }

        public static IHtmlContent cDropDownList(IHtmlHelper helper, String name, IEnumerable<SelectListItem> selectList, Object htmlAttributes)
        {
            return WelvidexGenericHtmlHelper.cDropDownList(helper, name, selectList, htmlAttributes);
        }

        /// <summary>
        /// The attribute parameter is named htmlAttributes in this overload but attributes in the
        /// cTextBox and cCheckBox dictionary overloads. Callers that use named arguments must match
        /// the name of the overload they target.
        /// </summary>
        public static IHtmlContent cDropDownList(IHtmlHelper helper, String name, IEnumerable<SelectListItem> selectList, IDictionary<String, Object> htmlAttributes)
        {
            return WelvidexGenericHtmlHelper.cDropDownList(helper, name, selectList, htmlAttributes);
        }

        public static IHtmlContent cDropDownListFor<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IEnumerable<SelectListItem> selectList)
        {
            return WelvidexGenericHtmlHelper.cDropDownListFor<TModel, TProperty>(helper, expression, selectList);
        }

        public static IHtmlContent cDropDownListFor<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IEnumerable<SelectListItem> selectList, Object htmlAttributes)
        {
            return WelvidexGenericHtmlHelper.cDropDownListFor<TModel, TProperty>(helper, expression, selectList, htmlAttributes);
        }

        public static IHtmlContent cDropDownListFor<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IEnumerable<SelectListItem> selectList, IDictionary<String, Object> htmlAttributes)
        {
            return WelvidexGenericHtmlHelper.cDropDownListFor<TModel, TProperty>(helper, expression, selectList, htmlAttributes);
        }

        /// <summary>
        /// A string literal as the fourth argument binds to this String optionLabel overload,
        /// because string is more specific than Object. A bare null literal matches both this
        /// overload and the IDictionary one, and neither is more specific than the other, so such a
        /// call does not compile without a cast.
        /// </summary>
        public static IHtmlContent cDropDownListFor<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IEnumerable<SelectListItem> selectList, String optionLabel)
        {
            return WelvidexGenericHtmlHelper.cDropDownListFor<TModel, TProperty>(helper, expression, selectList, optionLabel);
        }

        /// <summary>
        /// This label form takes only text, with no model expression.
        /// </summary>
        public static IHtmlContent cLabel(IHtmlHelper helper, String labelText)
        {
            return WelvidexGenericHtmlHelper.cLabel(helper, labelText);
        }

        public static IHtmlContent cLabel(IHtmlHelper helper, String labelText, Object htmlAttributes)
        {
            return WelvidexGenericHtmlHelper.cLabel(helper, labelText, htmlAttributes);
        }

        /// <summary>
        /// A null attribute argument resolves to this overload rather than the Object one, by the
        /// same specificity rule as cTextBox.
        /// </summary>
        public static IHtmlContent cLabel(IHtmlHelper helper, String labelText, IDictionary<String, Object> attributes)
        {
            return WelvidexGenericHtmlHelper.cLabel(helper, labelText, attributes);
        }

        public static IHtmlContent cLabelFor<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression)
        {
            return WelvidexGenericHtmlHelper.cLabelFor<TModel, TProperty>(helper, expression);
        }

        public static IHtmlContent cLabelFor<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, Object htmlAttributes)
        {
            return WelvidexGenericHtmlHelper.cLabelFor<TModel, TProperty>(helper, expression, htmlAttributes);
        }

        public static IHtmlContent cLabelFor<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IDictionary<String, Object> attributes)
        {
            return WelvidexGenericHtmlHelper.cLabelFor<TModel, TProperty>(helper, expression, attributes);
        }

        /// <summary>
        /// Passing "Name" binds here rather than to the Object htmlAttributes overload. Passing a
        /// bare null as the third argument is ambiguous between this String overload and the
        /// IDictionary one, and fails to compile.
        /// </summary>
        public static IHtmlContent cLabelFor<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, String labelText)
        {
            return WelvidexGenericHtmlHelper.cLabelFor<TModel, TProperty>(helper, expression, labelText);
        }

        /// <summary>
        /// Label text and attributes are forwarded in the same order, text first.
        /// </summary>
        public static IHtmlContent cLabelFor<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, String labelText, Object htmlAttributes)
        {
            return WelvidexGenericHtmlHelper.cLabelFor<TModel, TProperty>(helper, expression, labelText, htmlAttributes);
        }

        public static IHtmlContent cLabelFor<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, String labelText, IDictionary<String, Object> attributes)
        {
            return WelvidexGenericHtmlHelper.cLabelFor<TModel, TProperty>(helper, expression, labelText, attributes);
        }

        /// <summary>
        /// This is a separate entry point from cLabelFor and reaches the other class's
        /// cLabelForView, not its cLabelFor.
        /// </summary>
        public static IHtmlContent cLabelForView<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression)
        {
            return WelvidexGenericHtmlHelper.cLabelForView<TModel, TProperty>(helper, expression);
        }

        /// <summary>
        /// This overload carries explicit label text along with the expression.
        /// </summary>
        public static IHtmlContent cLabelForView<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, String labelText)
        {
            return WelvidexGenericHtmlHelper.cLabelForView<TModel, TProperty>(helper, expression, labelText);
        }

        /// <summary>
        /// The list box forms mirror the drop-down forms, but there is no optionLabel overload
        /// among them.
        /// </summary>
        public static IHtmlContent cListBoxFor<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IEnumerable<SelectListItem> selectList)
        {
            return WelvidexGenericHtmlHelper.cListBoxFor<TModel, TProperty>(helper, expression, selectList);
        }

        public static IHtmlContent cListBoxFor<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IEnumerable<SelectListItem> selectList, Object htmlAttributes)
        {
            return WelvidexGenericHtmlHelper.cListBoxFor<TModel, TProperty>(helper, expression, selectList, htmlAttributes);
        }

        public static IHtmlContent cListBoxFor<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IEnumerable<SelectListItem> selectList, IDictionary<String, Object> htmlAttributes)
        {
            return WelvidexGenericHtmlHelper.cListBoxFor<TModel, TProperty>(helper, expression, selectList, htmlAttributes);
        }

        /// <summary>
        /// Apart from this expression-only form, the sole cPasswordFor overload takes a dictionary.
        /// An anonymous attributes object does not bind to it, because no Object overload exists.
        /// </summary>
        public static IHtmlContent cPasswordFor<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression)
        {
            return WelvidexGenericHtmlHelper.cPasswordFor<TModel, TProperty>(helper, expression);
        }

        /// <summary>
        /// The attribute dictionary is handed on as the same reference.
        /// </summary>
        public static IHtmlContent cPasswordFor<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression, IDictionary<String, Object> htmlAttributes)
        {
            return WelvidexGenericHtmlHelper.cPasswordFor<TModel, TProperty>(helper, expression, htmlAttributes);
        }

        /// <summary>
        /// This has its own entry point, separate from cPasswordFor, and takes no attributes.
        /// </summary>
        public static IHtmlContent cPasswordForView<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression)
        {
            return WelvidexGenericHtmlHelper.cPasswordForView<TModel, TProperty>(helper, expression);
        }

        /// <summary>
        /// The MvcForm comes back exactly as the other class returns it. MvcForm is IDisposable,
        /// and disposing it writes the closing form tag, so callers wrap this call in a using
        /// block. All six arguments are required; this class has no shorter cBeginForm overloads.
        /// </summary>
        public static MvcForm cBeginForm(IHtmlHelper helper, String actionName, String controllerName, Object routeValues, FormMethod method, Object htmlAttributes)
        {
            return WelvidexGenericHtmlHelper.cBeginForm(helper, actionName, controllerName, routeValues, method, htmlAttributes);
        }

        /// <summary>
        /// An optional parameter's default is compiled into each caller's call. This method always
        /// passes dropdownlist explicitly, so when a view omits it, the null declared here is what
        /// reaches the other class, whatever default that class declares. The type is the concrete
        /// List&lt;SelectListItem&gt;, so a plain IEnumerable does not bind.
        /// </summary>
        public static IHtmlContent cDisplayView(IHtmlHelper helper, string expression, object additionalViewData, List<SelectListItem> dropdownlist = null)
        {
            return WelvidexGenericHtmlHelper.cDisplayView(helper, expression, additionalViewData, dropdownlist);
        }

        /// <summary>
        /// The false default is applied here and then passed on explicitly, so changing it in this
        /// signature changes the behaviour for callers that omit the flag.
        /// </summary>
        public static IHtmlContent cValidationSummary(IHtmlHelper helper, bool isModalPopUp = false)
        {
            return WelvidexGenericHtmlHelper.cValidationSummary(helper, isModalPopUp);
        }

        /// <summary>
        /// This is a separate entry point from cValidationSummary, and its default flag is handled
        /// the same way, passed on explicitly.
        /// </summary>
        public static IHtmlContent cValidationSummaryRouting(IHtmlHelper helper, bool isModalPopUp = false)
        {
            return WelvidexGenericHtmlHelper.cValidationSummaryRouting(helper, isModalPopUp);
        }

        /// <summary>
        /// The dictionary the other class returns is handed back as the same reference. No copy is
        /// made here.
        /// </summary>
        public static IDictionary<String, Object> cAttributesFor<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression)
        {
            return WelvidexGenericHtmlHelper.cAttributesFor<TModel, TProperty>(helper, expression);
        }

        /// <summary>
        /// This returns a String, not IHtmlContent, so Razor encodes it if a view writes it
        /// directly.
        /// </summary>
        public static String cAttributesStringForClientSideElements<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression)
        {
            return WelvidexGenericHtmlHelper.cAttributesStringForClientSideElements<TModel, TProperty>(helper, expression);
        }

        /// <summary>
        /// This overload uses TValue rather than TProperty as its second type parameter, and both
        /// type arguments are passed on explicitly.
        /// </summary>
        public static IHtmlContent cJavascriptStringFor<TModel, TValue>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TValue>> expression)
        {
            return WelvidexGenericHtmlHelper.cJavascriptStringFor<TModel, TValue>(helper, expression);
        }

        /// <summary>
        /// The value is typed Object, so any value, including null, is accepted and passed on
        /// unchanged.
        /// </summary>
        public static IHtmlContent cJavascriptString(IHtmlHelper helper, Object value)
        {
            return WelvidexGenericHtmlHelper.cJavascriptString(helper, value);
        }

        /// <summary>
        /// The result is a plain String from the other class's cName.
        /// </summary>
        public static String cName(IHtmlHelper helper, String name)
        {
            return WelvidexGenericHtmlHelper.cName(helper, name);
        }

        /// <summary>
        /// The type arguments are passed on explicitly, so the other class sees the same expression
        /// tree type as the caller.
        /// </summary>
        public static String cNameFor<TModel, TValue>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TValue>> expression)
        {
            return WelvidexGenericHtmlHelper.cNameFor<TModel, TValue>(helper, expression);
        }

        /// <summary>
        /// This is a separate entry point from cNameFor and reaches the other class's
        /// cNameForController.
        /// </summary>
        public static String cNameForController<TModel, TValue>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TValue>> expression)
        {
            return WelvidexGenericHtmlHelper.cNameForController<TModel, TValue>(helper, expression);
        }

        /// <summary>
        /// The result is a plain String from the other class's cIdFor.
        /// </summary>
        public static String cIdFor<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression)
        {
            return WelvidexGenericHtmlHelper.cIdFor<TModel, TProperty>(helper, expression);
        }

        /// <summary>
        /// This is a separate entry point from cIdFor and reaches the other class's
        /// cIdForController.
        /// </summary>
        public static String cIdForController<TModel, TProperty>(IHtmlHelper<TModel> helper, System.Linq.Expressions.Expression<Func<TModel, TProperty>> expression)
        {
            return WelvidexGenericHtmlHelper.cIdForController<TModel, TProperty>(helper, expression);
        }

        /// <summary>
        /// ParentPropertyName and PropertyName are both strings, so swapping them at a call site
        /// still compiles. They are forwarded in the order received, so the caller alone keeps them
        /// in the right positions.
        /// </summary>
        public static IHtmlContent cTextBoxForlist(IHtmlHelper helper, int index, string ParentPropertyName, string PropertyName, object value)
        {
            return WelvidexGenericHtmlHelper.cTextBoxForlist(helper, index, ParentPropertyName, PropertyName, value);
        }

        /// <summary>
        /// This needs no IHtmlHelper; it takes only the IHtmlContent to turn into a string.
        /// </summary>
        public static string ToHtmlString(IHtmlContent htmlstring)
        {
            return WelvidexGenericHtmlHelper.ToHtmlString(htmlstring);
        }

        /// <summary>
        /// This is a second name for converting IHtmlContent to a string. It forwards to the other
        /// class's GetString, not to ToHtmlString.
        /// </summary>
        public static string GetString(IHtmlContent content)
        {
            return WelvidexGenericHtmlHelper.GetString(content);
        }
    }
}
