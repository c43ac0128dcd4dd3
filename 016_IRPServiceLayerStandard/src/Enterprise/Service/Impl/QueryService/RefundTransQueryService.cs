/*
 * Serves refund-transaction lookups by forwarding each request to one injected data-access object,
 * mostly the refund-transaction DAO, with the registrant DAO used for registrant lookups and the
 * supplement DAO used for IRP refund rows. Every public method follows the same steps: a debug
 * entry log, the DAO call inside a try, and on any exception a fatal log plus a new Exception that
 * keeps the original as InnerException, then a debug exit log and the DAO result returned
 * unchanged. getUpdateRefundDto1 is the one method that alters results after the DAO returns. The
 * DAO references are set once in the constructor, and the static logger is shared by all
 * instances. Paged overloads pass a total-count variable by ref so the DAO can report the full row
 * count back to the caller.
 */
using GenDataLayer.Standard.Dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.QueryService
{
    /// <summary>
    /// Read-only facade over the refund DAOs. It adds logging and uniform exception wrapping, and
    /// callers receive plain Exception instances whose InnerException holds the real cause.
    /// </summary>
    public class RefundTransQueryService : IRefundTransQueryService

    {
        /// <summary>
        /// Static, so every instance of the service writes through this one logger, typed to this
        /// class.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(RefundTransQueryService));
        /// <summary>
        /// Refund-transaction DAO behind nearly every method here, including inquiry, search,
        /// paging and single-record fetches.
        /// </summary>
        private readonly McsRefundTransDao _mcsRefundTransDao;
        /// <summary>
        /// Used only by getRegDetailForIRP.
        /// </summary>
        private readonly RegistrantDao _registrantDao;
        private readonly FleetDao _fleetDao;
        /// <summary>
        /// Used only by getUpdateRefundDto1 to look up the supplement for each IRP refund row.
        /// </summary>
        private readonly SupplementDao _supplementDao;


        /// <summary>
        /// Stores the DAO references as given, with no null checks. A null DAO fails only when a
        /// method that uses it runs, and that failure is caught and wrapped like any DAO error.
        /// </summary>
        public RefundTransQueryService(FleetDao fleetDao, McsRefundTransDao mcsRefundTransDao, RegistrantDao registrantDao, SupplementDao supplementDao)
        {
            _mcsRefundTransDao = mcsRefundTransDao;
            _registrantDao = registrantDao;
            _fleetDao = fleetDao;
            _supplementDao = supplementDao;
        }
        /// <summary>
        /// This function return the McsRefundTransDto[] based on financialTransId
        /// </summary>
        /// <param name="financialTransId"></param>
        /// <returns></returns>
        public McsRefundTransDto[] getRefundDetailForInquiry(int financialTransId)
        {
            logger.debug("Entering in  RefundTransQueryService.getRefundDetailForInquiry()");
            McsRefundTransDto[] existingRets;
            try
            {
                // Whatever the DAO returns, including null or an empty array, is passed back
                // unchanged because the service does no checking of its own.
                existingRets = _mcsRefundTransDao.getRefundDetailForInquiry(financialTransId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransQueryService().getRefundDetailForInquiry() from database." + e.Message, e);
                // Unlike the other methods, this message appends the full ToString of the
                // innermost exception rather than just e.Message, so the stack text of the root
                // cause ends up in the outer message as well as in InnerException.
                throw new Exception("Exception while RefundTransQueryService.getRefundDetailForInquiry(McsRefundTransDto[] refundTransDtosFinal) from database." + e.GetBaseException()?.ToString(), e);
            }
            logger.debug("Ending RefundTransQueryService.getRefundDetailForInquiry()");
            return existingRets;
        }

        /// <summary>
        /// This function return the VehicleRefundFeeDto based on the fleet, supplement and vehicle
        /// </summary>
        /// <param name="vinId"></param>
        /// <returns></returns>
        public VehicleRefundFeeDto searchVehicleRefundFeeDto(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo, string vinId)
        {
            logger.debug("Entering in RefundTransQueryService.searchVehicleRefundFeeDto()");
            VehicleRefundFeeDto existingRets;
            try
            {
                // vinId is converted with StringUtil.ConvertToInt inside the try. A conversion
                // failure is therefore logged and wrapped the same way as a database error. After
                // conversion, this reaches the same DAO method as the int overload of
                // searchVehicleRefundFeeDto further down.
                existingRets = _mcsRefundTransDao.searchVehicleRefundFeeDto(accountNo, fltNo, fltExpYear, fltExpMonth, suppNo, StringUtil.ConvertToInt(vinId));
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransQueryService().searchVehicleRefundFeeDto() from database." + e.Message, e);
                throw new Exception("Exception while RefundTransQueryService.searchVehicleRefundFeeDto() from database." + e.Message, e);
            }
            logger.debug("Ending RefundTransQueryService.searchVehicleRefundFeeDto()");
            return existingRets;
        }

        public UpdateRefundDto[] getUpdateRefundDto(string RefundType, string RefundStatus, int CAN, int InvoiceNo, decimal refundAmt, DateTime date)
        {
            logger.debug("Entering in  RefundTransQueryService.getUpdateRefundDto()");
            UpdateRefundDto[] refundInfo;
            try
            {
                // All six filters go to the DAO as received. Defaults and any blank or zero values
                // are left for the DAO to interpret.
                refundInfo = _mcsRefundTransDao.getUpdateRefundDto(RefundType, RefundStatus, CAN,InvoiceNo,refundAmt,date);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransQueryService().getUpdateRefundDto() from database." + e.Message, e);
                throw new Exception("Exception while RefundTransQueryService.getUpdateRefundDto(string ApplicationType) from database." + e.Message, e);
            }
            logger.debug("Ending RefundTransQueryService.getUpdateRefundDto()");
            return refundInfo;
        }

        /// <summary>
        /// This function return the Refund Trans info based on Refund Trans
        /// </summary>
        /// <param name="RefundType"></param>
        /// <returns></returns>
        public UpdateRefundDto[] getRefundDetailForInquiry(string RefundType, string RefundStatus, int CAN, int InvoiceNo, decimal refundAmt, DateTime date,int currentIndex, string SortExpression,SortDirection SortDirection,int count,ref int totalcount)
        {
            logger.debug("Entering in  RefundTransQueryService.getRefundDetailForInquiry()");
            UpdateRefundDto[] existingRets;
            try
            {
                // Paged form of the inquiry. currentIndex, count and the sort settings select one
                // page. totalcount is passed by ref so the DAO can write the overall match count
                // into the caller's variable. The DAO's trailing argument is fixed at 0 here, so
                // callers of this overload cannot set it.
                existingRets = _mcsRefundTransDao.getRefundDetailForInquiry(RefundType, RefundStatus, CAN, InvoiceNo, refundAmt, date,currentIndex, SortExpression, SortDirection, count, ref totalcount, 0);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransQueryService().getRefundDetailForInquiry() from database." + e.Message, e);
                throw new Exception("Exception while RefundTransQueryService.getRefundDetailForInquiry(string ApplicationType) from database." + e.Message, e);
            }
            logger.debug("Ending RefundTransQueryService.getRefundDetailForInquiry()");
            return existingRets;
        }

        /// <summary>
        /// This function return the Refund Issued info
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        public List<RefundIssuedDto> getRefundRequestedDetails(DateTime fromDate,DateTime toDate)
        {
            logger.debug("Entering in  RefundTransQueryService.getRefundRequestedDetails()");
            List<RefundIssuedDto> existingRets;
            try
            {
                // The date range goes through without validation, so an inverted range is left for
                // the DAO and query to handle.
                existingRets = _mcsRefundTransDao.getRefundRequestedDetails(fromDate,toDate);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransQueryService().getRefundRequestedDetails() from database." + e.Message, e);
                throw new Exception("Exception while RefundTransQueryService.getRefundRequestedDetails(string ApplicationType) from database." + e.Message, e);
            }
            logger.debug("Ending RefundTransQueryService.getRefundRequestedDetails()");
            return existingRets;
        }

        public UpdateRefundDto[] getUpdateRefundDto1(string RefundType, string RefundStatus, int CAN, int InvoiceNo)
        {
            logger.debug("Entering in  RefundTransQueryService.getUpdateRefundDto1()");
            UpdateRefundDto[] refundInfo;
            try
            {
                // The DAO supplies the rows, and for IRP refunds the loop below fills in the
                // remitted date on each row.
                refundInfo = _mcsRefundTransDao.getUpdateRefundDto1(RefundType, RefundStatus, CAN, InvoiceNo);

                // The enrichment runs only when RefundType equals "IRP" exactly. The string
                // comparison is ordinal and case-sensitive, so any other casing returns the DAO
                // rows untouched.
                if (RefundType == "IRP")
                {
                    // If the DAO returned null, the foreach throws a NullReferenceException, which
                    // the catch below wraps like any other failure. An empty array simply skips
                    // the loop.
                    foreach (UpdateRefundDto dd in refundInfo)
                    {
                        // One supplement query per refund row, so a result of N IRP rows costs N
                        // extra DAO calls on top of the first query.
                        SupplementDto Armss = _supplementDao.getSupplementDtoForFinancialTrans(dd.financialTrnasId);
                        // Rows with no matching supplement keep whatever RemittedDate the refund
                        // DAO set.
                        if (Armss != null)
                        {
                            var MRD = Armss.getRemmitedD();
                            // The date is rendered with the current thread culture's short date
                            // pattern, so the text format depends on the server's culture
                            // settings. The DTO is modified in place, and the returned array
                            // carries the change.
                            dd.RemittedDate = Armss.getRemmitedD().ToShortDateString();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransQueryService().getUpdateRefundDto1() from database." + e.Message, e);
                // A failure in either the refund DAO or any supplement lookup aborts the whole
                // call. No partially enriched array is returned.
                throw new Exception("Exception while RefundTransQueryService.getUpdateRefundDto1(string ApplicationType) from database." + e.Message, e);
            }
            finally
            {

            }
            logger.debug("Ending RefundTransQueryService.getUpdateRefundDto1()");
            return refundInfo;
        }

        public UpdateRefundDto[] getRefundDetailForInquiryForConfirm(string RefundType, string RefundStatus, int CAN, int InvoiceNo, decimal refundAmt, DateTime date,int RefundTransNo)
        {
            logger.debug("Entering in  RefundTransQueryService.getRefundDetailForInquiryForConfirm()");
            UpdateRefundDto[] existingRets;
            try
            {
                // Same filters as the other update-refund queries, plus RefundTransNo to narrow
                // the result to one refund transaction.
                existingRets = _mcsRefundTransDao.getRefundDetailForInquiryForConfirm(RefundType, RefundStatus, CAN, InvoiceNo, refundAmt, date, RefundTransNo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransQueryService().getRefundDetailForInquiryForConfirm() from database." + e.Message, e);
                throw new Exception("Exception while RefundTransQueryService.getRefundDetailForInquiryForConfirm(string ApplicationType) from database." + e.Message, e);
            }
            logger.debug("Ending RefundTransQueryService.getRefundDetailForInquiryForConfirm()");
            return existingRets;
        }

        /// <summary>
        /// This function return the SearchVehicleRefundFeeDto[] based on Refund details
        /// </summary>
        /// <param name="can"></param>
        /// <returns></returns>
        public SearchVehicleRefundFeeDto[] searchForRefundDeleteVehicle(int can, short fltNbr, short fltExpYear, short suppNbr, string unitNbr, string refurndStatus)
        {
            logger.debug("Entering in  RefundTransQueryService.searchForRefundDeleteVehicle()");

            SearchVehicleRefundFeeDto[] existingRets;
            try
            {
                // Short overload of searchForRefundDeleteVehicle. The DAO's last three arguments
                // are fixed to an empty string and DateTime.MinValue twice, so callers of this
                // form cannot supply an application type or dates.
                existingRets = _mcsRefundTransDao.searchForRefundDeleteVehicle(can, fltNbr, fltExpYear, suppNbr, unitNbr, refurndStatus,"",DateTime.MinValue,DateTime.MinValue);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransQueryService().searchForRefundDeleteVehicle() from database." + e.Message, e);
                throw new Exception("Exception while RefundTransQueryService.searchForRefundDeleteVehicle(string ApplicationType) from database." + e.Message, e);
            }
            logger.debug("Ending RefundTransQueryService.searchForRefundDeleteVehicle()");

            return existingRets;
        }

        /// <summary>
        /// Paged overload. currentIndex and pageSize pick the page, sortExpression and
        /// sortDirection order it, and totalcount comes back by ref with the DAO's total. Overloads
        /// are told apart only by parameter list. The DataSet overload below places invoice number
        /// before refund status, while this one places refund amount and invoice number after
        /// apptype.
        /// </summary>
        public SearchVehicleRefundFeeDto[] searchForRefundDeleteVehicle(int can, short fltNbr, short fltExpYear, short suppNbr, string unitNbr, string refurndStatus, string apptype
            ,decimal refundAmt,int InvoiceNo,string SortExpression,SortDirection sortDirection,int currentIndex,int pageSize,ref int totalcount)
        {
            logger.debug("Entering in  RefundTransQueryService.searchForRefundDeleteVehicle()");
            SearchVehicleRefundFeeDto[] existingRets;
            try
            {
                existingRets = _mcsRefundTransDao.searchForRefundDeleteVehicle(can, fltNbr, fltExpYear, suppNbr, unitNbr, refurndStatus, apptype, refundAmt,InvoiceNo,SortExpression,sortDirection,currentIndex,pageSize,ref totalcount);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransQueryService().searchForRefundDeleteVehicle() from database." + e.Message, e);
                throw new Exception("Exception while RefundTransQueryService.searchForRefundDeleteVehicle(string ApplicationType) from database." + e.Message, e);
            }
            logger.debug("Ending RefundTransQueryService.searchForRefundDeleteVehicle()");
            return existingRets;
        }
        public SearchVehicleRefundFeeDto[] searchForRefundDeleteVehicleForConfim(int can, short fltNbr, short fltExpYear, short suppNbr, string unitNbr, string refurndStatus, string apptype, int RefundTransNo)
        {
            logger.debug("Entering in  RefundTransQueryService.searchForRefundDeleteVehicleForConfim()");
            SearchVehicleRefundFeeDto[] existingRets;
            try
            {
                // Unpaged lookup that adds RefundTransNo to the filter set of the paged search.
                existingRets = _mcsRefundTransDao.searchForRefundDeleteVehicleForConfim(can, fltNbr, fltExpYear, suppNbr, unitNbr, refurndStatus, apptype,RefundTransNo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransQueryService().searchForRefundDeleteVehicleForConfim() from database." + e.Message, e);
                throw new Exception("Exception while RefundTransQueryService.searchForRefundDeleteVehicleForConfim(string ApplicationType) from database." + e.Message, e);
            }
            logger.debug("Ending RefundTransQueryService.searchForRefundDeleteVehicleForConfim()");
            return existingRets;
        }

        /// <summary>
        /// This function return the McsRefundTransDto[] based on Refund Date
        /// </summary>
        /// <param name="RefundDate"></param>
        /// <param name="transType"></param>
        /// <returns></returns>
        public McsRefundTransDto[] getRefundDetailForIRP(DateTime RefundDate, string transType)
        {
            logger.debug("Entering in  RefundTransQueryService.getRefundDetailForIRP()");
            McsRefundTransDto[] existingRets;
            try
            {
                // The refund date and transaction type go to the DAO as given. The empty finally
                // block has no effect on the flow.
                existingRets = _mcsRefundTransDao.getRefundDetailForIRP(RefundDate,transType);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransQueryService().getRefundDetailForIRP() from database." + e.Message, e);
                throw new Exception("Exception while RefundTransQueryService.getRefundDetailForIRP() from database." + e.Message, e);
            }
            finally
            {
            }
            logger.debug("Ending RefundTransQueryService.getRefundDetailForIRP()");
            return existingRets;
        }

        public McsRefundTransDto[] getRefundDetailForIRPVehicle(DateTime RunDate)
        {
            logger.debug("Entering in  RefundTransQueryService.getRefundDetailForIRPVehicle()");
            McsRefundTransDto[] existingRets;
            try
            {
                // Looks up refund rows for a single run date, with no other filter.
                existingRets = _mcsRefundTransDao.getRefundDetailForIRPVehicle(RunDate);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransQueryService().getRefundDetailForIRPVehicle() from database." + e.Message, e);
                throw new Exception("Exception while RefundTransQueryService.getRefundDetailForIRPVehicle() from database." + e.Message, e);
            }
            logger.debug("Ending RefundTransQueryService.getRefundDetailForIRPVehicle()");
            return existingRets;
        }

        /// <summary>
        /// This function return the VehicleRefundFeeDto based on the refund trans
        /// </summary>
        /// <param name="refundTrans"></param>
        /// <returns></returns>
        public VehicleRefundFeeDto searchVehicleRefundDto(int refundTrans)
        {
            logger.debug("Entering in RefundTransQueryService.searchVehicleRefundDto()");
            VehicleRefundFeeDto existingRets;
            try
            {
                // Fetches by refund transaction number alone. The result comes from the DAO, not
                // from the fleet and vehicle keys used by searchVehicleRefundFeeDto.
                existingRets = _mcsRefundTransDao.searchVehicleRefundDto(refundTrans);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransQueryService().searchVehicleRefundDto() from database." + e.Message, e);
                throw new Exception("Exception while RefundTransQueryService.searchVehicleRefundDto() from database." + e.Message, e);
            }
            logger.debug("Ending RefundTransQueryService.searchVehicleRefundDto()");
            return existingRets;
        }

        /// <summary>
        /// This function return the Registrant  based on Refund details
        /// </summary>
        /// <param name="accountNo"></param>
        /// <returns></returns>
        public RegistrantDto getRegDetailForIRP(int accountNo, short fleetNo, short fleetExpCcYy, short fleetExpMm, short suppNo, string vinInd)
        {
            logger.debug("Entering in RefundTransQueryService.getRegDetailForIRP()");
            RegistrantDto existingRets;
            try
            {
                // This is the one call in the service that goes to the registrant DAO instead of
                // the refund DAO.
                existingRets = _registrantDao.getRegDetailForIRP(accountNo, fleetNo, fleetExpCcYy,fleetExpMm, suppNo, vinInd);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransQueryService().getRegDetailForIRP() from database." + e.Message, e);
                throw new Exception("Exception while RefundTransQueryService.getRegDetailForIRP() from database." + e.Message, e);
            }
            logger.debug("Ending RefundTransQueryService.getRegDetailForIRP()");
            return existingRets;
        }

        /// <summary>
        /// DataSet-returning overload for screens that bind directly to tables. totalCount is
        /// passed by ref so the DAO can report the total match count beyond the current page.
        /// </summary>
        public DataSet searchForRefundDeleteVehicle(int can, short fltNbr, short fltExpYear, short suppNbr, string unitno, int invoiceNbr, string refundstatus, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering in RefundTransQueryService.searchForRefundDeleteVehicle()");
            DataSet existingRets;
            try
            {
                // Arguments go through in DAO order, with invoiceNbr before refundstatus and
                // currentindex before the sort settings.
                existingRets = _mcsRefundTransDao.searchForRefundDeleteVehicle(can, fltNbr, fltExpYear, suppNbr, unitno, invoiceNbr, refundstatus, currentindex, sortExpression, SortDirection, count, ref totalCount);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransQueryService().searchForRefundDeleteVehicle() from database." + e.Message, e);
                throw new Exception("Exception while Fetching RefundTransQueryService.searchForRefundDeleteVehicle() from database." + e.Message, e);
            }
            logger.debug("Ending RefundTransQueryService.searchForRefundDeleteVehicle()");
            return existingRets;
        }

        /// <summary>
        /// This function return the VehicleRefundFeeDto based on the fleet, supplement and vehicle
        /// </summary>
        /// <param name="vehId"></param>
        /// <returns></returns>
        public VehicleRefundFeeDto searchVehicleRefundFeeDto(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo, int vehId)
        {
            logger.debug("Entering in RefundTransQueryService.searchVehicleRefundFeeDto()");
            VehicleRefundFeeDto existingRets;
            try
            {
                existingRets = _mcsRefundTransDao.searchVehicleRefundFeeDto(accountNo, fltNo, fltExpYear, fltExpMonth, suppNo, vehId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in RefundTransQueryService.searchVehicleRefundFeeDto():" + e.Message, e);
                throw new Exception("Exception in RefundTransQueryService.searchVehicleRefundFeeDto():" + e.Message, e);
            }
            logger.debug("Exiting RefundTransQueryService.searchVehicleRefundFeeDto()");
            return existingRets;
        }

        /// <summary>
        /// This function return the refund based on RefundTransId
        /// </summary>
        /// <param name="refundTransId"></param>
        /// <returns></returns>
        public McsRefundTransDto getRefund(int refundTransId)
        {
            logger.debug("Entering in RefundTransQueryService.getRefund()");
            McsRefundTransDto existingRets;
            try
            {
                // Maps to the DAO's getMcsRefundTransDto, so a refund is fetched by its
                // transaction id. A missing id yields whatever that DAO method returns for no
                // match.
                existingRets = _mcsRefundTransDao.getMcsRefundTransDto(refundTransId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in RefundTransQueryService.getRefund():" + e.Message, e);
                throw new Exception("Exception in RefundTransQueryService.getRefund():" + e.Message, e);
            }
            logger.debug("Exiting RefundTransQueryService.getRefund()");
            return existingRets;
        }
    }
}
