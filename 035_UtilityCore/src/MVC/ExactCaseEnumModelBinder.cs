using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ModelBinding.Binders;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Utility.Core.MVC
{
    /// <summary>
    /// Binds an enum value (the displayPage route value, form_button_Name) by its exact name first. DisplayPage and Buttons
    /// hold names that differ only in case (Home/HOME, Proceed/PROCEED); the framework's converter ignores case and always
    /// gave the first declared, so a page or button posted under the other name never reached its case. Any other text
    /// binds as before.
    /// </summary>
    public class ExactCaseEnumModelBinderProvider : IModelBinderProvider
    {
        public IModelBinder GetBinder(ModelBinderProviderContext context)
        {
            Type enumType = Nullable.GetUnderlyingType(context.Metadata.ModelType) ?? context.Metadata.ModelType;
            return enumType.IsEnum
                ? new ExactCaseEnumModelBinder(enumType, new SimpleTypeModelBinder(context.Metadata.ModelType, context.Services.GetRequiredService<ILoggerFactory>()))
                : null;
        }
    }

    public class ExactCaseEnumModelBinder : IModelBinder
    {
        private readonly Type enumType;
        private readonly IModelBinder fallback;

        public ExactCaseEnumModelBinder(Type enumType, IModelBinder fallback)
        {
            this.enumType = enumType;
            this.fallback = fallback;
        }

        public Task BindModelAsync(ModelBindingContext bindingContext)
        {
            ValueProviderResult value = bindingContext.ValueProvider.GetValue(bindingContext.ModelName);
            string text = value.FirstValue?.Trim();
            if (text != null && Enum.GetNames(enumType).Contains(text))
            {
                bindingContext.ModelState.SetModelValue(bindingContext.ModelName, value);
                bindingContext.Result = ModelBindingResult.Success(Enum.Parse(enumType, text));
                return Task.CompletedTask;
            }
            return fallback.BindModelAsync(bindingContext);
        }
    }
}
