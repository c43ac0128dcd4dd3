public partial class TempPermitController
{
	public IActionResult StartApp(ControllerConstants.AppType pTempPermitApptype, SearchModel psearch = null, int? custID=null, bool isnotReload = true)
	{
		TempTablesModel TempApp = null;
		// A missing customer id goes back to StartSearch, because every later step casts custID to
		// int.
		if (custID == null)
			return RedirectToAction("StartSearch");
		// With no search supplied, a search filtered only by this customer is cached, so SearchId
		// always has a cached id to use.
		if (psearch == null)
		{
			GenericSearchModel searchmodel = new GenericSearchModel();
			SearchFilterModel sfilter = new SearchFilterModel();
			sfilter.Search_CustomerID = (int)custID;
			searchmodel.searchfilter = sfilter;
			psearch = new SearchModel();
			psearch.searchid = _cachehelps.SaveGenericSearch(searchmodel);
		}
		// A general-admin start under the StrC application type skips the lookup and always
		// creates a new permit.
		if (pTempPermitApptype == ControllerConstants.AppType.GeneralAdmin && CSession.ApplicationType.Equals(Util.AppValue.StrC))
			TempApp = null;
		else
			TempApp = _TempPermitService.SearchExisting(new TempTablesModel() { TempPermitno = psearch.TempPermitNo, CustomerID = (int)custID });
		if (TempApp == null)
		{
			TempApp = new DataLayer.EFModels.DisplayModels.TempTablesModel();
			TempApp.AppType = (pTempPermitApptype == ControllerConstants.AppType.GeneralAdmin) ? ControllerConstants.GeneralAdmin : ControllerConstants.CustomerApp;
			TempApp.ApplAdmin = pTempPermitApptype == ControllerConstants.AppType.GeneralAdmin;
			TempApp.CustomerID = (int)custID;
			ViewBag.ReturnURL = TempApp.ApplAdmin ? "/" + ControllerName + "/LookUp" : "/" + ControllerName + "/NewApplication";
			int pApp = (int)ControllerConstants.Application.NewApplication;
			int pScr = (int)ControllerConstants.DisplayPage.Security;
			_TempPermitService.InitializeNewPermit(TempApp, pApp, pScr);
			TempApp.SearchId = psearch.searchid ?? 0;
			TempApp = SetTempAppDetail(TempApp, (int)_cachehelps.GetLoginID());
		}
		else
		{
			// An existing permit is saved and opened for maintenance at once, skipping the admin
			// setup below.
			TempApp.SearchId = psearch.searchid ?? 0;
			return RedirectToAction(ControllerConstants.MaintainTempPermit, new { SA = GetEncryptedName(SaveTempDetail(TempApp, ControllerConstants.DisplayPage.TempPermitInfo)) });
		}
		TempApp.SearchId = psearch.searchid ?? 0;
		bool SaveTemp = false;
		// Only admin permits go through SetAdminTempData, and when it returns true the permit is
		// saved once with the app type before the final save whose result forms the redirect key.
		if (TempApp.ApplAdmin != null && (bool)TempApp.ApplAdmin)
			SaveTemp = SetAdminTempData(TempApp);
		if (SaveTemp)
			SaveTempDetail(TempApp, ControllerConstants.DisplayPage.TempPermitInfo, pTempPermitApptype);
		return RedirectToAction(ControllerConstants.MaintainTempPermit, new { SA = GetEncryptedName(SaveTempDetail(TempApp, ControllerConstants.DisplayPage.TempPermitInfo)) });
	}

}
