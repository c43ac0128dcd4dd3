/*
 * Decides whether a session may act on an account number and returns an AppErrors collection that
 * is empty when access is allowed. Internal sessions always pass. For external service-provider
 * sessions, a zero account number is reported first. Unless third parties may act on any account,
 * the provider must then own the account number or be linked to it by a client record. That record
 * is looked up through EntClientDao for IRP, then IFTA, then O/O. External sessions with the web
 * user role must match the account number exactly, and roles matching neither setting get no
 * check.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using EntDataLayer.Standard.Dao;
using System.Collections.Generic;
using static Utility.Standard.Util.Constants;
using System.Linq;
using Utility.Standard.Resources;
using System;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class UtilityQueryService : IUtilityQueryService
    {
        private AppLogger logger = new AppLogger(typeof(UtilityQueryService));
        private readonly EntClientDao _entClientDao = null;
        public UtilityQueryService(EntClientDao entClientDao)
        {
            _entClientDao = entClientDao;
        }

        public AppErrors getWebProLogicForEnt(int can, int usdot, int tin, SessionContext context, bool IsAllowThirdParyTOProcessOnAnyAccount)
        {
            AppErrors appErrors = new AppErrors();
            if (!context.IsInternal)
            {
                // Role names come from comma-separated settings and are compared without regard to
                // case. A null Role skips this branch.
                if (context.Role != null  && StringUtil.equalsIgnoreCaseOr(context.Role, Constants.UtilSettings.ServiceProviderRole.Split(',')))
                {
                    int srvcPrvdrId = context.SrvcProviderCan;
                    // A missing account number is reported here. A can of 0 passes can > -1, so
                    // the account label is added and ENTCLT101 is raised with it. A negative can
                    // adds no label and so no ENTCLT101.
                    if (!(can > 0))
                    {

                        List<string> lstInserts = new List<string>();
                        string stmt = null;
                        if (can > -1)
                        {
                            lstInserts.Add(AppResources.lblAccountNo);
                        }
                        if (lstInserts.Count == 1)
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages("ENTCLT101", lstInserts.ToArray()));
                        }                      
                        appErrors.addAppError(stmt);
                    }

                    // The client lookup runs only when extractErrors finds no earlier error and
                    // the caller has not allowed third parties to act on any account. With that
                    // flag set, service providers are not restricted here.
                    if (Constants.AppUtil.extractErrors(appErrors) == null && !IsAllowThirdParyTOProcessOnAnyAccount)
                    {
                        string applicationType = string.Empty;
                        EntClientDto entClientDto = null;
                        EntClientDto ifta = null;
                        EntClientDto oo = null;
                        // Lookups go IRP, IFTA, O/O, and each later one runs only if every earlier
                        // one returned null, so at most one of the three results is non-null.
                        if (Constants.IsIRPAppPresent)
                        {
                            applicationType = "IRP";
                            entClientDto = _entClientDao.getClientDtoForIrpForSrvcPrvdr(srvcPrvdrId, can, usdot, tin, applicationType);
                        }


                        if (Constants.IsIFTAAppPresent)
                        {
                            if (entClientDto == null)
                            {
                                applicationType = "IFTA";
                                ifta = _entClientDao.getClientDtoForIrpForSrvcPrvdr(srvcPrvdrId, can, usdot, tin, applicationType);
                            }
                        }

                        if (Constants.IsPermitAppPresent)
                        {
                            if (entClientDto == null && ifta == null)
                            {
                                applicationType = "O/O";
                                oo = _entClientDao.getClientDtoForIrpForSrvcPrvdr(srvcPrvdrId, can, usdot, tin, applicationType);
                            }
                        }

                        // Access is denied unless an IRP, IFTA or O/O client was found or the
                        // provider's own account number equals can.
                        if (entClientDto == null && ifta == null && srvcPrvdrId != can && oo==null)
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages("GEN22"));
                            // Only the log text depends on which identifiers are positive. All
                            // three together are logged first, else the account number, else tin,
                            // else usdot. With none positive nothing is logged, though GEN22 is
                            // still added.
                            if (can > 0 && usdot > 0 && tin > 0)
                                logger.info("Third Pary id =" + srvcPrvdrId.ToString() + " ,unathorized access to account no:" + can.ToString() + " and tin: " + tin.ToString()
                                    + " and usdot:" + usdot.ToString() + " ,Application:Enterprise");
                            else if (can > 0)
                                logger.info("Third Pary id =" + srvcPrvdrId.ToString() + " ,unathorized access to account no:" + can.ToString() +
                                    ",Application:Enterprise");
                            else if (tin > 0)
                                logger.info("Third Pary id =" + srvcPrvdrId.ToString() + " ,unathorized access to tin:" + tin.ToString() +
                                    ",Application:Enterprise");
                            else if (usdot > 0)
                                logger.info("Third Pary id =" + srvcPrvdrId.ToString() + " ,unathorized access to usdot:" + usdot.ToString() +
                                    ",Application:Enterprise");
                        }
                    }
                }

                else if (StringUtil.equalsIgnoreCaseOr(context.Role, Constants.UtilSettings.ServiceProviderRole.Split(',')) || (StringUtil.equalsIgnoreCaseOr(context.Role, Constants.UtilSettings.WebUserRole.Split(','))))
                {
                    {
                        // The first branch already takes service-provider roles when Role is not
                        // null, so this one in practice serves web users: their session account
                        // number must equal can, or GEN22 is added.
                        if (!(context.AccountNumber == can))
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages("GEN22"));
                        }
                    }
                }
            }
            return appErrors;
        }       
      
    }
}
