using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ModelBinding.Binders;
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.ModelBinding.Metadata;
using Utility.Standard.Util;

namespace Utility.Core.MVC
{
    /// <summary>
    /// Use a DateTimeModelBinderAttribute for backing field or property to indicate a date time
    /// binder. You can also provide a custom date format (you can use short date format as "d"). 
    /// </summary>
    /// <seealso cref="Microsoft.AspNetCore.Mvc.ModelBinderAttribute" />
    public class DateTimeModelBinderAttribute : ModelBinderAttribute
    {      
        /// <summary>
        /// Gets or sets the date format which will be used to convert string to date time 
        /// value.
        /// </summary>
        public string DateFormat { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DateTimeModelBinderAttribute"/> class.
        /// 
        /// </summary>
        public DateTimeModelBinderAttribute() : base(typeof(DateTimeModelBinder))
        {
        }
    }

    /// <summary>
    /// A provider which return a <see cref="DateTimeModelBinder"/> instance for DateTime and
    /// Nullable DateTime.
    /// </summary>
    /// <seealso cref="Microsoft.AspNetCore.Mvc.ModelBinding.IModelBinderProvider" />
    public class DateTimeModelBinderProvider : IModelBinderProvider
    {
        /// <summary>
        /// Gets the <see cref="Microsoft.AspNetCore.Mvc.ModelBinding.IModelBinder"/> for the
        /// specified <paramref name="context"/>.
        /// </summary>
        /// <param name="context">The <see cref="Microsoft.AspNetCore.Mvc.ModelBinding.ModelBinderProviderContext"/>.
        /// </param>
        /// <returns>An <see cref="Microsoft.AspNetCore.Mvc.ModelBinding.IModelBinder"/> instance
        ///  or <c>null</c>.</returns>
        /// <remarks>
        /// A provider should return an <see cref="Microsoft.AspNetCore.Mvc.ModelBinding.IModelBinder"/>
        /// only if it has logic that can work on the model type in the supplied context.
        /// </remarks>
        public IModelBinder GetBinder(ModelBinderProviderContext context)
        {
            if (DateTimeModelBinder.SUPPORTED_TYPES.Contains(context.Metadata.ModelType))
            {
                return new BinderTypeModelBinder(typeof(DateTimeModelBinder));
            }

            return null;
        }
    }

    /// <summary>
    /// Binds a DateTime or nullable DateTime from the posted text: in the DateFormat of a
    /// DateTimeModelBinderAttribute on the property when there is one, else in any form
    /// StringUtil.ConvertToDateTime reads. Blank text gives null (DateTime?) or no value; text that
    /// is no date adds a model error.
    /// </summary>
    public class DateTimeModelBinder : IModelBinder
    {
        public static readonly Type[] SUPPORTED_TYPES = new Type[] { typeof(DateTime), typeof(DateTime?) };

        public Task BindModelAsync(ModelBindingContext bindingContext)
        {
            if (bindingContext == null)
            {
                throw new ArgumentNullException(nameof(bindingContext));
            }

            ValueProviderResult valueProviderResult = bindingContext.ValueProvider.GetValue(bindingContext.ModelName);
            if (valueProviderResult == ValueProviderResult.None)
            {
                return Task.CompletedTask;
            }
            bindingContext.ModelState.SetModelValue(bindingContext.ModelName, valueProviderResult);

            string text = valueProviderResult.FirstValue;
            if (string.IsNullOrWhiteSpace(text))
            {
                if (bindingContext.ModelType == typeof(DateTime?))
                {
                    bindingContext.Result = ModelBindingResult.Success(null);
                }
                return Task.CompletedTask;
            }

            string dateFormat = (bindingContext.ModelMetadata as DefaultModelMetadata)?.Attributes.PropertyAttributes?
                .OfType<DateTimeModelBinderAttribute>().Select(a => a.DateFormat).FirstOrDefault();
            DateTime value;
            bool parsed = StringUtil.isNotBlank(dateFormat)
                ? DateTime.TryParseExact(text.Trim(), dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out value)
                : (value = StringUtil.ConvertToDateTime(text)) != DateTime.MinValue;

            if (!parsed)
            {
                bindingContext.ModelState.TryAddModelError(bindingContext.ModelName, bindingContext.ModelMetadata.ModelBindingMessageProvider.AttemptedValueIsInvalidAccessor(text, bindingContext.ModelMetadata.GetDisplayName()));
                return Task.CompletedTask;
            }

            bindingContext.Result = ModelBindingResult.Success(value);
            return Task.CompletedTask;
        }
    }
}
