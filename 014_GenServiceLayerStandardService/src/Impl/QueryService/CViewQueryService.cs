/*
 * Validates a carrier by USDOT through a remote lookup sent with the UIC connector, and builds
 * carrier data from local tables through PrismCensusDao. The three validateCustomerInCViewOrPrism
 * overloads follow one flow. They skip the lookup unless a setting is "Y", send a
 * GetSingleUSDOTSearchData request, compare the returned TIN and copy returned fields into ref
 * parameters. They then map the level code to a message with getErrorDetails, add an error whose
 * flags depend on user type, module and IrpFunction, and record a Safety row when none exists. The
 * shortest overload forwards to the eight-argument one, which validateDistinctUSDOTForCViewCheck
 * and getUnsafeUsdotList call once per USDOT/TIN pair with module "V". The remaining methods check
 * a CViewDto or re-flag errors in an already received UICOutput.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;
using Utility.Standard.Dto;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.OO;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using SessionContext = Utility.Standard.Util.SessionContext;
using static Utility.Standard.Util.Constants.ErrorMessages;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
	/// <summary>
	/// Holds no state beyond the injected dependencies and the shared static logger. Every result
	/// comes back as an AppErrors collection, a ref parameter or a return value.
	/// </summary>
	public class CViewQueryService : ICViewQueryService
	{
		/// <summary>
		/// One logger shared by all instances; it only writes the entry, exit and fatal messages.
		/// </summary>
		private static readonly AppLogger Applogger = new AppLogger(typeof(CViewQueryService));

        /// <summary>
        /// Serves the Safety table lookup and insert, the UID used for new Safety rows, and the
        /// carrier and census lookups in getCViewDto.
        /// </summary>
        private readonly PrismCensusDao _PrismCensusDao;
        /// <summary>
        /// Sends each UICInput request to the remote interface and returns its UICOutput.
        /// </summary>
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;
        /// <summary>
        /// Supplies the feature settings (IsCVIEWPrismAvailable, PrismValidationCheckFlag) and
        /// looks up message text by error code.
        /// </summary>
        private readonly IUtilSettings utilSettings;
        /// <summary>
        /// Used only to test whether a validation result holds errors or overridable errors.
        /// </summary>
        private readonly IAppUtil appUtil;

        /// <summary>
        /// Stores the dependencies without checking them. A null one fails only when a method first
        /// uses it, not at construction.
        /// </summary>
        public CViewQueryService(PrismCensusDao prismCensusDao, IUICConnectorQueryService iUICConnectorQueryService, IUtilSettings utilSettings, IAppUtil appUtil)
        {
            _PrismCensusDao = prismCensusDao;
            _iUICConnectorQueryService = iUICConnectorQueryService;
            this.utilSettings = utilSettings;
            this.appUtil = appUtil;
        }
        #region CViewService
        /// <summary>
        /// Convenience overload. It passes local empty strings for the two ref outputs, so the
        /// carrier type and level found by the lookup are dropped. Callers that need them must use
        /// the eight-argument overload. Note that the context argument moves from last to first
        /// position when forwarding.
        /// </summary>
        public AppErrors validateCustomerInCViewOrPrism(int USDOT, int TIN, String ModuleName, String appType, String officeId, SessionContext context)
        {
            // These starting values would stay as they are if the lookup returned nothing, but
            // they are not read after the call in any case.
            string carriarType = "";
            string MCSIPLevel = "";
            return validateCustomerInCViewOrPrism(context, USDOT, TIN, ModuleName, appType, officeId, ref carriarType, ref MCSIPLevel);
        }

        /// <summary>
        /// Returns the collected errors. Each ref parameter is overwritten only when the lookup
        /// returns a non-null value for it, otherwise it keeps the value the caller passed. When
        /// USDOT is positive but the availability setting is not "Y", no request is sent and an
        /// empty collection is returned. When USDOT is zero or less, GEN6003 is returned whatever
        /// the setting is.
        /// </summary>
        public AppErrors validateCustomerInCViewOrPrism(SessionContext irpSessionContext, int USDOT, int TIN, String ModuleName, String appType, String officeId, ref String carriarType, ref String MCSIPLevel)
		{
			Applogger.debug("Entering CViewServiceImpl.validateCustomerInCViewOrPrism()");
			// One collection gathers every result, so a TIN mismatch and a level error can both
			// appear in it for the same call.
			AppErrors appErrors = new AppErrors();

			try
			{
				AppError appError = null;
				// A USDOT of zero or a negative value never reaches the lookup and goes straight
				// to the GEN6003 branch at the end.
				if (USDOT > 0)
				{
				    // When this setting does not match "Y", the whole check is skipped and the
				    // method returns an empty collection. An unavailable lookup is therefore
				    // treated the same as a pass.
				    if (StringUtil.equalsIgnoreCaseAnd("Y", utilSettings.IsCVIEWPrismAvailable))
					{
                        CviewRequestObj cviewRequestObj = new CviewRequestObj();
						// The outer check already guarantees USDOT > 0, so this always takes the
						// first branch and sends the number as text.
						cviewRequestObj.USDOT =USDOT>0? USDOT.ToString():string.Empty;
                        // TIN and VIN are sent empty. The request looks up by USDOT only, and the
                        // TIN is compared locally once the response arrives.
                        cviewRequestObj.TIN = String.Empty;
                        cviewRequestObj.VIN = String.Empty;
                        cviewRequestObj.APPTYPE = appType;
                        cviewRequestObj.OFFICEID = officeId;

                        // The interface and operation names choose the remote call. The user id
                        // comes from the session.
                        UICInput input = new UICInput
                        {
                            ParameterDto = cviewRequestObj,
                            InterfaceName = "CVIEW",
                            OperationName = "GetSingleUSDOTSearchData",
                            UNAME = irpSessionContext.UserId
                        };

                        UICOutput serviceOutputForUsDot = null;
  
                        // The result is used straight away. Any exception here or in the steps
                        // below lands in the catch block, which logs it and rethrows it wrapped.
                        serviceOutputForUsDot = _iUICConnectorQueryService.execute(input,
                            irpSessionContext);

                        // A null ResponseDto is treated as "USDOT not found" and handled by the
                        // GEN6002 branch further down.
                        if (serviceOutputForUsDot.ResponseDto != null)
                        {
                            // Any other response type makes this cast throw, which ends in the
                            // wrapped rethrow from the catch block.
                            CVIEWSingleUSDOTSearch carrierData = (CVIEWSingleUSDOTSearch)serviceOutputForUsDot.ResponseDto;

                            // Compares the returned TIN, converted to int, with the caller's TIN.
                            // For example, "123456789" returned against TIN 123456780 adds
                            // GEN1201, formatted with both values, as an error built with false.
                            if (carrierData.CVIEWSingleUSDOTSearchData != null && StringUtil.ConvertToInt(carrierData.CVIEWSingleUSDOTSearchData.CviewTIN) != TIN)
                            {
                                appError = new AppError(string.Format(utilSettings.ErrorMessages(GEN1201), carrierData.CVIEWSingleUSDOTSearchData.CviewTIN, TIN), false);
                                appErrors.addAppError(appError);
                            }

                            // Copies only values that are present, so an absent CarrierType leaves
                            // the caller's string unchanged.
                            if (carrierData.CVIEWSingleUSDOTSearchData != null && carrierData.CVIEWSingleUSDOTSearchData.CarrierType != null)
                            {
                                carriarType = carrierData.CVIEWSingleUSDOTSearchData.CarrierType;
                            }
                            if (carrierData.CVIEWSingleUSDOTSearchData != null && carrierData.CVIEWSingleUSDOTSearchData.MCSIPLevel != null)
                            {
                                MCSIPLevel = carrierData.CVIEWSingleUSDOTSearchData.MCSIPLevel;
                            }


                            // The level codes "-1" and "59" never reach the level check, and
                            // neither does a null level. Every other value goes to
                            // getErrorDetails. The "59" mapping in getErrorDetails is therefore
                            // never used from this path.
                            if (carrierData.CVIEWSingleUSDOTSearchData != null && carrierData.CVIEWSingleUSDOTSearchData.MCSIPLevel != null && !StringUtil.equalsIgnoreCaseOr(carrierData.CVIEWSingleUSDOTSearchData.MCSIPLevel, "-1", "59"))
                            {
                                string errorDetails = getErrorDetails(carrierData.CVIEWSingleUSDOTSearchData.MCSIPLevel);

                                // A level with no mapping, such as "50", gives an empty string
                                // here. That skips both the error and the Safety insert.
                                if (!StringUtil.equalsIgnoreCase(errorDetails, ""))
                                {
                                    // For internal users, only modules A, F and V produce an
                                    // error. For any other module, appError stays null and
                                    // nothing is added below.
                                    appError = null;
                                    // Internal users in modules A or F get a plain error built
                                    // with false. In module V, the override error carries the
                                    // flags (false, false) when IrpFunction is "VRE" and (true,
                                    // true) otherwise.
                                    if (irpSessionContext.IsInternal)
                                    {
                                        if (StringUtil.equalsIgnoreCaseOr(ModuleName, "A", "F"))
                                        {
                                            appError = new AppError(string.Format(utilSettings.ErrorMessages(GEN1151), errorDetails, USDOT), false);
                                        }
                                        else if (StringUtil.equalsIgnoreCaseOr(ModuleName, "V"))
                                        {                                        
                                            // For example, an internal user in module V with
                                            // IrpFunction "VRE" gets (false, false), while any
                                            // other function gives (true, true).
                                            if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "VRE"))
                                            {
                                                appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(GEN1151), errorDetails, USDOT), false, false, irpSessionContext.IsInternal);
                                            }
                                            else{
                                                appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(GEN1151), errorDetails, USDOT), true, true, irpSessionContext.IsInternal);
                                            }
                                        }
                                    }
                                    else
                                    {                                       
                                        // For external users, the first choice is (true, false)
                                        // when the override setting is "N" or the module is "B",
                                        // and (true, true) otherwise. The VRE check below then
                                        // replaces whichever was chosen with (false, false). VRE
                                        // therefore wins over module and setting, and this order
                                        // must be kept, or the first choice would overwrite it.
                                        if (StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.IrpSettings.OverrideCViewPrismValidationCheckFlag(Constants.OverrideCViewPrismValidationCheckFlag.OverrideCViewPrismCheckFlag), "N") || StringUtil.equalsIgnoreCase(ModuleName, "B"))
                                        {
                                            appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(GEN1151), errorDetails, USDOT), true, false, irpSessionContext.IsInternal);
                                        }
                                        else{
                                            appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(GEN1151), errorDetails, USDOT), true, true, irpSessionContext.IsInternal);
                                        }
                                        if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "VRE"))
                                        {
                                            appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(GEN1151), errorDetails, USDOT), false, false, irpSessionContext.IsInternal);
                                        }
                                    }

                                    // appError is null here only for internal users in modules
                                    // other than A, F and V.
                                    if (appError != null)
                                    {
                                        appErrors.addAppError(appError);
                                    }

                                    ////Inserting entry in table Safety starts
                                    DateTime currentTime = DateTime.Now;
                                    var safetyCheckDto = new SafetyCheckDto();
                                    // If this conversion throws, control goes to the catch block,
                                    // which rethrows. The errors already collected are then not
                                    // returned.
                                    safetyCheckDto.setAccountNbr(Convert.ToInt32(irpSessionContext.AccountNumber));
                                    // The entry date keeps only the date part, while the
                                    // last-update timestamp keeps the full time from the same
                                    // clock reading.
                                    safetyCheckDto.setEntryDt(currentTime.Date);
                                    safetyCheckDto.setFltExpCcYy(irpSessionContext.getFleetExpCcYy());
                                    safetyCheckDto.setFltExpmm(irpSessionContext.getFleetExpMm());
                                    safetyCheckDto.setFleetNbr(irpSessionContext.getFleetNumber());
                                    safetyCheckDto.setLastUpdTs(currentTime);
                                    safetyCheckDto.setLastUpdUserId(irpSessionContext.getUserId());
                                    safetyCheckDto.MCS_COMMENT = "";
                                    safetyCheckDto.setMcsipF("");
                                    // The level here is non-null, is not "-1" or "59", and has a
                                    // mapping, so it is one of the codes getErrorDetails knows.
                                    // For example, "52" becomes 52.
                                    safetyCheckDto.setMcsipLevel(Convert.ToInt32(carrierData.CVIEWSingleUSDOTSearchData.MCSIPLevel));
                                    safetyCheckDto.setOperationType("");
                                    safetyCheckDto.setTin(TIN.ToString());
                                    // The UID comes from the DAO's getMaxUid at the moment this
                                    // row is built.
                                    safetyCheckDto.setUID1(_PrismCensusDao.getMaxUid());
                                    safetyCheckDto.setUsdotNo(USDOT);
                                    safetyCheckDto.setVINId("");
                                    safetyCheckDto.setOfficeId(irpSessionContext.OfficeId);

                                    // Inserts only when getSafetyCheckDto finds no matching row.
                                    // Repeated validations with the same data therefore add no
                                    // second row, as far as that lookup matches.
                                    SafetyCheckDto scdto = _PrismCensusDao.getSafetyCheckDto(safetyCheckDto);
                                    if (scdto == null)
                                    {
                                        _PrismCensusDao.insertInToSafety(safetyCheckDto);
                                    }
                                    ////Inserting entry in table Safety ends
                                }
                            }
                            
                        }
                        else
                        {
                            //Added for Excluding carriers from overriding from VRE

                            if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "VRE"))
                            {
                                // The USDOT is padded to nine digits for the message, so 1234
                                // becomes "000001234". VRE gets the flags (false, false), and
                                // every other function gets (true, true) in the else branch.
                                appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(GEN6002), USDOT.ToString().PadLeft(9, '0')), false, false, irpSessionContext.IsInternal);
                            }
                            else
                            {
                                appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(GEN6002), USDOT.ToString().PadLeft(9, '0')), true, true, irpSessionContext.IsInternal);
                            }
                            appErrors.addAppError(appError);
                        }
					}
				}
				else
				{
					// Reached for a USDOT of zero or less, for example 0. It adds GEN6003 with the
					// flags (true, false), sends no lookup and writes no Safety row.
					appError = new AppError("CVIEW/PRISM OVERRIDE", utilSettings.ErrorMessages("GEN6003"), true, false, irpSessionContext.IsInternal);
					appErrors.addAppError(appError);
				}
			}
			catch (Exception e)
			{
				// The error added to appErrors on this path is never returned, because the method
				// throws. Callers see only the wrapped exception, with the original as its inner
				// exception.
				Applogger.fatal("Exception while fetching CViewServiceImpl.validateCustomerInCViewOrPrism() from database.", e);
				appErrors.addAppError(new AppError(e.Message));
				throw new Exception("Exception in CViewServiceImpl.validateCustomerInCViewOrPrism():" + e.Message, e);
			}
			Applogger.debug("Exiting CViewServiceImpl.validateCustomerInCViewOrPrism()");

			return appErrors;
		}

        /// <summary>
        /// Same flow as the eight-argument overload. It also returns ValidationFlag, CarrierStatus,
        /// IntraStateFlag and MCSIP_Level_Date through the extra ref parameters, each only when
        /// present. The two overloads duplicate the error rules, so a change to them must be made
        /// in both.
        /// </summary>
        public AppErrors validateCustomerInCViewOrPrism(SessionContext irpSessionContext, int USDOT, int TIN, String ModuleName, String appType, String officeId, ref String carriarType, ref String MCSIPLevel, ref String carrierStat, ref String interStateFlag, ref string validationFlag, ref string MCSIPDate)
        {
            Applogger.debug("Entering CViewServiceImpl.validateCustomerInCViewOrPrism()");
            AppErrors appErrors = new AppErrors();

            try
            {
                AppError appError = null;
                if (USDOT > 0)
                {
                    if (StringUtil.equalsIgnoreCaseAnd("Y", utilSettings.IsCVIEWPrismAvailable))
                    {
                        CviewRequestObj cviewRequestObj = new CviewRequestObj();
                        cviewRequestObj.USDOT = USDOT > 0 ? USDOT.ToString() : string.Empty;
                        cviewRequestObj.TIN = String.Empty;
                        cviewRequestObj.VIN = String.Empty;
                        cviewRequestObj.OFFICEID = officeId;
                        cviewRequestObj.APPTYPE = appType;

                        UICInput input = new UICInput
                        {
                            ParameterDto = cviewRequestObj,
                            InterfaceName = "CVIEW",
                            OperationName = "GetSingleUSDOTSearchData",
                            UNAME = irpSessionContext.UserId
                        };

                        UICOutput serviceOutputForUsDot = null;

                        serviceOutputForUsDot = _iUICConnectorQueryService.execute(input,
                            irpSessionContext);
                        if (serviceOutputForUsDot.ResponseDto != null)
                        {
                            CVIEWSingleUSDOTSearch carrierData = (CVIEWSingleUSDOTSearch)serviceOutputForUsDot.ResponseDto;
                           // validationFlag is set before the TIN comparison. None of these copies
                           // depend on one another, so their order does not matter.
                           if (carrierData.CVIEWSingleUSDOTSearchData != null && carrierData.CVIEWSingleUSDOTSearchData.ValidationFlag != null)
                            {
                                validationFlag = carrierData.CVIEWSingleUSDOTSearchData.ValidationFlag;
                            }

                            if (carrierData.CVIEWSingleUSDOTSearchData != null && StringUtil.ConvertToInt(carrierData.CVIEWSingleUSDOTSearchData.CviewTIN) != TIN)
                            {
                                appError = new AppError(string.Format(utilSettings.ErrorMessages(GEN1201), carrierData.CVIEWSingleUSDOTSearchData.CviewTIN, TIN), false);
                                appErrors.addAppError(appError);
                            }
                            if (carrierData.CVIEWSingleUSDOTSearchData != null && carrierData.CVIEWSingleUSDOTSearchData.CarrierType != null)
                            {
                                carriarType = carrierData.CVIEWSingleUSDOTSearchData.CarrierType;
                            }

                            if (carrierData.CVIEWSingleUSDOTSearchData != null && carrierData.CVIEWSingleUSDOTSearchData.MCSIPLevel != null)
                            {
                                MCSIPLevel = carrierData.CVIEWSingleUSDOTSearchData.MCSIPLevel;
                            }

                            if (carrierData.CVIEWSingleUSDOTSearchData != null && carrierData.CVIEWSingleUSDOTSearchData.CarrierStatus != null)
                            {
                                carrierStat = carrierData.CVIEWSingleUSDOTSearchData.CarrierStatus;
                            }

                            if (carrierData.CVIEWSingleUSDOTSearchData != null && carrierData.CVIEWSingleUSDOTSearchData.IntraStateFlag != null)
                            {
                                // The returned IntraStateFlag value is written to the ref
                                // parameter named interStateFlag.
                                interStateFlag = carrierData.CVIEWSingleUSDOTSearchData.IntraStateFlag;
                            }

                            if (carrierData.CVIEWSingleUSDOTSearchData != null && carrierData.CVIEWSingleUSDOTSearchData.MCSIP_Level_Date != null)
                            {
                                MCSIPDate = carrierData.CVIEWSingleUSDOTSearchData.MCSIP_Level_Date;
                            }

                            // Same exemption as the other overload: a null level, "-1" and "59"
                            // skip the level check.
                            if (carrierData.CVIEWSingleUSDOTSearchData != null && carrierData.CVIEWSingleUSDOTSearchData.MCSIPLevel != null && !StringUtil.equalsIgnoreCaseOr(carrierData.CVIEWSingleUSDOTSearchData.MCSIPLevel, "-1", "59"))
                            {
                                string errorDetails = getErrorDetails(carrierData.CVIEWSingleUSDOTSearchData.MCSIPLevel);

                                if (!StringUtil.equalsIgnoreCase(errorDetails, ""))
                                {
                                    appError = null;
                                    if (irpSessionContext.IsInternal)
                                    {
                                        if (StringUtil.equalsIgnoreCaseOr(ModuleName, "A", "F"))
                                        {
                                            appError = new AppError(string.Format(utilSettings.ErrorMessages(GEN1151), errorDetails, USDOT), false);
                                        }
                                        else if (StringUtil.equalsIgnoreCaseOr(ModuleName, "V"))
                                        {                                        
                                            if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "VRE"))
                                            {
                                                appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(GEN1151), errorDetails, USDOT), false, false, irpSessionContext.IsInternal);
                                            }
                                            else{
                                                appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(GEN1151), errorDetails, USDOT), true, true, irpSessionContext.IsInternal);
                                            }
                                        }
                                    }
                                    else
                                    {                                       
                                        // Same precedence as the other overload: the VRE check
                                        // below overrides the choice made by setting and module.
                                        if (StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.IrpSettings.OverrideCViewPrismValidationCheckFlag(Constants.OverrideCViewPrismValidationCheckFlag.OverrideCViewPrismCheckFlag), "N") || StringUtil.equalsIgnoreCase(ModuleName, "B"))
                                        {
                                            appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(GEN1151), errorDetails, USDOT), true, false, irpSessionContext.IsInternal);
                                        }
                                        else{
                                            appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(GEN1151), errorDetails, USDOT), true, true, irpSessionContext.IsInternal);
                                        }

                                        if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "VRE"))
                                        {
                                            appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(GEN1151), errorDetails, USDOT), false, false, irpSessionContext.IsInternal);
                                        }
                                    }

                                    if (appError != null)
                                    {
                                        appErrors.addAppError(appError);
                                    }

                                    ////Inserting entry in table Safety starts
                                    DateTime currentTime = DateTime.Now;
                                    // The Safety row is built the same way as in the other
                                    // overload and is inserted only when getSafetyCheckDto finds
                                    // no match.
                                    var safetyCheckDto = new SafetyCheckDto();
                                    safetyCheckDto.setAccountNbr(Convert.ToInt32(irpSessionContext.AccountNumber));
                                    safetyCheckDto.setEntryDt(currentTime.Date);
                                    safetyCheckDto.setFltExpCcYy(irpSessionContext.getFleetExpCcYy());
                                    safetyCheckDto.setFltExpmm(irpSessionContext.getFleetExpMm());
                                    safetyCheckDto.setFleetNbr(irpSessionContext.getFleetNumber());
                                    safetyCheckDto.setLastUpdTs(currentTime);
                                    safetyCheckDto.setLastUpdUserId(irpSessionContext.getUserId());
                                    safetyCheckDto.MCS_COMMENT = "";
                                    safetyCheckDto.setMcsipF("");
                                    safetyCheckDto.setMcsipLevel(Convert.ToInt32(carrierData.CVIEWSingleUSDOTSearchData.MCSIPLevel));
                                    safetyCheckDto.setOperationType("");
                                    safetyCheckDto.setTin(TIN.ToString());
                                    safetyCheckDto.setUID1(_PrismCensusDao.getMaxUid());
                                    safetyCheckDto.setUsdotNo(USDOT);
                                    safetyCheckDto.setVINId("");
                                    safetyCheckDto.setOfficeId(irpSessionContext.OfficeId);

                                    SafetyCheckDto scdto = _PrismCensusDao.getSafetyCheckDto(safetyCheckDto);
                                    if (scdto == null)
                                    {
                                        _PrismCensusDao.insertInToSafety(safetyCheckDto);
                                    }
                                    ////Inserting entry in table Safety ends
                                }
                            }
                        }
                        else
                        {
                            //Added for Excluding carriers from overriding from VRE

                            if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "VRE"))
                            {
                                // Same nine-digit padding and the same VRE split as the other
                                // overload.
                                appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(GEN6002), USDOT.ToString().PadLeft(9, '0')), false, false, irpSessionContext.IsInternal);
                            }
                            else
                            {
                                appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(GEN6002), USDOT.ToString().PadLeft(9, '0')), true, true, irpSessionContext.IsInternal);
                            }
                            appErrors.addAppError(appError);
                        }
                    }
                }
                else
                {
                    // A USDOT of zero or less gives GEN6003 without any lookup, as in the other
                    // overload.
                    appError = new AppError("CVIEW/PRISM OVERRIDE", utilSettings.ErrorMessages("GEN6003"), true, false, irpSessionContext.IsInternal);
                    appErrors.addAppError(appError);
                }
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while fetching CViewServiceImpl.validateCustomerInCViewOrPrism() from database.", e);
                appErrors.addAppError(new AppError(e.Message));
                // As in the other overload, the collected errors are lost and only the wrapped
                // exception reaches the caller.
                throw new Exception("Exception in CViewServiceImpl.validateCustomerInCViewOrPrism():" + e.Message, e);
            }
            Applogger.debug("Exiting CViewServiceImpl.validateCustomerInCViewOrPrism()");

            return appErrors;
        }

        /// <summary>
        /// Checks an already built CViewDto without any remote call. In modules A, F and C, entity
        /// type "S" adds IRPVEH220 and a status other than "A" adds IRPVEH219. Internal users get
        /// the constructor with false, external users the one-argument constructor. In modules V
        /// and B, three separate checks can each add an error. V gets override errors whose flags
        /// follow the setting, and B gets plain errors. Any other module returns an empty
        /// collection.
        /// </summary>
        public AppErrors validateForCViewIntrastate(CViewDto cViewDto, String ModuleName, SessionContext irpSessionContext)
		{
			AppErrors errors = new AppErrors();
			// The internal/external split applies only to modules A, F and C. For V and B,
			// IsInternal is only passed into the error.
			if (irpSessionContext.IsInternal)
			{
				if (StringUtil.equalsIgnoreCaseOr(ModuleName, "A", "F", "C"))
				{
					if (StringUtil.equalsIgnoreCase(cViewDto.ENTITY_TYPE, "S"))
					{
						errors.addAppError(new AppError(string.Format(utilSettings.ErrorMessages(IRPVEH220), cViewDto.ENTITY_TYPE, cViewDto.CARRIER_ID_NUMBER), false));
					}
					if (!StringUtil.equalsIgnoreCase(cViewDto.MCMIS_STATUS, "A"))
					{
						errors.addAppError(new AppError(string.Format(utilSettings.ErrorMessages(IRPVEH219), cViewDto.CARRIER_ID_NUMBER), false));
					}
				}
			}
			else
			{
				if (StringUtil.equalsIgnoreCaseOr(ModuleName, "A", "F", "C"))
				{
					if (StringUtil.equalsIgnoreCase(cViewDto.ENTITY_TYPE, "S"))
					{
						errors.addAppError(new AppError(string.Format(utilSettings.ErrorMessages(IRPVEH220), cViewDto.ENTITY_TYPE, cViewDto.CARRIER_ID_NUMBER)));
					}
					if (!StringUtil.equalsIgnoreCase(cViewDto.MCMIS_STATUS, "A"))
					{
						errors.addAppError(new AppError(string.Format(utilSettings.ErrorMessages(IRPVEH219), cViewDto.CARRIER_ID_NUMBER)));
					}
				}
			}
			// Runs after the block above and independently of it. No module matches both lists, so
			// a module gets errors from at most one of the two blocks.
			if (StringUtil.equalsIgnoreCaseOr(ModuleName, "V", "B"))
			{
				// Entity types "R" and "S" both fail here, while the A/F/C block above rejects
				// only "S".
				if (StringUtil.equalsIgnoreCaseOr(cViewDto.ENTITY_TYPE, "R", "S"))
				{
					if (StringUtil.equalsIgnoreCaseOr(ModuleName, "V"))
					{
					    // A setting of "N" gives the flags (true, false), and any other value
					    // gives (true, true). The same rule repeats for the status and NHM checks
					    // below.
					    if (StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.IrpSettings.OverrideCViewPrismValidationCheckFlag(Constants.OverrideCViewPrismValidationCheckFlag.OverrideCViewPrismCheckFlag), "N"))
					    {
					        errors.addAppError(new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(IRPVEH220), cViewDto.ENTITY_TYPE, cViewDto.CARRIER_ID_NUMBER), true, false, irpSessionContext.IsInternal));
					    }
					    else{
					        errors.addAppError(new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(IRPVEH220), cViewDto.ENTITY_TYPE, cViewDto.CARRIER_ID_NUMBER), true, true, irpSessionContext.IsInternal));
					    }
					}
					else
					{
					    errors.addAppError(new AppError(string.Format(utilSettings.ErrorMessages(IRPVEH220), cViewDto.ENTITY_TYPE, cViewDto.CARRIER_ID_NUMBER)));
					}
				}
				// Any status other than "A" adds IRPVEH219, formatted with the carrier id number.
				if (!StringUtil.equalsIgnoreCase(cViewDto.MCMIS_STATUS, "A"))
				{
					if (StringUtil.equalsIgnoreCaseOr(ModuleName, "V"))
					{
					    if (StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.IrpSettings.OverrideCViewPrismValidationCheckFlag(Constants.OverrideCViewPrismValidationCheckFlag.OverrideCViewPrismCheckFlag), "N"))
					    {
					        errors.addAppError(new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(IRPVEH219), cViewDto.CARRIER_ID_NUMBER), true, false, irpSessionContext.IsInternal));
					    }
					    else{
					        errors.addAppError(new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(IRPVEH219), cViewDto.CARRIER_ID_NUMBER), true, true, irpSessionContext.IsInternal));
					    }
					}
					else
					{
					    errors.addAppError(new AppError(string.Format(utilSettings.ErrorMessages(IRPVEH219), cViewDto.CARRIER_ID_NUMBER)));
					}
				}
				// Only the exact value "1" adds IRPVEH218, formatted with the carrier id number.
				if (StringUtil.equalsIgnoreCase(cViewDto.CARRIER_INTRASTATE_NHM, "1"))
				{
					if (StringUtil.equalsIgnoreCaseOr(ModuleName, "V"))
					{
					    if (StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.IrpSettings.OverrideCViewPrismValidationCheckFlag(Constants.OverrideCViewPrismValidationCheckFlag.OverrideCViewPrismCheckFlag), "N"))
					    {
					        errors.addAppError(new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(IRPVEH218), cViewDto.CARRIER_ID_NUMBER), true, false, irpSessionContext.IsInternal));
					    }
					    else{
					        errors.addAppError(new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(IRPVEH218), cViewDto.CARRIER_ID_NUMBER), true, true, irpSessionContext.IsInternal));
					    }
					}
					else
					{
					    errors.addAppError(new AppError(string.Format(utilSettings.ErrorMessages(IRPVEH218), cViewDto.CARRIER_ID_NUMBER)));
					}
				}
			}
			return errors;
		}

		/// <summary>
		/// Maps the level codes "52" through "68" to the message stored under the PRISM constant
		/// with the same number. For example, "55" returns the PRISM55 text, while "51" or "-1"
		/// falls through every branch and returns the empty string.
		/// </summary>
		public String getErrorDetails(String MCSIP_LEVEL)
		{
			String errorDetails = "";
			if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "52"))
			{
				errorDetails = utilSettings.ErrorMessages(PRISM52);
			}
			else
				if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "53"))
			{
				errorDetails = utilSettings.ErrorMessages(PRISM53);
			}
			else
					if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "54"))
			{
				errorDetails = utilSettings.ErrorMessages(PRISM54);
			}
			else
						if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "55"))
			{
				errorDetails = utilSettings.ErrorMessages(PRISM55);
			}
			else
							if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "56"))
			{
				errorDetails = utilSettings.ErrorMessages(PRISM56);
			}
			else
								if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "57"))
			{
				errorDetails = utilSettings.ErrorMessages(PRISM57);
			}
			else
									if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "58"))
			{
				errorDetails = utilSettings.ErrorMessages(PRISM58);
			}
			else
										if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "59"))
			{
				errorDetails = utilSettings.ErrorMessages(PRISM59);
			}
			else
											if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "60"))
			{
				errorDetails = utilSettings.ErrorMessages(PRISM60);
			}
			else
												if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "61"))
			{
				errorDetails = utilSettings.ErrorMessages(PRISM61);
			}
			else
													if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "62"))
			{
				errorDetails = utilSettings.ErrorMessages(PRISM62);
			}
			else
														if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "63"))
			{
				errorDetails = utilSettings.ErrorMessages(PRISM63);
			}
			else
															if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "64"))
			{
				errorDetails = utilSettings.ErrorMessages(PRISM64);
			}
			else
																if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "65"))
			{
				errorDetails = utilSettings.ErrorMessages(PRISM65);
			}
			else
																	if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "66"))
			{
				errorDetails = utilSettings.ErrorMessages(PRISM66);
			}
			else
																		if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "67"))
			{
				errorDetails = utilSettings.ErrorMessages(PRISM67);
			}
			else
																			if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "68"))
			{
				errorDetails = utilSettings.ErrorMessages(PRISM68);
			}
			// The empty string means "no mapping", and callers test for it to skip both the error
			// and the Safety insert.
			return errorDetails;
		}

		/// <summary>
		/// Returns null without adding any errors when PrismValidationCheckFlag is not "Y".
		/// Otherwise it always returns a CViewDto. FromCView is true when the carrier or the census
		/// record was found, and false when neither was. Exceptions are logged and reported through
		/// GEN1232 in cviewerrors, not thrown. The returned object may then be null or partly
		/// filled. cviewerrors must be non-null.
		/// </summary>
		public CViewDto getCViewDto(int usdotNo, ref AppErrors cviewerrors)
		{
			Applogger.debug("Entering CViewServiceImpl.getCViewDto()");
			CViewDto cViewDto = null;
			try
			{
			    if (StringUtil.equalsIgnoreCase(utilSettings.PrismValidationCheckFlag, "Y"))
					{
						// Both records are fetched before either one is used, so census data can
						// overwrite the fields copied from the carrier record.
						PrismCarrierDto prismCarrierDto = _PrismCensusDao.checkPrismCarrier(usdotNo);

						PrismCensusDto prismCensusDto = _PrismCensusDao.checkPrismCensus(usdotNo);
					
						if (prismCarrierDto != null)
						{
							if (cViewDto == null)
							{
								cViewDto = new CViewDto();
							}
							cViewDto.CARRIER_NAME = prismCarrierDto.LEGAL_NAME;
							cViewDto.DBA_NAME = prismCarrierDto.DBA_NAME;
							// The carrier record's physical address goes into the MAIL fields.
							// When the census record is found, its mailing address replaces these
							// values below.
							cViewDto.MAIL_STREET = prismCarrierDto.PHYS_STREET;
							cViewDto.MAIL_CITY = prismCarrierDto.PHYS_CITY;
							cViewDto.MAIL_STATE = prismCarrierDto.PHYS_STATE_CD;
							cViewDto.MAIL_ZIP_CODE = prismCarrierDto.PHYS_ZIP_CD;
						    cViewDto.COUNTRY = prismCarrierDto.PHYS_COUNTY_CD;						
						    // MCSIP_LEVEL and TARGET_HIST_IND come only from the carrier record,
						    // so the GEN6001 check below depends on that record being found.
						    cViewDto.MCSIP_LEVEL = prismCarrierDto.MCSIP_STEP;
							cViewDto.TARGET_HIST_IND = prismCarrierDto.TARGET_HIST_IND;
							cViewDto.FromCView = true;
						}

						if (prismCensusDto != null)
						{
							// Needed because the carrier branch may already have created the
							// object, whose fields this branch then overwrites.
							if (cViewDto == null)
							{
								cViewDto = new CViewDto();
							}
							
							// Census values replace the carrier record's names and MAIL fields.
							// Fields the census branch does not set, such as MCSIP_LEVEL, keep the
							// carrier value.
							cViewDto.CARRIER_NAME = prismCensusDto.LEGAL_NAME;
							cViewDto.DBA_NAME = prismCensusDto.DBA_NAME;
							cViewDto.STREET = prismCensusDto.PHYS_STREET;
							cViewDto.CITY = prismCensusDto.PHYS_CITY;
							cViewDto.STATE = prismCensusDto.PHYS_STATE_CD;
							cViewDto.ZIP_CODE = prismCensusDto.PHYS_ZIP_CD;
							cViewDto.COUNTY_CODE = prismCensusDto.PHYS_COUNTY_CD;
							cViewDto.COUNTRY = prismCensusDto.PHYS_COUNTY_CD;

							cViewDto.MAIL_STREET = prismCensusDto.MAIL_STREET;
							cViewDto.MAIL_CITY = prismCensusDto.MAIL_CITY;
							cViewDto.MAIL_STATE = prismCensusDto.MAIL_STATE_CD;
							cViewDto.MAIL_ZIP_CODE = prismCensusDto.MAIL_ZIP_CD;
							cViewDto.MAIL_COUNTY_CODE = prismCensusDto.MAIL_COUNTY_CD;
							cViewDto.MAIL_COUNTRY = prismCensusDto.MAIL_COUNTY_CD;
							// CARRIER_INTERSTATE comes only from the census record, so the GEN1345
							// check below needs that record.
							cViewDto.CARRIER_INTERSTATE = prismCensusDto.INTERSTATE;

							cViewDto.FromCView = true;
						}
						  // When neither record is found, an empty object marked FromCView = false
						  // is returned, and the checks below see only blank fields.
						  if (cViewDto == null)
						  {
						      cViewDto = new CViewDto();
						      cViewDto.FromCView = false;
						  }
					}

				// cViewDto is null here only when the validation flag is not "Y".
				if (cViewDto != null)
				{
					// GEN6001, formatted with the USDOT, is added when the level matches one of
					// the keys of VehicleUnsafeCode.UnsafeCode.
					if (StringUtil.equalsIgnoreCaseOr(cViewDto.MCSIP_LEVEL, VehicleUnsafeCode.UnsafeCode.Keys))
					{
						cviewerrors.addAppError(utilSettings.ApplicationMessages(GEN6001, new string[] { usdotNo.ToString() }));
					}

					// The value is trimmed before the comparison, so " 0 " matches and adds
					// GEN1345. Blank values are skipped.
					if (StringUtil.isNotBlank(cViewDto.CARRIER_INTERSTATE) && StringUtil.equalsIgnoreCase(cViewDto.CARRIER_INTERSTATE.Trim(), "0"))
					{
						cviewerrors.addAppError(utilSettings.ApplicationMessages(GEN1345, new string[] { cViewDto.CARRIER_INTERSTATE.Trim(), usdotNo.ToString() }));
					}
				}
			}
			catch (Exception e)
			{
				Applogger.fatal("exception while fetching cviewserviceimpl.getCViewDto() from database.", e);
				// The exception stops here. Its message is formatted into GEN1232, and the method
				// still returns whatever object it had built.
				cviewerrors.addAppError(new AppError(string.Format(utilSettings.ErrorMessages(GEN1232), e.Message), false));
			}
		    Applogger.debug("exiting cviewserviceimpl.getCViewDto()");

		    return cViewDto;
		}

        /// <summary>
        /// Each key is a (USDOT, TIN) pair and each value a vehicle count. Every pair is validated
        /// with module "V", using the session's ApplicationType and OfficeId, and the counts of
        /// failing pairs are summed. For example, with {(100,1):3, (200,2):5} where only 200 fails,
        /// the result is 5. Every pair may cause a remote request and a Safety insert. An exception
        /// from validation ends the loop and propagates.
        /// </summary>
        public int validateDistinctUSDOTForCViewCheck(Dictionary<KeyValuePair<int, int>, int> distinctUSDOTwithCount, SessionContext context)
        {
            int totalUsdotVehicle = 0;
            // The dictionary must not change while this enumerator is in use, or MoveNext throws
            // InvalidOperationException.
            Dictionary<KeyValuePair<int, int>, int>.Enumerator enumerator =   distinctUSDOTwithCount.GetEnumerator();;
            while (enumerator.MoveNext())
            {
                KeyValuePair<KeyValuePair<int, int>, int> usdotWithVehCount = enumerator.Current;
                AppErrors cviewerrors = this.validateCustomerInCViewOrPrism(usdotWithVehCount.Key.Key, usdotWithVehCount.Key.Value, "V", context.ApplicationType, context.OfficeId, context);
                // A pair counts as failing when either extract call returns non-null, so
                // overridable errors count the same as hard errors.
                if (appUtil.extractErrors(cviewerrors) != null || appUtil.extractOverridableErrors(cviewerrors) != null)
                {
                    totalUsdotVehicle += usdotWithVehCount.Value;
                }

            }
            return totalUsdotVehicle;
        }

        /// <summary>
        /// Returns USDOTs that produced errors, each mapped to true. Two entries with the same
        /// USDOT and different TINs that both fail yield a single entry for that USDOT.
        /// </summary>
        public Dictionary<int, bool> getUnsafeUsdotList(Dictionary<KeyValuePair<int, int>, int> distinctUSDOTwithCount, SessionContext context)
        {
            // Validates each pair the same way as validateDistinctUSDOTForCViewCheck, but records
            // USDOTs instead of summing vehicle counts.
            Dictionary<KeyValuePair<int, int>, int>.Enumerator enumerator = distinctUSDOTwithCount.GetEnumerator();
            Dictionary<int, bool> usdotErrorList = new Dictionary<int, bool>();
            while (enumerator.MoveNext())
            {
                KeyValuePair<KeyValuePair<int, int>, int> usdotWithVehCount = enumerator.Current;
                AppErrors cviewerrors = this.validateCustomerInCViewOrPrism(usdotWithVehCount.Key.Key, usdotWithVehCount.Key.Value, "V", context.ApplicationType, context.OfficeId, context);
                if (appUtil.extractErrors(cviewerrors) != null || appUtil.extractOverridableErrors(cviewerrors) != null)
                {
                    // Assigning through the indexer rather than Add prevents a duplicate-key
                    // exception when one USDOT fails under several TINs. USDOTs that pass are
                    // absent from the result, not mapped to false.
                    usdotErrorList[usdotWithVehCount.Key.Key] = true;
                }
            }
            return usdotErrorList;

        }

        /// <summary>
        /// Works on a response that was already received and sends no request. When IntraStateFlag
        /// is exactly "1" (case-sensitive), every GEN28 error in AppErrors.IrpError gets the given
        /// flags and the field name "CVIEW OVERRIDE", and OverrideUserActivityCode is set. The same
        /// AppErrors object is returned, changed in place. With a null ResponseDto it comes back
        /// unchanged.
        /// </summary>
        public AppErrors validateIntrastateUsdotTinForCView(UICOutput serviceOutputForUsdot, SessionContext context, bool isOverridable, bool isError, ref string OverrideUserActivityCode)
        {
            
            if (serviceOutputForUsdot.ResponseDto != null)
            {
                // The cast throws for any other response type, and this method does not catch it.
                CVIEWSingleUSDOTSearch carrierData = (CVIEWSingleUSDOTSearch)serviceOutputForUsdot.ResponseDto;

                if (carrierData != null && carrierData.CVIEWSingleUSDOTSearchData != null && carrierData.CVIEWSingleUSDOTSearchData.IntraStateFlag == "1")
                {
                    foreach (AppError userError in serviceOutputForUsdot.AppErrors.IrpError)
                    {
                        if (userError.ErrorCode == "GEN28")
                        {
                            userError.IsOverridable = isOverridable;
                            userError.IsError = isError;
                            userError.FieldName = "CVIEW OVERRIDE";
                            // Set again for each matching error, always to the same code. The
                            // caller's value stays as it was when no GEN28 error is present.
                            OverrideUserActivityCode = Constants.CviewErrorCodes.INTRASTATE_NOT_ALLOWED_USDOT;
                        }
                    }
                }
            }

            return serviceOutputForUsdot.AppErrors;
        }
        #endregion
    }
}
