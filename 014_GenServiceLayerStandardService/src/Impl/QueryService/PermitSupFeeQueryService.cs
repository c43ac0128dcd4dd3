/*
 * Serves supplement fee lookups and maps a permit type to the fee type code used for fees. Three
 * methods pass their calls to an injected fee DAO, each logging at debug around the call and, on
 * failure, logging fatal and throwing a new Exception that wraps the original. The fee type is
 * worked out locally in two steps. A transaction code first adds an update, delete or renewal
 * suffix to the permit type. A switch then picks a vendor-specific code for the HSP types or a
 * gross-weight band for the W30 types, and returns the suffixed type unchanged for anything else.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class PermitSupFeeQueryService : IPermitSupFeeQueryService
    {
        private readonly McsPmtSupFeeDao _McsPmtSupFeeDao;

        /// <summary>
        /// Static and shared by all instances.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(PermitSupFeeQueryService));
        /// <summary>
        /// The single fee DAO is stored as passed, and all three lookup methods use it.
        /// </summary>
        public PermitSupFeeQueryService(McsPmtSupFeeDao mcsPmtSupFeeDao)
        {
            _McsPmtSupFeeDao = mcsPmtSupFeeDao;
        }

        /// <summary>
        /// Fetches one fee row for a single administrative fee type and the fleet, year and
        /// supplement key. The DAO's result, null included, is returned unchanged.
        /// </summary>
        public McsPmtSupFeeDto getMcsPmtSupFeeDto(int can, string admFeeType, short fleetExpCcyy, short fleetNbr, short suppNbr)
        {
            McsPmtSupFeeDto dto = null;
            Applogger.debug("Entering PermitSupFeeServiceImpl.getPermitSupFeeDto()");
            try
            {
                dto = _McsPmtSupFeeDao.getMcsPmtSupFeeDto(can, admFeeType, fleetExpCcyy, fleetNbr, suppNbr);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in PermitSupFeeServiceImpl.getPermitSupFeeDto():" + ex.Message, ex);
                throw new Exception("Expeption in PermitSupFeeServiceImpl.getPermitSupFeeDto():" + ex.Message, ex);
            }
            Applogger.debug("Exiting PermitSupFeeServiceImpl.getPermitSupFeeDto()");
            return dto;
        }

        /// <summary>
        /// The list form takes several fee types at once and returns whatever list the DAO builds
        /// for them.
        /// </summary>
        public List<McsPmtSupFeeDto> getMcsPmtSupFeeDtos(int can, List<string> admFeeType, short fleetExpCcyy, short fleetNbr, short suppNbr)
        {
            List<McsPmtSupFeeDto> dtoList = null;
            Applogger.debug("Entering PermitSupFeeServiceImpl.getPermitSupFeeDto()");
            try
            {
                dtoList = _McsPmtSupFeeDao.getMcsPmtSupFeeDtos(can, admFeeType, fleetExpCcyy, fleetNbr, suppNbr);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in PermitSupFeeServiceImpl.getPermitSupFeeDto():" + ex.Message, ex);
                throw new Exception("Expeption in PermitSupFeeServiceImpl.getPermitSupFeeDto():" + ex.Message, ex);
            }
            Applogger.debug("Exiting PermitSupFeeServiceImpl.getPermitSupFeeDto()");
            return dtoList;
        }

        /// <summary>
        /// The ledger lookup takes no fee type, so the DAO picks the row from the account, year,
        /// fleet and supplement alone.
        /// </summary>
        public McsPmtSupFeeDto getMcsPmtSupFeeDtoForLedger(int can, short fleetExpCcyy, short fleetNbr, short suppNbr)
        {
            McsPmtSupFeeDto dto = null;
            Applogger.debug("Entering PermitSupFeeServiceImpl.getPermitSupFeeDto()");
            try
            {
                dto = _McsPmtSupFeeDao.getMcsPmtSupFeeDtoForLedger(can, fleetExpCcyy, fleetNbr, suppNbr);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in PermitSupFeeServiceImpl.getPermitSupFeeDto():" + ex.Message, ex);
                throw new Exception("Expeption in PermitSupFeeServiceImpl.getPermitSupFeeDto():" + ex.Message, ex);
            }
            Applogger.debug("Exiting PermitSupFeeServiceImpl.getPermitSupFeeDto()");
            return dto;
        }

        /// <summary>
        /// Returns a fee type code for a permit. With permitType "W30", transactionType "UPMT" and
        /// gvw "100000", the type becomes "W30_U", and 100000 falls in the band up to 106000, so
        /// the result is "W30_U_4". Permit types with no case below come back with only the suffix
        /// added.
        /// </summary>
        public string getFeeTypeByPermitType(string permitType, string gvw, bool isVendor, string transactionType)
        {
            String feeType = String.Empty;
            Applogger.debug("Entering PermitSupFeeServiceImpl.getFeeTypeByPermitType()");
            try
            {
                // Transaction codes are matched ignoring case, and any other code leaves
                // permitType without a suffix.
                if (StringUtil.equalsIgnoreCase(transactionType, "UPMT"))
                    permitType = string.Format("{0}_{1}", permitType, "U");
                else if (StringUtil.equalsIgnoreCase(transactionType, "DPMT"))
                    permitType = string.Format("{0}_{1}", permitType, "D");
                else if (StringUtil.equalsIgnoreCaseOr(transactionType, "RPMT"))
                    permitType = string.Format("{0}_{1}", permitType, "R");

                // Unlike the transaction check, the switch compares exactly, so a lowercase "hsp"
                // goes to default.
                switch (permitType)
                {
                    case "HSP":
                        // The vendor flag alone picks between the two HSP fee codes.
                        feeType = isVendor ? "HSP_2" : "HSP_1";
                        break;
                    case "W30":
                        // A null or empty gvw skips the weight bands and falls back to the first
                        // band below.
                        var isGvwValid = StringUtil.IsNotNull(gvw) && StringUtil.isNotEmpty(gvw);
                        if (isGvwValid)
                        {
                            var nvwInt = StringUtil.ConvertToInt(gvw);
                            // Each upper bound is inclusive, so 80000 gives band 1 and 80001 gives
                            // band 2. Above 116000 is band 6.
                            if (nvwInt <= 80000)
                                feeType = "W30_1";
                            else if (nvwInt <= 86000)
                                feeType = "W30_2";
                            else if (nvwInt <= 96000)
                                feeType = "W30_3";
                            else if (nvwInt <= 106000)
                                feeType = "W30_4";
                            else if (nvwInt <= 116000)
                                feeType = "W30_5";
                            else if (nvwInt > 116000)
                                feeType = "W30_6";
                        }
                        else
                        {
                            // A missing weight is charged at the lowest band.
                            feeType = "W30_1";
                        }
                        break;
                    // Update variant of HSP, with the same choice between vendor and non-vendor
                    // codes.
                    case "HSP_U":
                        feeType = isVendor ? "HSP_U_2" : "HSP_U_1";
                        break;
                    // Same weight bands and bounds as W30, with the "W30_U_" prefix.
                    case "W30_U":
                        var isGvwValidUpdate = StringUtil.IsNotNull(gvw) && StringUtil.isNotEmpty(gvw);
                        if (isGvwValidUpdate)
                        {

                            var nvwInt = StringUtil.ConvertToInt(gvw);
                            if (nvwInt <= 80000)
                                feeType = "W30_U_1";
                            else if (nvwInt <= 86000)
                                feeType = "W30_U_2";
                            else if (nvwInt <= 96000)
                                feeType = "W30_U_3";
                            else if (nvwInt <= 106000)
                                feeType = "W30_U_4";
                            else if (nvwInt <= 116000)
                                feeType = "W30_U_5";
                            else if (nvwInt > 116000)
                                feeType = "W30_U_6";
                        }
                        else
                        {
                            feeType = "W30_U_1";
                        }
                        break;
                    // Delete variant of HSP, again chosen by the vendor flag.
                    case "HSP_D":
                        feeType = isVendor ? "HSP_D_2" : "HSP_D_1";
                        break;

                    // Same weight bands as W30, with the "W30_D_" prefix. A missing weight gives
                    // "W30_D_1".
                    case "W30_D":
                        var isGvwValidD = StringUtil.IsNotNull(gvw) && StringUtil.isNotEmpty(gvw);
                        if (isGvwValidD)
                        {

                            var nvwInt = StringUtil.ConvertToInt(gvw);
                            if (nvwInt <= 80000)
                                feeType = "W30_D_1";
                            else if (nvwInt <= 86000)
                                feeType = "W30_D_2";
                            else if (nvwInt <= 96000)
                                feeType = "W30_D_3";
                            else if (nvwInt <= 106000)
                                feeType = "W30_D_4";
                            else if (nvwInt <= 116000)
                                feeType = "W30_D_5";
                            else if (nvwInt > 116000)
                                feeType = "W30_D_6";
                        }
                        else
                        {
                            feeType = "W30_D_1";
                        }
                        break;
                    // Renewal types such as "HSP_R" have no case of their own, so they come back
                    // as the suffixed permit type.
                    default:
                        feeType = permitType;
                        break;
                }
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in PermitSupFeeServiceImpl.getFeeTypeByPermitType():" + ex.Message, ex);
                throw new Exception("Expeption in PermitSupFeeServiceImpl.getFeeTypeByPermitType():" + ex.Message, ex);
            }
            Applogger.debug("Exiting PermitSupFeeServiceImpl.getFeeTypeByPermitType()");
            return feeType;
        }
    }
}
