/*
 * Reports the service's health as JSON: base application info plus the result of a database
 * dependency check, stored under a "dependencies" key and always returned with HTTP 200.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using IRPDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using Microsoft.AspNetCore.Http;
using Utility.Core.Util;
using Utility.Standard.HealthInfo.util;
using Utility.Standard.HealthInfo.util.impl;
using Utility.Standard.HealthInfo.vo;
using Utility.Standard.Resources;

namespace IRPMvc.Core.Controllers.API
{
    /// <summary>
    /// API for checking system health
    /// </summary>
    [Route("api/HealthInfo")]
    [Controller]
    public class HealthInfoController : ControllerBase
    {
        private readonly ICdAppQueryService _ICdAppQueryService;  
        public HealthInfoController(ICdAppQueryService cdAppQueryService)
        {
            this._ICdAppQueryService = cdAppQueryService;
        }

        /// <summary>
        /// Returns the application's health information
        /// </summary>
        /// <returns>Health Information as a JSON</returns>
        [HttpGet]
        [Route("getApplicationHealthInfo")]
        public ActionResult GetApplicationHealthInfo()
        {
            var baseHealthInfo = new BaseHealthInfo("IRP Service");
            Dictionary<string, object> healthInfo = baseHealthInfo.buildInfo();

            // ADD DEPENDENCIES
            List<IHealthCheckerDefinition> dependencies = new List<IHealthCheckerDefinition>();
            // The database check's lambda discards the lookup's return value and only exercises a
            // query-service round trip.
            HealthCheckerManager healthCheckerManager = new HealthCheckerManager();

            // ADD A CHECK FOR DATABASE
            dependencies.Add(
                new GeneralHealthChecker(()=>
                {
                    // check database connection
                    _ICdAppQueryService.getCdAppDto("IRP");
                },AppResources.lblDatabaseCheck)
            );
           
            // PERFORM DEPENDENCY CHECK
            List<HealthCheckerOutputVO> dependencyHealthCheckStatus = healthCheckerManager.checkHealth(dependencies);
            // Dictionary.Add throws ArgumentException if buildInfo already produced a
            // "dependencies" key.
            healthInfo.Add("dependencies", dependencyHealthCheckStatus);

            // The status is 200 whatever the dependency results say, so callers must read the
            // dependencies entry to detect a failed check.
            return StatusCode(
             StatusCodes.Status200OK,
             healthInfo
            );
        }
    }
}
