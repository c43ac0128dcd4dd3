/*
 * Passes refund, supplement and prepaid-escrow queries to their DAOs, and builds a fixed-width
 * text file of vehicle credits for a list of refunds. Each public method follows one pattern: a
 * debug log on entry, one DAO call, and on failure a fatal log and a new Exception that carries
 * the DAO error as InnerException, then a debug log on exit. For the text file,
 * IMcsIrVehCreditQueryService first turns refunds into credit records. Each credit is then joined
 * with fleet, address and registrant data from the IRP query service and with client data from
 * IEntClientQueryService, and one line is written per credit.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using System;
using static Utility.Standard.Util.Constants;
using System.IO;
using System.Text;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Resources;
using System.Data;
using EntDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Service.IQuery;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class RefundTransQueryService : IRefundTransQueryService
    {
        private readonly McsRefundTransDao _refundTransDao;
        private readonly IEntClientQueryService _entClientQueryService = null;
        /// <summary>
        /// Used only by getDSForPrepaidAccForREfund; the other queries go through _refundTransDao.
        /// </summary>
        private readonly MvCustCrEscrowDao _MvCustCrEscrowDao = null;        
        private readonly ITransLogQueryService _TransLogQueryService = null;
        /// <summary>
        /// Resolves each refund transaction to its vehicle credit when the text file is built.
        /// </summary>
        private readonly IMcsIrVehCreditQueryService _mcsIrVehCreditQueryService = null;
        /// <summary>
        /// Supplies fleet data, both address types and registrant data for every line of the text
        /// file.
        /// </summary>
        private readonly EntUICOutbound.Standard.Service.IQuery.IIRPQueryService _irpQueryService = null;
        private static AppLogger logger = new AppLogger(typeof(RefundTransQueryService));
        public RefundTransQueryService(McsRefundTransDao refundTransDa, IEntClientQueryService iEntClientQueryService,MvCustCrEscrowDao mvCustCrEscrowDao,ITransLogQueryService transLogQueryService, IMcsIrVehCreditQueryService mcsIrVehCreditQueryService, EntUICOutbound.Standard.Service.IQuery.IIRPQueryService irpQueryService)
        {
            _refundTransDao = refundTransDa;
            _entClientQueryService = iEntClientQueryService;
            _MvCustCrEscrowDao = mvCustCrEscrowDao;
            _TransLogQueryService = transLogQueryService;
            _mcsIrVehCreditQueryService = mcsIrVehCreditQueryService;
            _irpQueryService = irpQueryService;
        }
        /// <summary>
        /// Returns the DAO's array as it comes. Unlike the other wrappers, the new exception's
        /// message appends ex.GetBaseException(), whose string form holds the innermost exception's
        /// type, message and stack trace rather than only the outer message.
        /// </summary>
        public McsRefundTransDto[] getRefundDetailForInquiry(int financialTransId)
        {
            logger.debug("Entering in  RefundTransQueryService.getRefundDetailForInquiry()");
            McsRefundTransDto[] dtos = null;
            try
            {

                dtos = _refundTransDao.getRefundDetailForInquiry(financialTransId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching RefundTransQueryService().getRefundDetailForInquiry() from database."
                        + ex.Message, ex);
                throw new Exception("Exception while RefundTransQueryService.getRefundDetailForInquiry(McsRefundTransDto[] refundTransDtosFinal) from database." +
               ex.GetBaseException(), ex); ;
            }
            logger.debug("Ending RefundTransQueryService.getRefundDetailForInquiry()");
            return dtos;
        }

        /// <summary>
        /// vinId arrives as a string and is converted with StringUtil.ConvertToInt, and the DAO
        /// receives the converted value.
        /// </summary>
        public VehicleRefundFeeDto searchVehicleRefundFeeDto(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo, string vinId)
        {
            logger.debug("Entering in RefundTransQueryService.searchVehicleRefundFeeDto()");
            VehicleRefundFeeDto dtos = null;
            try
            {

                dtos = _refundTransDao.searchVehicleRefundFeeDto(accountNo, fltNo, fltExpYear, fltExpMonth, suppNo, StringUtil.ConvertToInt(vinId));
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching RefundTransQueryService().searchVehicleRefundFeeDto() from database."
                        + ex.Message, ex);
                throw new Exception("Exception while RefundTransQueryService.searchVehicleRefundFeeDto() from database." +
                      ex.Message, ex); ;
            }
            logger.debug("Ending RefundTransQueryService.searchVehicleRefundFeeDto()");
            return dtos;
        }

        /// <summary>
        /// Looks up the supplement tied to one financial transaction id and returns the DAO's
        /// result unchanged.
        /// </summary>
        public SupplementDto getSupplementDatabyfinancialTrnasId(int financialTrnasId)
        {
            logger.debug("Entering in  RefundTransQueryService.getSupplementDatabyfinancialTrnasId()");
            SupplementDto suppDto = null;
            try
            {
                suppDto = _refundTransDao.getSupplementDtoForFinancialTrans(financialTrnasId);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching RefundTransQueryService().getUpdateRefundDto1() from database."
                        + ex.Message, ex);
                throw new Exception("Exception while RefundTransQueryService.getUpdateRefundDto1(string ApplicationType) from database." +
                        ex.Message, ex); ;
            }
            finally
            {

            }
            logger.debug("Ending RefundTransQueryService.getUpdateRefundDto1()");
            return suppDto;
        }

        /// <summary>
        /// The 0 set here is never returned on failure, because the catch always rethrows. The
        /// value returned is whatever the DAO reports.
        /// </summary>
        public int fetchMaxRefundTrans()
        {
            logger.debug("Entering in  RefundTransQueryService.fetchMaxRefundTrans()");
            int maxFinTrans = 0;
            try
            {
                maxFinTrans = _refundTransDao.fetchMaxRefundTrans();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching RefundTransQueryService().fetchMaxRefundTrans() from database."
                        + ex.Message, ex);
                throw new Exception("Exception while RefundTransQueryService.fetchMaxRefundTrans() from database." +
                        ex.Message, ex); ;
            }
            finally
            {

            }
            logger.debug("Ending RefundTransQueryService.fetchMaxRefundTrans()");
            return maxFinTrans;
        }

        /// <summary>
        /// Nothing is returned. A failed insert reaches the caller only as the wrapped Exception,
        /// with the DAO error as InnerException.
        /// </summary>
        public void insertMcsRefundTransDto(McsRefundTransDto mcsRefundTransDto)
        {
            logger.debug("Entering in  RefundTransQueryService.insertMcsRefundTransDto()");
            try
            {
                _refundTransDao.insertMcsRefundTransDto(mcsRefundTransDto);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching RefundTransQueryService().insertMcsRefundTransDto() from database."
                        + ex.Message, ex);
                throw new Exception("Exception while RefundTransQueryService.insertMcsRefundTransDto(string ApplicationType) from database." +
                        ex.Message, ex); ;
            }
            finally
            {

            }
            logger.debug("Ending RefundTransQueryService.insertMcsRefundTransDto()");
           
        }

        /// <summary>
        /// Maps a quarter number to the month that ends that quarter: 1 gives MARCH, 2 JUNE, 3
        /// SEPTEMBER, 4 DECEMBER. Any other value, such as 0 or 5, falls through every branch and
        /// returns an empty string.
        /// </summary>
        private string getRefundQuarter(int MonthNbr)
        {
            string quarter = "";
            if (MonthNbr == 1)
                quarter = "MARCH";
            else if (MonthNbr == 2)
                quarter = "JUNE";
            else if (MonthNbr == 3)
                quarter = "SEPTEMBER";
            else if (MonthNbr == 4)
                quarter = "DECEMBER";
            return quarter;
        }


        /// <summary>
        /// Paged search: currentIndex and count pick the page, and SortExpression and SortDirection
        /// set its order. totalcount is passed by ref so the DAO's full match count reaches the
        /// caller. CaseNbr defaults to 0 when omitted.
        /// </summary>
        public UpdateRefundDto[] getRefundDetailForInquiry(string RefundType, string RefundStatus, int CAN, int InvoiceNo, decimal refundAmt, DateTime date, int currentIndex, string SortExpression, SortDirection SortDirection, int count, ref int totalcount,int CaseNbr=0)
        {
            logger.debug("Entering in  RefundTransQueryService.getRefundDetailForInquiry()");
            UpdateRefundDto[] dtos = null;
            try
            {
                dtos = _refundTransDao.getRefundDetailForInquiry(RefundType,RefundStatus,CAN, InvoiceNo, refundAmt, date, currentIndex,SortExpression, SortDirection, count, ref totalcount,CaseNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching RefundTransQueryService().getRefundDetailForInquiry() from database."
                        + ex.Message, ex);
                throw new Exception("Exception while RefundTransQueryService.getRefundDetailForInquiry(string ApplicationType) from database." +
                        ex.Message, ex); ;
            }
            logger.debug("Ending RefundTransQueryService.getRefundDetailForInquiry()");
            return dtos;
        }

        /// <summary>
        /// Uses the same paging scheme as the UpdateRefundDto overload, but filters on a status
        /// date range and two amounts and returns the rows as a DataSet. totalCount again comes
        /// back by ref.
        /// </summary>
        public DataSet getRefundDtosForInquiry(string RefundType, int CAN, int InvoiceNbr, string RefundStatus, DateTime StatusDateFrom, DateTime StatusDateTo, decimal RefundAmt, decimal RefundAmtUsd, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount,int CaseNbr)
        {
            logger.debug("Entering in RefundTransQueryService.getRefundDtosForInquiry()");
            DataSet ds = null;
            try
            {
                ds = _refundTransDao.getRefundDtosForInquiry( RefundType, CAN, InvoiceNbr, RefundStatus,StatusDateFrom, StatusDateTo, RefundAmt,RefundAmtUsd, currentindex,  sortExpression,  SortDirection, count,ref totalCount,CaseNbr);
            }                        
        
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching RefundTransQueryService().getRefundDtosForInquiry() from database."
                            + ex.Message, ex);
                throw new Exception("Exception while Fetching RefundTransQueryService.getRefundDtosForInquiry() from database." +
                            ex.Message, ex); ;
            }
            logger.debug("Ending RefundTransQueryService.getRefundDtosForInquiry()");
            return ds;
        }

        /// <summary>
        /// Writes one text file per call into a folder named for the day (dd-MM-yyyy). The file
        /// name carries the time with "HH", which is a 24-hour clock.
        /// </summary>
        private  void generateRefundTextfileForApprovedRefundRecords(System.Collections.Generic.List<Utility.Standard.Dto.Enterprise.McsRefundTransDto> mcsRefundTransDtoList)
        {
            // The folder path ends with "/" so the file name can be appended directly.
            // DateTime.Now is read here and again for the file name, so the folder date and the
            // file time come from two separate readings.
            string ReportPathyyDDMM = Constants.ReportFolderPath.Enterprise.IRPRefundNoticeReportPath + DateTime.Now.ToString("dd-MM-yyyy") + "/";
            string ReportFileName = "IRP_Refund_Textfile_" + DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss");
            ReportFileName = Constants.AppUtil.getReportFileName(ReportFileName, Constants.CredentialFileSuffix.TEXT, "");
            if (!Directory.Exists(ReportPathyyDDMM))
            {
                Directory.CreateDirectory(ReportPathyyDDMM);
            }
            string finalPath = "";
            finalPath = (ReportPathyyDDMM + ReportFileName);
            System.Collections.Generic.List<McsIrVehCreditDto> mcsIrVehCredDtos = new System.Collections.Generic.List<McsIrVehCreditDto>();
            foreach(McsRefundTransDto mcsRefundTransDto in mcsRefundTransDtoList)
            {
                McsIrVehCreditDto mcsIrVehCreditDto = _mcsIrVehCreditQueryService.getMcsIrVehCreditDto(mcsRefundTransDto.RefundTrans);
                // Refunds with no credit record are skipped, so the file can have fewer lines than
                // there are refunds. An empty list still gives an empty file, since writeText
                // opens the file regardless.
                if (mcsIrVehCreditDto != null)
                {
                    mcsIrVehCredDtos.Add(mcsIrVehCreditDto);
                }                
            }
            writeText(finalPath,mcsIrVehCredDtos);           
        }        

        /// <summary>
        /// Writes one fixed-width line per credit. Name, DBA and street are cut to their widths.
        /// Elsewhere PadRight and PadLeft only pad, so a longer value pushes every later field along.
        /// </summary>
        private void writeText(string finalPath,System.Collections.Generic.List<McsIrVehCreditDto> mcsIrVehCredDtos)
        {
            StringBuilder sb = new StringBuilder();
            // Every line is built in the StringBuilder and written once after the loop.
            // StreamWriter creates or overwrites the file at this point, so if any lookup throws
            // partway through the loop the file is left empty.
            using (StreamWriter sw = new StreamWriter(finalPath))
            {
                foreach (McsIrVehCreditDto mcsIrVehCredDto in mcsIrVehCredDtos)
                {
                    // Five lookups are made per credit. Two addresses are fetched with type codes
                    // "P" and "M"; the "M" one is used for every address field when present,
                    // otherwise the "P" one. If both come back null, the first address dereference
                    // throws.
                    FleetDto fleet = _irpQueryService.getFleet(mcsIrVehCredDto.AccountNbr, mcsIrVehCredDto.FlNbr, mcsIrVehCredDto.FlExpCcyy, mcsIrVehCredDto.FlExpMm);
                    AddressDto addressDto = _irpQueryService.getFleetAddress(mcsIrVehCredDto.AccountNbr, "P", "I", mcsIrVehCredDto.FlNbr, mcsIrVehCredDto.FlExpCcyy);
                    AddressDto mailingAddress = _irpQueryService.getFleetAddress(mcsIrVehCredDto.AccountNbr, "M", "I", mcsIrVehCredDto.FlNbr, mcsIrVehCredDto.FlExpCcyy);
                    BusinessClientDto businesclientDto = _entClientQueryService.getBusinessClientDtoByCan(mcsIrVehCredDto.AccountNbr);
                    RegistrantDto registrantDto = _irpQueryService.fetchRegistrantDetails(mcsIrVehCredDto.AccountNbr, mcsIrVehCredDto.FlNbr, mcsIrVehCredDto.FlExpCcyy, mcsIrVehCredDto.FlExpMm, mcsIrVehCredDto.SupNbr, mcsIrVehCredDto.VehId);
                
                    // Nominal field widths in order are: name 20, DBA 20, street 20, city 15,
                    // county 4, jurisdiction 2, ZIP 9, birth date 10, gender 1, plate 8, "IRP" 3,
                    // expiry date 10, effective date 10, amount 10. That gives 142 characters
                    // before the line break when no value runs long.
                    sb.Append(fitWidth(fleet.RegistrantName.ToString(), 20));
                    sb.Append(fitWidth(fleet.DBA.ToString(), 20));
                    sb.Append(fitWidth(mailingAddress != null ? mailingAddress.Line1.ToString() : addressDto.Line1, 20));
                    sb.Append(mailingAddress != null ? mailingAddress.CityDesc.ToString().PadRight(15, ' ') : addressDto.CityDesc.PadRight(15, ' '));
                    sb.Append(mailingAddress != null ? mailingAddress.CountyCode.ToString().PadRight(4, ' ') : addressDto.CountyCode.PadRight(4, ' '));
                    sb.Append(mailingAddress != null ? mailingAddress.JUR.PadRight(2, ' ') : addressDto.JUR.PadRight(2, ' '));
                    sb.Append(mailingAddress != null ? mailingAddress.ZIP.ToString().PadRight(9, ' ') : addressDto.ZIP.PadRight(9, ' '));
                    // A birth date of DateTime.MinValue is written as 10 spaces; any other date in
                    // yyyy-MM-dd is exactly 10 characters.
                    sb.Append(businesclientDto.Dob != DateTime.MinValue ? businesclientDto.Dob.ToString("yyyy-MM-dd").PadRight(10,' ') : "".PadRight(10, ' '));
                    sb.Append(businesclientDto.gender.ToString().PadRight(1, ' '));
                    sb.Append(registrantDto.PlateNbr.ToString().PadRight(8, ' '));
                    sb.Append("IRP".PadRight(3, ' '));
                    // The expiry date is built from its parts: month 3 and day 7 become "03" and
                    // "07", and a four-digit year passes through unchanged, giving a 10-character
                    // yyyy-MM-dd value.
                    sb.Append(fleet.FltExpYear.ToString().PadRight(4, '0') + "-" + fleet.FltExpMonth.ToString().PadLeft(2, '0') + "-" + fleet.FltExpDay.ToString().PadLeft(2, '0'));
                    sb.Append(fleet.FltEffDate.ToString("yyyy-MM-dd").PadRight(10, ' '));
                    // The amount is formatted by StringUtil.amtToString and right-aligned in 10
                    // characters, so shorter amounts gain leading spaces.
                    string amt = StringUtil.amtToString(mcsIrVehCredDto.getOrigCrdtM(),true);
                    sb.Append(amt.PadLeft(10, ' '));
                    sb.AppendLine();
                    
                }
                sw.Write(sb.ToString());
                sw.Close();
            }

        }

        /// <summary>
        /// Forces a value to exactly width characters. With width 20, a 25-character name keeps its
        /// first 20 and a 12-character name gains 8 trailing spaces. A null value throws.
        /// </summary>
        private static string fitWidth(string value, int width)
        {
            return value.Length > width ? value.Substring(0, width) : value.PadRight(width, ' ');
        }

        #region GetDataSet
        /// <summary>
        /// The empty DataSet created here is replaced by the DAO's result, which is what callers
        /// receive. The fatal log concatenates the whole exception, so its type and stack trace go
        /// to the log.
        /// </summary>
        public DataSet getDSForPrepaidAccForREfund(string appType, int accNo, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = _MvCustCrEscrowDao.getDSForPrepaidAccForREfund( appType,  accNo,currentindex,  sortExpression,  SortDirection,  count, ref  totalCount);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in RefundTransQueryService.getDSForPrepaidAccForREfund():" + ex);
                throw new Exception("Exception in RefundTransQueryService.getDSForPrepaidAccForREfund():" + ex.Message, ex);
            }
            logger.debug("Exiting RefundTransQueryService.getDSForPrepaidAccForREfund()");
            return ds;
        }
        #endregion
    }
}
