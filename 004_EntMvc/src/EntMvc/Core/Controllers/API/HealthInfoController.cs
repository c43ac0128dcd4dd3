/*
 * Reports over GET the health of the enterprise service and of the services it depends on. A Redis
 * entry is built by hand from the cached configuration dictionary. A database probe, plus a URL
 * probe for each sibling application enabled in Constants, is then handed to HealthCheckerManager,
 * and its outputs are added after the Redis entry under "dependencies". Exceptions are caught and
 * reported inside the body, so the endpoint answers 200 in every case.
 */
using GenDataLayer.Standard;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using Utility.Standard.HealthInfo.util;
using Utility.Standard.HealthInfo.util.impl;
using Utility.Standard.HealthInfo.vo;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using Newtonsoft.Json;

namespace EntMvc.Core.Controllers.API
{
  [Route("API/HealthInfo")]
  [Controller]
  public class HealthInfoController : ControllerBase
  {
    private readonly ICdAppQueryService _ICdAppQueryService;
    private readonly ICacheManager _ICacheManager;
    private AppLogger logger = new(typeof(HealthInfoController));

    public HealthInfoController(ICdAppQueryService cdAppQueryService, ICacheManager cacheManager)
    {
      _ICdAppQueryService = cdAppQueryService;
      _ICacheManager = cacheManager;
    }

    [HttpGet("getApplicationHealthInfo")]
    public ActionResult GetApplicationHealthInfo()
    {
      logger.debug("Entering into HealthController.GetApplicationHealthInfo() Request: No parameter");
      // The results start with the BaseHealthInfo fields. Later either a "dependencies" key or an
      // "ERROR" key is added to them.
      var results = new BaseHealthInfo("Enterprise Service").buildInfo();
      try
      {
        var healthCheckerMangaer = new HealthCheckerManager();
        var deps = new List<IHealthCheckerDefinition>();
        var overallhealthCheckerStatus = new List<HealthCheckerOutputVO>();
        var healthCheckerOutputVO = new HealthCheckerOutputVO();
        // Redis counts as up only when the config dictionary can be read and has at least one
        // entry. A null or empty cache result gives Status -1 and the down label, while a readable
        // non-empty one gives Status 0.
        if (Constants.IsRedisCacheAvailable)
        {
          // Get Redis Config data
          var configData = _ICacheManager.GetData<Dictionary<string, Dictionary<string, string>>>(Constants.CacheKey.CachePattern.ConfigFilePattern + Constants.CacheKey.ConfigSuffix);
          var isRedisServiceUp = configData != null && configData.Count > 0;
          healthCheckerOutputVO.Name = "Redis Service";
          healthCheckerOutputVO.Status = isRedisServiceUp ? 0 : -1;
          healthCheckerOutputVO.Label = isRedisServiceUp ? AppResources.lblRedisServer : AppResources.lblRedisServerDown;
        }
        // The entry is added whether or not the Redis flag is set. With the flag off it keeps its
        // default property values.
        overallhealthCheckerStatus.Add(healthCheckerOutputVO);
        // The database is exercised by a real query for the "ENT" application record. The query
        // runs inside the checker rather than here.
        deps.Add(new GeneralHealthChecker(
         delegate
         {
           _ICdAppQueryService.getCdAppDto("ENT");
         }, AppResources.lblDatabaseCheck));
        // Each sibling probe is added only when its presence flag is set, and it targets that
        // service's own getApplicationHealthInfo route. CMVS instead uses a full URL taken from
        // settings.
        if (Constants.IsIRPAppPresent)
          deps.Add(new UrlHealthChecker("IRP Service", Constants.UtilSettings.IRPApplicationUrl + "/api/HealthInfo/getApplicationHealthInfo"));
        if (Constants.IsIFTAAppPresent)
          deps.Add(new UrlHealthChecker("IFTA Service", Constants.UtilSettings.IftaApplicationUrl + "/api/HealthInfo/getApplicationHealthInfo"));        
        if (Constants.IsAuditAppPresent)
          deps.Add(new UrlHealthChecker("AuditTracking Service", Constants.UtilSettings.AuditTrakingApplicationUrl + "/api/HealthInfo/getApplicationHealthInfo"));
        if (Constants.IsLicenseAppPresent)
        {
          deps.Add(new UrlHealthChecker("License Service", Constants.UtilSettings.LicenseApplicationUrl + "/api/HealthInfo/getApplicationHealthInfo"));
        }
        if (Constants.IsCMVSAppPresent)
        {
          deps.Add(new UrlHealthChecker("CMVS Enterprise Service", Constants.UtilSettings.CMVSEntServiceHealthInfoApi));
        }

        // The checker outputs come after the Redis entry, so the Redis entry is first in the list.
        overallhealthCheckerStatus.AddRange(healthCheckerMangaer.checkHealth(deps));
        results.Add("dependencies", overallhealthCheckerStatus);
      }
      catch (Exception e)
      {
        // The exception object itself is stored under "ERROR", so its serialized form reaches the
        // caller in place of the dependencies.
        results.Add("ERROR", e);
      }
      logger.debug($"Exiting from HealthController.GetApplicationHealthInfo() Response: results-{results}");
      // The status is 200 even when "ERROR" is present, so callers must inspect the body to detect
      // a failure.
      var response = StatusCode(200, results);
      return response;
    }
  }
}
