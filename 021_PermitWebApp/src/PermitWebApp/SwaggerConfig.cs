/*
 * Turns on Swagger generation for the global Web API configuration. It describes a single v1
 * document, registers a Basic authentication scheme named "basic", and adds both operation
 * filters. The XML documentation file is included only when it exists on disk.
 */
using System;
using System.IO;
using System.Web.Http;
using Swashbuckle.Application;

namespace PermitWebApp
{
    public class SwaggerConfig
    {
        public static void Register()
        {
            GlobalConfiguration.Configuration
                .EnableSwagger(c =>
                {
                    c.SingleApiVersion("v1", "Permit Web API")
                        .Description("REST API for the Elreria Permit system. Primary route format: /api/v1/oo/*. " +
                                     "Authenticate with HTTP Basic Authorization header (username/password).")
                        .Contact(cc => cc.Name("Permit System Team"));

                    // The scheme name "basic" is the key that
                    // ApplicationStatusResponseScenarioOperationFilter adds to the operation's
                    // security list, so the two names must stay the same.
                    c.BasicAuth("basic")
                        .Description("HTTP Basic Authentication. Provide API username and password.");

                    c.OperationFilter<AssignVersionParameterOptions>();
                    c.OperationFilter<ApplicationStatusResponseScenarioOperationFilter>();

                    // The XML file is looked up in the bin folder under the application base
                    // directory. If it is missing, XML comments are skipped and no error is
                    // raised.
                    var xmlComments = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin", "PermitWebApp.xml");
                    if (File.Exists(xmlComments))
                    {
                        c.IncludeXmlComments(xmlComments);
                    }
                });
        }
    }
}
