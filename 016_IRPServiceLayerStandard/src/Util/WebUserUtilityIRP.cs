/*
 * Checks whether an external session may act on a given account and fleet, and returns the
 * collected errors rather than throwing. Service-provider roles must supply all three identifiers,
 * and the fleet must be linked to the session's provider. Internet users may act only on their own
 * account. Internal sessions always get an empty result.
 */
using System;
using System.Collections.Generic;
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
 
namespace IRPServiceLayer.Standard.Util
{
    public class WebUserUtilityIRP
    {
        private readonly FleetDao _fleetDao;
        private readonly IMvUserQueryService _iMvUserQueryService;
        private AppLogger logger = new AppLogger(typeof(WebUserUtilityIRP));

        public WebUserUtilityIRP(FleetDao fleetDao, IMvUserQueryService iMvUserQueryService)
        {
            this._iMvUserQueryService = iMvUserQueryService;
            this._fleetDao = fleetDao;
        }

        /// <summary>
        /// Both role checks run independently, so a role that satisfies both can collect errors
        /// from each. The context must be a BaseSessionContext, or the casts throw
        /// InvalidCastException.
        /// </summary>
        public AppErrors checkForServiceProvider(int accNo, short fleetNo, short fltExpCcyy, SessionContext context)
        {
            string param = "";
            AppErrors appError = new AppErrors();
            if (!context.IsInternal)
            {
                // The role is matched case-insensitively against each comma-separated entry in the
                // ServiceProviderRole setting.
                if (((BaseSessionContext)context).Role != null && StringUtil.equalsIgnoreCaseOr(((BaseSessionContext)context).Role, UtilSettings.ServiceProviderRole.Split(',')))
                {
                    // Negative values enter this block but add no label, so the method skips the
                    // early return and continues to the fleet search.
                    if (!(accNo > 0 && fleetNo > 0) || !(fltExpCcyy > 0))
                    {
                        int count = 0;
                        string errorKey = string.Empty;

                        if (accNo == 0)
                        {
                            errorKey = AppResources.lblAccountNo;
                            count++;
                        }
                        if (fleetNo == 0)
                        {
                            count++;
                            errorKey += errorKey.Trim() != "" ? " , " + AppResources.lblFleetNo : AppResources.lblFleetNo;
                        }
                        if (fltExpCcyy == 0)
                        {
                            count++;
                            errorKey += errorKey.Trim() != "" ? " , " + AppResources.lblFleetExpirationYear : AppResources.lblFleetExpirationYear;
                        }
                        if (errorKey.Trim() != string.Empty)
                        {
                            // With two or more missing fields the combined message is used; for
                            // example, account 0, fleet 0 and a nonzero year give the labels
                            // "account , fleet" and ENTCLT251.
                            if (count > 1)
                                appError.addAppError(UtilSettings.ApplicationMessages("ENTCLT251", new string[] { errorKey }));
                            else
                                appError.addAppError(UtilSettings.ApplicationMessages("ENTCLT101", new string[] { errorKey }));
                            return appError;
                        }
                    }
                    //validate that the fleet belongs to the service provider
                    int sPId = 0;
                    sPId = context.SrvcProviderCan;
                    List<FleetDto> fltlst = new List<FleetDto>();
                    fltlst = _fleetDao.searchFleetAccSrvcPrvdrForExternal(accNo, fleetNo, fltExpCcyy, sPId);
                    // No matching fleet adds GEN22 and logs the provider id together with the
                    // supplied identifiers. Zero fleet or year values are left out of the logged
                    // text.
                    if (fltlst.Count == 0)
                    {
                        appError.addAppError(UtilSettings.ApplicationMessages("GEN22"));
                        param = AppResources.lblAccountNo + " : " + accNo.ToString();
                        if (fleetNo > 0)
                        {
                            param = param + ", " + AppResources.lblFleetNo + " : " + fleetNo.ToString();
                        }
                        if (fltExpCcyy > 0)
                        {
                            param = param + ", " + AppResources.lblFleetExpirationYear + " : " + fltExpCcyy.ToString();
                        }
                        logger.info(UtilSettings.ApplicationMessages("GEN23", new string[] { sPId.ToString(), param, "IRP" }).getMessage());
                    }
                }
                // Unlike the service-provider check, this comparison is case-sensitive and exact.
                if (((BaseSessionContext)context).Role != null && ((BaseSessionContext)context).Role.Equals("INTERNETUSER"))
                {
                    if (accNo != context.AccountNumber)
                    {
                        appError.addAppError(UtilSettings.ApplicationMessages("GEN22"));
                    }
                }
            }
            return appError;
        }
    }
}
