using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ModelBinding.Binders;
using System;
using System.Linq;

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
}
