/*
 * For any operation that has a parameter named "version", the allowed values are limited to the
 * entries in SupportedVersions and a fixed description is set. Operations without that parameter
 * are left as they are.
 */
using System.Linq;
using System.Web.Http.Description;
using Swashbuckle.Swagger;

namespace PermitWebApp
{
    public class AssignVersionParameterOptions: IOperationFilter
    {
        private static readonly string[] SupportedVersions = new[] { "1" };

        public void Apply(Operation operation, SchemaRegistry schemaRegistry, ApiDescription apiDescription)
        {
            if (operation == null || operation.parameters == null)
            {
                return;
            }

            // The name must match exactly, and only the first matching parameter is changed.
            var versionParameter = operation.parameters.FirstOrDefault(parameter => parameter.name == "version");
            if (versionParameter == null)
            {
                return;
            }

            // Cast<object> is needed because the enum property takes a list of objects, not
            // strings.
            versionParameter.@enum = SupportedVersions.Cast<object>().ToList();
            versionParameter.description = "Supported API versions.";
        }
    }
}
