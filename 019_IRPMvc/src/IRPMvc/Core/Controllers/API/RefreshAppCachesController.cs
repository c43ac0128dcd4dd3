/*
 * Evicts the cached menu entries for one key1Desc value across every language preference code.
 * Only the menu pattern is handled; any other referenceName does nothing. For each LANGPREF code,
 * it builds one key per menu section: the menu pattern, a section suffix, and a tail made from
 * key1Desc and the code's TableCode. Five of the section keys are always removed, and each of the
 * other five only when its application flag is set.
 */
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPMvc.Core.Controllers.API
{
	[Route("api/refreshAppCaches")]
	[Controller]
	public class RefreshAppCachesController : ControllerBase
	{
		private ICacheManager _ICacheManager;
		private readonly ICodeTableQueryService _ICodeTableQueryService;
		public RefreshAppCachesController(ICacheManager cacheManager, ICodeTableQueryService codeTableQueryService)
		{
			_ICacheManager = cacheManager;
			_ICodeTableQueryService = codeTableQueryService;
		}
		[HttpDelete]
		[Route("delete")]
		public void delete(string referenceName, string key1Desc)
		{
			// The comparison ignores case, so the menu pattern matches in any casing.
			if (StringUtil.equalsIgnoreCase(referenceName, Constants.CacheKey.CachePattern.MenuPattern))
			{
				// Every language preference code gets its own set of keys, so none of the cached
				// language variants stays behind.
				var codeData = _ICodeTableQueryService.getAllFromCodeTable("LANGPREF");
				foreach (CodeTableDto entry in codeData)
				{
					// Example: key1Desc "U1" and TableCode "EN" give Underscore + "U1" +
					// Underscore + "EN". That tail is appended to the pattern plus each section
					// suffix.
					var tablecode = Constants.Underscore + key1Desc + Constants.Underscore + entry.TableCode;
					string key = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.SideBarSuffix + tablecode;
					string key2 = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.HeaderRightSuffix + tablecode;
					string key3 = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.EntSuffix + tablecode;
					string key4 = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.IrpSuffix + tablecode;
					string key5 = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.IftaSuffix + tablecode;
					string key6 = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.FuelTaxSuffix + tablecode;
					string key7 = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.PermitSuffix + tablecode;
					string key8 = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.AuditSuffix + tablecode;
					string key9 = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.LicenseSuffix + tablecode;
					string key10 = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.WebprocessingSuffix + tablecode;

					// The sidebar, header-right, enterprise, IRP and web processing keys are
					// removed unconditionally.
					_ICacheManager.RemoveCache(key);
					_ICacheManager.RemoveCache(key2);
					_ICacheManager.RemoveCache(key3);
					_ICacheManager.RemoveCache(key4);
					_ICacheManager.RemoveCache(key10);
					// These keys are removed only for applications flagged present in Constants.
					if (Constants.IsIFTAAppPresent)
					{
						_ICacheManager.RemoveCache(key5);
					}
					if (Constants.IsFuelTaxAppPresent)
					{
						_ICacheManager.RemoveCache(key6);
					}
					if (Constants.IsPermitAppPresent)
					{
						_ICacheManager.RemoveCache(key7);
					}
					if (Constants.IsAuditAppPresent)
					{
						_ICacheManager.RemoveCache(key8);
					}
					if (Constants.IsLicenseAppPresent)
					{
						_ICacheManager.RemoveCache(key9);
					}
				}
			}
		}
	}
}
