/*
 * Exposes vehicle credit queries by delegating each call to the injected McsIrVehCreditDao and
 * returning its result unchanged. The queries return single records, lists, or a decimal credit
 * amount, keyed by various combinations of account, fleet, expiry, supplement, invoice and vehicle
 * fields. Every method follows one pattern: a debug log on entry, one DAO call inside try, and a
 * debug log on exit after success. Any exception is logged at fatal level with its full text and
 * rethrown as a plain Exception carrying the method name and cause message, with the cause as
 * InnerException. The only state is the DAO reference and a static logger, so calls may come in
 * any order.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsIrVehCreditQueryService : IMcsIrVehCreditQueryService
    {
        /// <summary>
        /// The only per-instance state, injected through the constructor and never reassigned.
        /// </summary>
        private readonly McsIrVehCreditDao _McsIrVehCreditDao;

        public McsIrVehCreditQueryService(McsIrVehCreditDao mcsIrVehCreditDao)
        {
            _McsIrVehCreditDao = mcsIrVehCreditDao;
        }

        /// <summary>
        /// Static, so every instance writes through one shared logger.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(McsIrVehCreditQueryService));
        /// <summary>
        /// Looks up the credit by refund transaction id by calling the DAO's
        /// getMcsIrVehCreditDtoByRefundTransId, even though this method's own name does not say so.
        /// A null result is returned as it is.
        /// </summary>
        public McsIrVehCreditDto getMcsIrVehCreditDto(int refundTransId)
        {

            Applogger.debug("Entering McsIrVehCreditServiceImpl.getMcsIrVehCreditDto()");
            McsIrVehCreditDto mcsirvehcreditdto = null;

            try
            {

                mcsirvehcreditdto = _McsIrVehCreditDao.getMcsIrVehCreditDtoByRefundTransId(refundTransId);

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in McsIrVehCreditServiceImpl.getMcsIrVehCreditDto():" + e);
                throw new Exception("Exception in McsIrVehCreditServiceImpl.getMcsIrVehCreditDto():" + e.Message, e);
            }
            Applogger.debug("Exiting McsIrVehCreditServiceImpl.getMcsIrVehCreditDto()");
            return mcsirvehcreditdto;
        }

        /// <summary>
        /// Key parts are account, credit type indicator, fleet expiry year and month, fleet number,
        /// credit status indicator, and a supplement number passed as con_supnbr. The list comes
        /// straight from the DAO.
        /// </summary>
        public List<McsIrVehCreditDto> getMcsIrVehCreditDtosForGVWCredit(int accountNbr, string crdtTypeInd, Int16 flExpCcyy, Int16 flExpMm, Int16 flNbr, string CrdtStatusInd, int con_supnbr)
        {
            Applogger.debug("Entering McsIrVehCreditServiceImpl.getMcsIrVehCreditDtosForGVWCredit()");
            List<McsIrVehCreditDto> mcsirvehcreditdtos = new List<McsIrVehCreditDto>();

            try
            {
                

                mcsirvehcreditdtos = _McsIrVehCreditDao.getMcsIrVehCreditDtosForGVWCredit(accountNbr,crdtTypeInd,flExpCcyy,flExpMm,flNbr,CrdtStatusInd, con_supnbr);

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in McsIrVehCreditServiceImpl.getMcsIrVehCreditDtosForGVWCredit():" + e);
                throw new Exception("Exception in McsIrVehCreditServiceImpl.getMcsIrVehCreditDtosForGVWCredit():" + e.Message, e);
            }
            Applogger.debug("Exiting McsIrVehCreditServiceImpl.getMcsIrVehCreditDtosForGVWCredit()");
            return mcsirvehcreditdtos;
        }

        /// <summary>
        /// This overload adds con_InvoiceNbr, con_VehID, crd_SupNbr, crd_InvoiceNbr and crd_VehId
        /// to the seven arguments of the shorter form and calls the matching DAO overload. Both
        /// overloads write the same log messages.
        /// </summary>
        public List<McsIrVehCreditDto> getMcsIrVehCreditDtosForGVWCredit(int accountNbr, string crdtTypeInd, Int16 flExpCcyy, Int16 flExpMm, Int16 flNbr, 
            string CrdtStatusInd, int con_supnbr , int con_InvoiceNbr, int con_VehID, int crd_SupNbr, int crd_InvoiceNbr, int crd_VehId)
        {
            Applogger.debug("Entering McsIrVehCreditServiceImpl.getMcsIrVehCreditDtosForGVWCredit()");
            List<McsIrVehCreditDto> mcsirvehcreditdtos = new List<McsIrVehCreditDto>();

            try
            {


                mcsirvehcreditdtos = _McsIrVehCreditDao.getMcsIrVehCreditDtosForGVWCredit(accountNbr, crdtTypeInd, flExpCcyy, flExpMm, flNbr, CrdtStatusInd, con_supnbr,
                    con_InvoiceNbr, con_VehID, crd_SupNbr, crd_InvoiceNbr, crd_VehId);

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in McsIrVehCreditServiceImpl.getMcsIrVehCreditDtosForGVWCredit():" + e);
                throw new Exception("Exception in McsIrVehCreditServiceImpl.getMcsIrVehCreditDtosForGVWCredit():" + e.Message, e);
            }
            Applogger.debug("Exiting McsIrVehCreditServiceImpl.getMcsIrVehCreditDtosForGVWCredit()");
            return mcsirvehcreditdtos;
        }

        /// <summary>
        /// Returns one DTO rather than a list for a nine-part key: account, credit type, fleet
        /// expiry year and month, fleet number, status, supplement, invoice and vehicle id. Picking
        /// among matching records is left to the DAO call.
        /// </summary>
        public McsIrVehCreditDto getMcsIrVehCreditDtoByMaxUid(int accountNbr, string crdtTypeInd, Int16 flExpCcyy, Int16 flExpMm, Int16 flNbr, 
            string CrdtStatusInd, int supNbr, int invoiceNbr, int VehID)
        {
            Applogger.debug("Entering McsIrVehCreditServiceImpl.getMcsIrVehCreditDtoByMaxUid()");
            McsIrVehCreditDto mcsIrVehCreditDto = null;

            try
            {


                mcsIrVehCreditDto = _McsIrVehCreditDao.getMcsIrVehCreditDtoByMaxUid(accountNbr, crdtTypeInd, flExpCcyy, flExpMm, flNbr, CrdtStatusInd, supNbr, invoiceNbr, VehID);

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in McsIrVehCreditServiceImpl.getMcsIrVehCreditDtoByMaxUid():" + e);
                throw new Exception("Exception in McsIrVehCreditServiceImpl.getMcsIrVehCreditDtoByMaxUid():" + e.Message, e);
            }
            Applogger.debug("Exiting McsIrVehCreditServiceImpl.getMcsIrVehCreditDtoByMaxUid()");
            return mcsIrVehCreditDto;
        }

        /// <summary>
        /// Fleet number and expiry year are int here, not Int16 as in the GVW methods. No expiry
        /// month or credit type is passed, and supnbr goes to the DAO as the fifth argument.
        /// </summary>
        public List<McsIrVehCreditDto> getMcsIrVehCreditDtosForcancelpayment(int accountNbr, int fleetNbr, int fltExpYr,
            string status,int supnbr)
        {

            Applogger.debug("Entering McsIrVehCreditServiceImpl.getMcsIrVehCreditDtosForcancelpayment()");
            List<McsIrVehCreditDto> mcsirvehcreditdtos = new List<McsIrVehCreditDto>();

            try
            {


                mcsirvehcreditdtos = _McsIrVehCreditDao.getMcsIrVehCreditDtosForcancelpayment(accountNbr, fleetNbr, fltExpYr, status, supnbr);

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in McsIrVehCreditServiceImpl.getMcsIrVehCreditDtosForcancelpayment():" + e);
                throw new Exception("Exception in McsIrVehCreditServiceImpl.getMcsIrVehCreditDtosForcancelpayment():" + e.Message, e);
            }
            Applogger.debug("Exiting McsIrVehCreditServiceImpl.getMcsIrVehCreditDtosForcancelpayment()");
            return mcsirvehcreditdtos;
        }

        /// <summary>
        /// Returns a decimal amount from the DAO for account, fleet, expiry year and status. It
        /// takes the same arguments as the cancel-payment query except the supplement number.
        /// </summary>
        public decimal getMcsIrVehCreditDtosForExtCreditAMT(int accountNbr, int fleetNbr, int fltExpYr,
            string status)
        {

            Applogger.debug("Entering McsIrVehCreditServiceImpl.getMcsIrVehCreditDtosForExtCreditAMT()");
            // Starts at 0 but is returned only after the DAO call succeeds, so a failure surfaces
            // as an exception, never as a zero amount.
            decimal creditAmount = 0 ;

            try
            {


                creditAmount = _McsIrVehCreditDao.getMcsIrVehCreditDtosForExtCreditAMT(accountNbr, fleetNbr, fltExpYr, status);

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in McsIrVehCreditServiceImpl.getMcsIrVehCreditDtosForExtCreditAMT():" + e);
                throw new Exception("Exception in McsIrVehCreditServiceImpl.getMcsIrVehCreditDtosForExtCreditAMT():" + e.Message, e);
            }
            Applogger.debug("Exiting McsIrVehCreditServiceImpl.getMcsIrVehCreditDtosForExtCreditAMT()");
            return creditAmount;
        }

        /// <summary>
        /// Only the account number is passed, so no fleet, expiry or supplement filter comes from
        /// this layer.
        /// </summary>
        public List<McsIrVehCreditDto> getMcsIrVehCreditDtoForAccountInquiry(int accountNbr)
        {

            Applogger.debug("Entering McsIrVehCreditServiceImpl.getMcsIrVehCreditDtoForAccountInquiry()");
            List<McsIrVehCreditDto> mcsIrVehCreditDtoForAccountInquiryDtos = null;

            try
            {

                mcsIrVehCreditDtoForAccountInquiryDtos = _McsIrVehCreditDao.getMcsIrVehCreditDtoForAccountInquiry(accountNbr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in McsIrVehCreditServiceImpl.getMcsIrVehCreditDtoForAccountInquiry():" + e);
                throw new Exception("Exception in McsIrVehCreditServiceImpl.getMcsIrVehCreditDtoForAccountInquiry():" + e.Message, e);
            }
            Applogger.debug("Exiting McsIrVehCreditServiceImpl.getMcsIrVehCreditDtoForAccountInquiry()");
            return mcsIrVehCreditDtoForAccountInquiryDtos;
        }

        /// <summary>
        /// This ten-part overload adds the jurisdiction jur and a UID1 value to the credit key. It
        /// takes supNbr as Int16, while the max-UID lookups take it as int.
        /// </summary>
        public McsIrVehCreditDto getMcsIrVehCreditDto(int accountNbr, string crdtTypeInd, Int16 flExpCcyy, Int16 flExpMm, Int16 flNbr,
            string jur, Int16 supNbr, int vehId, string crdtStatInd ,int UID1)
        {

            Applogger.debug("Entering McsIrVehCreditServiceImpl.getMcsIrVehCreditDto()");
            McsIrVehCreditDto mcsirvehcreditdto = null;

            try
            {

                mcsirvehcreditdto = _McsIrVehCreditDao.getMcsIrVehCreditDto (accountNbr,
             crdtTypeInd,
             flExpCcyy,
             flExpMm,
             flNbr,
             jur,
             supNbr, 
             vehId,
             crdtStatInd,
             UID1);

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in McsIrVehCreditServiceImpl.getMcsIrVehCreditDto():" + e);
                throw new Exception("Exception in McsIrVehCreditServiceImpl.getMcsIrVehCreditDto():" + e.Message, e);
            }
            Applogger.debug("Exiting McsIrVehCreditServiceImpl.getMcsIrVehCreditDto()");
            return mcsirvehcreditdto;
        }

        /// <summary>
        /// Takes the same nine arguments as getMcsIrVehCreditDtoByMaxUid but calls the DAO's
        /// ByMaxUidVehId query instead, so which record comes back is decided there.
        /// </summary>
        public McsIrVehCreditDto getMcsIrVehCreditDtoByMaxUidVehId(int accountNbr, string crdtTypeInd, Int16 flExpCcyy,
            Int16 flExpMm, Int16 flNbr, string CrdtStatusInd, int supNbr, int invoiceNbr, int VehID)
        {
            Applogger.debug("Entering McsIrVehCreditServiceImpl.getMcsIrVehCreditDtoByMaxUid()");
            McsIrVehCreditDto mcsIrVehCreditDto = null;

            try
            {
                mcsIrVehCreditDto = _McsIrVehCreditDao.getMcsIrVehCreditDtoByMaxUidVehId(accountNbr, crdtTypeInd, flExpCcyy, flExpMm, flNbr, CrdtStatusInd, supNbr, invoiceNbr, VehID);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in McsIrVehCreditServiceImpl.getMcsIrVehCreditDtoByMaxUidVehId():" + e);
                throw new Exception("Exception in McsIrVehCreditServiceImpl.getMcsIrVehCreditDtoByMaxUidVehId():" + e.Message, e);
            }
            Applogger.debug("Exiting McsIrVehCreditServiceImpl.getMcsIrVehCreditDtoByMaxUidVehId()");
            return mcsIrVehCreditDto;
        }
      
    }
}
