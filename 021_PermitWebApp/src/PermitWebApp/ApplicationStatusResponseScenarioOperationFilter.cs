/*
 * Rewrites the generated Swagger entry for the application-status POST action and leaves every
 * other operation unchanged. Swashbuckle calls Apply once per operation, and IsTargetOperation
 * filters out the rest. For the matching operation, Apply ensures a "basic" security requirement
 * and a JSON consumes entry are present. It then replaces the 200, 400, 401, 403, 404 and 500
 * responses with schemas taken from the schema registry. Only the 200 response gets a sample
 * payload, attached by reflection in SetResponseExample.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Web.Http.Description;
using Swashbuckle.Swagger;
using PermitWebApp.Models.Api;

namespace PermitWebApp
{
    public class ApplicationStatusResponseScenarioOperationFilter : IOperationFilter
    {
        private const string TargetMethod = "GetApplicationStatusesV1";
        private const string TargetRelativePath = "api/v{version}/oo/application-status";

        public void Apply(Operation operation, SchemaRegistry schemaRegistry, ApiDescription apiDescription)
        {
            // Each other operation returns here with its description exactly as Swashbuckle
            // generated it.
            if (!IsTargetOperation(operation, apiDescription))
            {
                return;
            }

            if (operation.security == null)
            {
                // The list is created first because the Any and Add calls below need a non-null
                // list.
                operation.security = new List<IDictionary<string, IEnumerable<string>>>();
            }

            // Ensure the 'basic' security requirement exists even if a global API key scheme is also registered.
            if (!operation.security.Any(requirement => requirement.ContainsKey("basic")))
            {
                // The scope list is empty because Basic authentication has no scopes. The "basic"
                // key has to match the scheme name registered with BasicAuth in SwaggerConfig.
                operation.security.Add(new Dictionary<string, IEnumerable<string>>
                {
                    { "basic", new string[] { } }
                });
            }

            // Document request/response content type explicitly for this operation.
            if (operation.consumes == null)
            {
                operation.consumes = new List<string>();
            }

            // The Contains check keeps "application/json" from being listed twice when Swashbuckle
            // has already added it.
            if (!operation.consumes.Contains("application/json"))
            {
                operation.consumes.Add("application/json");
            }

            if (operation.responses == null)
            {
                operation.responses = new Dictionary<string, Response>();
            }

            // Assigning through the indexer overwrites any response Swashbuckle generated for this
            // status code. GetOrRegister also adds the type's definition to the document, so the
            // schema can point to it.
            operation.responses["200"] = BuildResponse(
                "Sample Response.",
                schemaRegistry.GetOrRegister(typeof(ApplicationStatusQueryResponse)));
            SetResponseExample(operation.responses["200"], BuildSuccessResponseExample());

            // The 400 through 500 responses all share the ApiErrorResponse schema and differ only
            // in their descriptions.
            operation.responses["400"] = BuildResponse(
                "Invalid request (missing required fields, empty permit list.)",
                schemaRegistry.GetOrRegister(typeof(ApiErrorResponse)));

            operation.responses["401"] = BuildResponse(
                "Authentication failure (missing/invalid Basic Authorization header or invalid credentials.)",
                schemaRegistry.GetOrRegister(typeof(ApiErrorResponse)));

            operation.responses["403"] = BuildResponse(
                "User does not have access to all requested permits.",
                schemaRegistry.GetOrRegister(typeof(ApiErrorResponse)));

            operation.responses["404"] = BuildResponse(
                "User does not have access to the requested application(s).",
                schemaRegistry.GetOrRegister(typeof(ApiErrorResponse)));

            operation.responses["500"] = BuildResponse(
                "Internal server error.",
                schemaRegistry.GetOrRegister(typeof(ApiErrorResponse)));
        }

        private static bool IsTargetOperation(Operation operation, ApiDescription apiDescription)
        {
            if (operation == null || apiDescription == null)
            {
                return false;
            }

            // The action name must match exactly, case included.
            if (apiDescription.ActionDescriptor == null
                || !string.Equals(apiDescription.ActionDescriptor.ActionName, TargetMethod, StringComparison.Ordinal))
            {
                return false;
            }

            // Only the POST verb qualifies, so an action with the same name on another verb is
            // skipped.
            if (apiDescription.HttpMethod == null || apiDescription.HttpMethod != HttpMethod.Post)
            {
                return false;
            }

            var relativePath = apiDescription.RelativePath;
            // With no relative path available, the action name and the verb alone decide the
            // match.
            if (string.IsNullOrWhiteSpace(relativePath))
            {
                return true;
            }

            // A path such as "api/v1/oo/application-status" fails the exact comparison against the
            // template, but it still matches through the case-insensitive substring check.
            return string.Equals(relativePath, TargetRelativePath, StringComparison.OrdinalIgnoreCase)
                || relativePath.IndexOf("/oo/application-status", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// When schema is left null, the response is documented with a description and no body
        /// schema.
        /// </summary>
        private static Response BuildResponse(string description, Schema schema = null)
        {
            var response = new Response
            {
                description = description,
                schema = schema
            };

            return response;
        }

        /// <summary>
        /// The anonymous object uses the same JSON property names as
        /// ApplicationStatusQueryResponse. Its dates are literal strings laid out in the
        /// converters' formats, and the converters are never run on them.
        /// </summary>
        private static object BuildSuccessResponseExample()
        {
            return new
            {
                PSUID = "123456789",
                results = new[]
                {
                    new
                    {
                        applicationNo = "1000001",
                        permitType = "SINGLE_TRIP",
                        applicationStatus = "APPROVED",
                        submissionDate = "15/01/2026",
                        issuedDate = "16/01/2026T14:30:00Z",
                        permitNo = "P-2026-000123",
                        permitVCEStatus = "ACTIVE",
                        startDate = "20/01/2026",
                        endDate = "25/01/2026"
                    }
                },
                errors = new[]
                {
                    new
                    {
                        applicationNo = "1000002",
                        errorCode = "NOT_FOUND",
                        message = "Permit application not found."
                    }
                },
                TimeStamp = "16/01/2026T14:30:00Z"
            };
        }

        /// <summary>
        /// The "examples" property is found by name at run time. If it is missing or read-only, the
        /// method returns without doing anything. The payload is keyed by media type.
        /// </summary>
        private static void SetResponseExample(Response response, object payload)
        {
            if (response == null || payload == null)
            {
                return;
            }

            var examplesProperty = response.GetType().GetProperty("examples");
            if (examplesProperty == null || !examplesProperty.CanWrite)
            {
                return;
            }

            examplesProperty.SetValue(response, new Dictionary<string, object>
            {
                { "application/json", payload }
            });
        }
    }
}
