/*
 * Answers web processing queries for filings and decides the work-in-progress label of a
 * supplement. Five methods forward their arguments to McsIfWebProcessDao and return its result
 * unchanged. getWIPReturnValue is the only method with logic of its own. For TAX supplements it
 * checks the invoice, then cart, service-fee, invoice-payment and web-payment records through the
 * other five DAOs; for other supplements it decides from the status alone. Every method wraps any
 * failure in a plain Exception that keeps the original as InnerException, and the six DAO
 * references set by the constructor are the only instance state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Utility.Standard.Vo.IFTA;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;
using StringUtil = Utility.Standard.Util.StringUtil;
using Constants = Utility.Standard.Util.Constants;
using GenServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;


namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsIfWebProcessingQueryService : IMcsIfWebProcessingQueryService
    {
        #region Private Variables

        private static AppLogger Applogger = new AppLogger(typeof(McsIfWebProcessingQueryService));
        /// <summary>
        /// Used by the pass-through methods; the other five DAOs are read only by
        /// getWIPReturnValue.
        /// </summary>
        private readonly McsIfWebProcessDao _McsIfWebProcessDao;
        private readonly EntInvoiceDao _EntInvoiceDao;
        private readonly MvCartInvPayDao _MvCartInvPayDao;
        private readonly MvCartSrvcFeeDao _MvCartSrvcFeeDao;
        private readonly MvInvPayDao _MvInvPayDao;
        private readonly MvWebPayDao _MvWebPayDao;
        #endregion
        
        #region "Constructor"
        /// <summary>
        /// Each DAO is stored as given, without null checks, so a missing DAO only fails when a
        /// method that uses it is called.
        /// </summary>
        public McsIfWebProcessingQueryService(McsIfWebProcessDao mcsIfWebProcessDao, EntInvoiceDao entInvoiceDao, MvCartInvPayDao mvCartInvPayDao, MvCartSrvcFeeDao mvCartSrvcFeeDao, MvInvPayDao mvInvPayDao, MvWebPayDao mvWebPayDao)
        {
            _McsIfWebProcessDao = mcsIfWebProcessDao;
            _EntInvoiceDao = entInvoiceDao;
            _MvCartInvPayDao = mvCartInvPayDao;
            _MvCartSrvcFeeDao = mvCartSrvcFeeDao;
            _MvInvPayDao = mvInvPayDao;
            _MvWebPayDao = mvWebPayDao;
        }
        #endregion

        #region Implementation Methods

        /// <summary>
        /// Returns the DAO's maximum uid unchanged; no caching or arithmetic happens here.
        /// </summary>
        public int getMaxUid()
        {
            Applogger.debug("Entering in McsIfWebProcessingServiceImpl.getMaxUid()");
            int maxId = 0;
            try
            {
                maxId = _McsIfWebProcessDao.getMaxUid();
            }
            catch (Exception exception)
            {

                Applogger.fatal("Exception while Fetching McsIfWebProcessingServiceImpl.getMaxUid() from database.", exception);
                throw new Exception("Exception while Fetching McsIfWebProcessingServiceImpl.getMaxUid() from database." + exception.Message, exception);
            }
            Applogger.debug("Ending of McsIfWebProcessingServiceImpl.getMaxUid()");
            return maxId;
        }

        /// <summary>
        /// Fetches one record by filing key, application type and fuel type; here appType comes
        /// before fuelType, the reverse of getIfWebProcessDto, and both orders are kept when
        /// calling the DAO.
        /// </summary>
        public McsIfWebProcessDto fetchRecordForUpdate(int can, short flNbr, short returnYear, short returnQtr, short amendNbr, string appType, string fuelType)
        {
            McsIfWebProcessDto mcsIfWebProcessDto = null;
            Applogger.debug("Entering in McsIfWebProcessingServiceImpl.fetchRecordForUpdate()");
            try
            {
                mcsIfWebProcessDto = _McsIfWebProcessDao.fetchRecordForUpdate(can, flNbr, returnYear, returnQtr, amendNbr, appType, fuelType);
            }
            catch (Exception exception)
            {

                Applogger.fatal("Exception while Fetching McsIfWebProcessingServiceImpl.fetchRecordForUpdate() from database.", exception);
                throw new Exception("Exception while Fetching McsIfWebProcessingServiceImpl.fetchRecordForUpdate() from database." + exception.Message, exception);
            }
            Applogger.debug("Ending of McsIfWebProcessingServiceImpl.fetchRecordForUpdate()");
            return mcsIfWebProcessDto;
        }

        /// <summary>
        /// Paging and sort arguments come first and are forwarded unchanged with the search keys
        /// and the taxReturn flag; totalCount is passed by ref, so any value the DAO writes reaches
        /// the caller.
        /// </summary>
        public DataSet searchWebInformation(int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, int can, short flNbr, short returnYear, short returnQtr, short amendNbr, string appType, string fuelType, bool taxReturn)
        {
            DataSet ds = new DataSet();
            Applogger.debug("Entering in McsIfWebProcessingServiceImpl.searchWebInformation()");
            try
            {
                ds = _McsIfWebProcessDao.searchWebInformation(currentindex, sortExpression, SortDirection, count, ref totalCount, can, flNbr, returnYear, returnQtr, amendNbr, appType, fuelType, taxReturn);
            }
            catch (Exception exception)
            {

                Applogger.fatal("Exception while Fetching McsIfWebProcessingServiceImpl.searchWebInformation() from database.", exception);
                throw new Exception("Exception while Fetching McsIfWebProcessingServiceImpl.searchWebInformation() from database." + exception.Message, exception);
            }
            Applogger.debug("Ending of McsIfWebProcessingServiceImpl.searchWebInformation()");
            return ds;
        }

        /// <summary>
        /// IsIncludeTaxReturn defaults to true, so callers that omit it send true to the DAO; the
        /// account, fleet, date range, status, supplement type, fuel type and legal name are passed
        /// through without checks.
        /// </summary>
        public DataSet searchWebInformationForPending(int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, int accountNo, short fleetNo, DateTime fromDt, DateTime toDt, string status, string appType, string suppTypeCode, string fuelType, string legalName, bool IsIncludeTaxReturn = true)
        {
            DataSet ds = new DataSet();
            Applogger.debug("Entering in McsIfWebProcessingServiceImpl.searchWebInformationForPending()");
            try
            {
                ds = _McsIfWebProcessDao.searchWebInformationForPending(currentindex, sortExpression, SortDirection, count, ref totalCount, accountNo, fleetNo, fromDt, toDt, status, appType, suppTypeCode, fuelType, legalName, IsIncludeTaxReturn);
            }
            catch (Exception exception)
            {

                Applogger.fatal("Exception while Fetching McsIfWebProcessingServiceImpl.searchWebInformationForPending() from database.", exception);
                throw new Exception("Exception while Fetching McsIfWebProcessingServiceImpl.searchWebInformationForPending() from database." + exception.Message, exception);
            }
            Applogger.debug("Ending of McsIfWebProcessingServiceImpl.searchWebInformationForPending()");
            return ds;
        }

        /// <summary>
        /// Takes fuelType before appType and forwards them to the DAO in that order.
        /// </summary>
        public McsIfWebProcessDto getIfWebProcessDto(int can, short fleetNo, short returnYear, short returnQtr, short amendNbr, string fuelType, string appType)
        {
            McsIfWebProcessDto mcsIfWebProcessDto = null;
            Applogger.debug("Entering in McsIfWebProcessingServiceImpl.getIfWebProcessDto()");
            try
            {
                mcsIfWebProcessDto = _McsIfWebProcessDao.getIfWebProcessDto(can, fleetNo, returnYear, returnQtr, amendNbr, fuelType, appType);
            }
            catch (Exception exception)
            {

                Applogger.fatal("Exception while Fetching McsIfWebProcessingServiceImpl.getIfWebProcessDto() from database.", exception);
                throw new Exception("Exception while Fetching McsIfWebProcessingServiceImpl.getIfWebProcessDto() from database." + exception.Message, exception);
            }
            Applogger.debug("Ending of McsIfWebProcessingServiceImpl.getIfWebProcessDto()");
            return mcsIfWebProcessDto;
        }

        /// <summary>
        /// Returns Post-Payment, WIP or an empty string. The empty string comes back in four cases:
        /// a TAX supplement whose status is not CALC, INVC or PART; a null taxclient; an invoice
        /// that is not found; and a non-TAX supplement with status CLOSED, REMITTED or CLOS.
        /// </summary>
        public string getWIPReturnValue(IfTaxReturnDto taxclient, string suppType, string supplementStatus, int customerNo, short fleetNo, short returnYear, short returnQtr, string fuelType, short amendmentNbr)
        {
            Applogger.debug("Entering in McsIfWebProcessingServiceImpl.getWIPReturnValue()");
            string wipReturnValue = "";
            try
            {
                // TAX supplements need invoice and payment records to decide; any other suppType
                // is decided from supplementStatus alone in the else branch.
                if (StringUtil.equalsIgnoreCase(suppType, "TAX"))
                {
                    // The status is matched against CALC, INVC and PART through
                    // StringUtil.equalsIgnoreCaseOr; any other status skips every lookup and
                    // leaves the empty string.
                    if (StringUtil.equalsIgnoreCaseOr(supplementStatus, new string[] { "CALC", "INVC", "PART" }))
                    {
                        if (taxclient != null)
                        {
                            // Invoice details are looked up by the tax return's InvoiceNo; a null
                            // result skips every later check, so the method returns the empty
                            // string.
                            EntInvoiceDto entInvoiceDto = _EntInvoiceDao.fetchInvDtls(taxclient.InvoiceNo, "");
                            if (entInvoiceDto != null)
                            {
                                // An invoice status of P settles the answer at once, without
                                // reading any cart or payment data.
                                if (StringUtil.equalsIgnoreCase(entInvoiceDto.InvoiceStatus, "P"))
                                {
                                    wipReturnValue = "Post-Payment";
                                }
                                else
                                {
                                    // With no cart-invoice-payment record for the invoice the
                                    // answer is WIP; the service-fee checks run only when one
                                    // exists.
                                    MvCartInvPayDto mvCartInvPayDto = _MvCartInvPayDao.getMvCartInvPayDtobyInvIdAndMaxCartId(taxclient.InvoiceNo);
                                    if (mvCartInvPayDto != null)
                                    {
                                        // A service transaction id of zero or less gives WIP, and
                                        // no cart or payment lookups follow.
                                        int srvcTrnsId = _MvCartSrvcFeeDao.getMaxSrvcTransIdByInvId(taxclient.InvoiceNo);
                                        if (srvcTrnsId > 0)
                                        {
                                            // The cart linked to the highest service transaction
                                            // is paired with the invoice to find an invoice
                                            // payment, whose FinTransId is compared with the tax
                                            // return's FinancialTrans.
                                            int cartId = _MvCartSrvcFeeDao.getMaxCartIdBySrvcTransId(srvcTrnsId);
                                            MvInvPayDto mvInvPayDto = _MvInvPayDao.getMvInvPayDtoByInvAndCartI(taxclient.InvoiceNo, cartId);
                                            if (mvInvPayDto != null && mvInvPayDto.FinTransId != taxclient.FinancialTrans)
                                            {
                                                wipReturnValue = "Post-Payment";
                                            }
                                            DateTime currDate = StringUtil.ConvertToDateTime(DateTime.Now);
                                            MvCartInvPayDto mvCartInvPayDtoByIdAndCurrDate = _MvCartInvPayDao.getMvCartInvPayDtobyInvIdforCurrentDt(taxclient.InvoiceNo, currDate);
                                            // On this path the value finally returned is set by
                                            // this list: an empty list gives WIP, and a non-empty
                                            // one is decided by the loop below.
                                            List<MvCartInvPayDto> mvCartInvPayDtoList = _MvCartInvPayDao.getMvCartInvPayDtosbyCartIdOrInvId(0, taxclient.InvoiceNo);
                                            if (mvCartInvPayDtoList.Count > 0)
                                            {
                                                // Each entry overwrites wipReturnValue, so only the
                                                // last entry decides; for example, entries giving
                                                // Post-Payment and then WIP return WIP.
                                                foreach (MvCartInvPayDto mvCartInvPayDtoObj in mvCartInvPayDtoList)
                                                {
                                                    // An entry with no invoice payment for its InvId and
                                                    // CartId is marked WIP.
                                                    MvInvPayDto mvInvPayDtoObj = _MvInvPayDao.getMvInvPayDtoByInvAndCartI(mvCartInvPayDtoObj.InvId, mvCartInvPayDtoObj.CartId);
                                                    if (mvInvPayDtoObj != null)
                                                    {
                                                        List<MvWebPayDto> lstMvWebPay = _MvWebPayDao.getWebPaymentByPayRefNbr(mvInvPayDtoObj.PayRefId);
                                                        // Only the first web payment for the PayRefId is
                                                        // checked, using string.Equals, an ordinal
                                                        // case-sensitive comparison unlike the StringUtil
                                                        // checks above; V gives Post-Payment, while v, any
                                                        // other indicator or an empty list gives WIP.
                                                        if (lstMvWebPay.Count > 0 && lstMvWebPay[0].PayStatInd.Equals("V"))
                                                        {
                                                            wipReturnValue = "Post-Payment";
                                                        }
                                                        else
                                                        {
                                                            wipReturnValue = "WIP";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        wipReturnValue = "WIP";
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                wipReturnValue = "WIP";
                                            }
                                        }
                                        else
                                        {
                                            wipReturnValue = "WIP";
                                        }
                                    }
                                    else
                                    {
                                        wipReturnValue = "WIP";
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Worked cases: status OPEN gives WIP, PAID gives Post-Payment, and CLOSED,
                    // REMITTED or CLOS leave the empty string.
                    if (!StringUtil.equalsIgnoreCaseOr(supplementStatus, new string[] { "PAID", "CLOSED", "REMITTED", "CLOS" }))
                    {
                        wipReturnValue = "WIP";
                    }
                    else
                    {
                        if (StringUtil.equalsIgnoreCase(supplementStatus, "PAID"))
                        {
                            wipReturnValue = "Post-Payment";
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception while Fetching McsIfWebProcessingServiceImpl.getWIPReturnValue() from database.", exception);
                // This catch also covers every DAO call in the TAX branch, so a failure in any of
                // them surfaces as one plain Exception with the original as InnerException.
                throw new Exception("Exception while Fetching McsIfWebProcessingServiceImpl.getWIPReturnValue() from database." + exception.Message, exception);
            }
            Applogger.debug("Ending of McsIfWebProcessingServiceImpl.getWIPReturnValue()");
            return wipReturnValue;
        }

        #endregion Implementation Methods
    }
}
