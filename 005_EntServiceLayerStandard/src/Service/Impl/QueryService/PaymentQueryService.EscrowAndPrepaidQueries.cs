/*
 * Answers payment-related read requests: escrow and credit balances, prepaid pay-type lists,
 * prepaid report datasets, deposits, financial and web payments, post-payment searches, cart
 * status and invoice payments. Most methods follow one pattern: log entry at debug, forward their
 * arguments to one injected DAO or query service field of this partial class, log exit, and return
 * that result unchanged. On any exception they log it as fatal and throw a new Exception whose
 * message holds the method name and the inner message, keeping the original as InnerException, so
 * callers see one exception type. Only the two-currency escrow merge and the prepaid pay-type list
 * add logic of their own.
 */
using System;
using System.Data;

using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using EntDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using System.Collections.Generic;
using System.Transactions;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard;
using EntUICOutbound.Standard.Service.IQuery;
using EntUICOutbound.Standard;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// This class contains the methods for making calls to the ENT PaymentQuery Services.
    /// </summary>
    public partial class PaymentQueryService : IPaymentQueryService
    {
        /// <summary>
        /// Service Method to fetch List of MvCustCrEscrowDto based on AccountNo and ApplicationType
        /// </summary>
        /// <param name="can"></param>
        /// <param name="paymentTypesCa"></param>
        /// <param name="paymentTypesUs"></param>
        /// <returns></returns>
        public List<MvCustCrEscrowDto> getMvCustCrEscrowDtos(int can, List<string> paymentTypesCa, List<string> paymentTypesUs)
        {
            logger.debug("Entering PaymentCommandService.getMvCustCrEscrowDtos()");

            // The CA result list is also the accumulator: the US rows are appended to this same
            // instance, so the caller gets CA rows first, then US rows, in the order each DAO call
            // returned them.
            List<MvCustCrEscrowDto> mvCustCrEscrowDtoListCa = null;
            try
            {
                List<string> availability = new List<string>();
                // An empty invoice-id list is passed to both DAO calls below, so no invoice ids
                // are supplied from this method.
                List<int> InvoiceIds = new List<int>();
                // The availability codes come from configuration as one comma-separated string; if
                // the lookup yields null, the Split call throws and the catch below wraps the
                // failure.
                string strAvailability = ConfigurationStore.getInstance().get(Constants.CONFIGURATION, Constants.MV_CUST_CR_ESCROW_AVAILABLE);
                // Split(',') neither trims nor drops empty parts: "A, B" yields "A" and " B", and
                // "A,,B" yields "A", "" and "B", and each part is passed on exactly as split.
                string[] strAvailabilities = strAvailability.Split(',');
                // Copies each part in its original order, so a configured value "X,Y" becomes the
                // list ["X", "Y"].
                for (int i = 0; i < strAvailabilities.Length; i++)
                {
                    availability.Add(strAvailabilities[i]);
                }

                // Both calls share the account, availability codes, invoice ids and the AVIALABLE
                // status and differ only in the payment-type list; the two flags fill the same
                // positions that the wrapper further down fills with considerCurrAmtF and false,
                // with the first fixed to true here.
                mvCustCrEscrowDtoListCa = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(can, availability, InvoiceIds, paymentTypesCa, Constants.paymentStatusInd.AVIALABLE, true, false);
                List<MvCustCrEscrowDto> mvCustCrEscrowDtoListUs = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(can, availability, InvoiceIds, paymentTypesUs, Constants.paymentStatusInd.AVIALABLE, true, false);
                // AddRange appends the US rows to the CA list in place; if the CA call returned
                // null, this line throws and the failure is reported through the catch below.
                mvCustCrEscrowDtoListCa.AddRange(mvCustCrEscrowDtoListUs);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentCommandService.getMvCustCrEscrowDtos():" + exception);
                // Rethrowing a new Exception keeps the original as InnerException, so its type and
                // stack trace stay reachable while callers only need to catch Exception.
                throw new Exception("Exception in PaymentCommandService.getMvCustCrEscrowDtos():" + exception.Message, exception);
            }
            logger.debug("Exiting PaymentCommandService.getMvCustCrEscrowDtos()");
            return mvCustCrEscrowDtoListCa;
        }

     /// <summary>
        /// Service Method to getPayTypeDescForPrepaid List
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public List<ListItemVo> getPayTypeDescForPrepaidList(SessionContext context)
        {
            logger.debug("Entering PaymentCommandService.getPayTypeDescForPrepaidList()");

            // The empty list is replaced by the DAO result on the next call; it only matters for
            // scope.
            List<CdPayTypeDto> payTypeDtoList = new List<CdPayTypeDto>();
            List<ListItemVo> payTypeVoList = new List<ListItemVo>();
            try
            {
                // The same DAO query as getPayTypeDescForPrepaid, but its rows are filtered and
                // turned into display items here instead of being returned raw.
                payTypeDtoList = _CdPayTypeDao.getPayTypeDescForPrepaid();
                foreach (CdPayTypeDto dto in payTypeDtoList)
                {
                    // Rows are skipped when the currency is exactly "USD" and the description is
                    // exactly "OO Pre-Paid" or "OO Stored Credit"; string.Equals is ordinal and
                    // case-sensitive, and the description is only read for USD rows because &&
                    // short-circuits. A CAD row described "OO Pre-Paid" is still listed.
                    if (dto.CurrencyType.Equals("USD") && (dto.PayTypeDesc.Equals("OO Pre-Paid") || dto.PayTypeDesc.Equals("OO Stored Credit")))
                    {

                    }
                    else
                    {
                        // A preference of exactly "F" selects the PayTypeDescF text; any other
                        // value selects PayTypeDesc. A null preference makes this call throw,
                        // which the catch wraps.
                        if (context.UserLanguagePref.Equals("F"))
                        {
                            // Item text is description, hyphen, currency and item value is
                            // PayType: a row with description "Pre-Paid" in "CAD" shows
                            // "Pre-Paid-CAD".
                            payTypeVoList.Add(new ListItemVo(dto.PayTypeDescF + "-" + dto.CurrencyType, dto.PayType));
                        }
                        else
                        {
                            payTypeVoList.Add(new ListItemVo(dto.PayTypeDesc + "-" + dto.CurrencyType, dto.PayType));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentCommandService.getPayTypeDescForPrepaidList():" + exception);
                throw new Exception("Exception in PaymentCommandService.getPayTypeDescForPrepaidList():" + exception.Message, exception);
            }
            logger.debug("Exiting PaymentCommandService.getPayTypeDescForPrepaidList()");
            return payTypeVoList;
        }


        /// <summary>
        /// Service Method to getPayTypeDescForPrepaid 
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public List<CdPayTypeDto> getPayTypeDescForPrepaid(SessionContext context)
        {
            logger.debug("Entering PaymentCommandService.getPayTypeDescForPrepaid()");

            List<CdPayTypeDto> payTypeDtoCol = new List<CdPayTypeDto> ();
            List<ListItemVo> payTypeVoCol = new List<ListItemVo>();
            try
            {
                // Returns the DAO rows unfiltered, so USD rows that getPayTypeDescForPrepaidList
                // drops are included here.
                payTypeDtoCol = _CdPayTypeDao.getPayTypeDescForPrepaid();
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentCommandService.getPayTypeDescForPrepaid():" + exception);
                throw new Exception("Exception in PaymentCommandService.getPayTypeDescForPrepaid():" + exception.Message, exception);
            }
            logger.debug("Exiting PaymentCommandService.getPayTypeDescForPrepaid()");
            return payTypeDtoCol;
        }

        /// <summary>
        /// Service Method to getDSForPrepaidAcc .
        /// </summary>
        /// <param name="frmDt"></param>
        /// <param name="toDt"></param>
        /// <param name="escrowType"></param>
        /// <param name="accNo"></param>
        /// <returns></returns>
        public DataSet getDSForPrepaidAcc(System.DateTime frmDt, System.DateTime toDt, string escrowType, int accNo)
        {
            logger.debug("Entering PaymentCommandService : getDSForPrepaidAcc()");
            // The null start value is only returned if the DAO itself returns null, since any
            // failure is rethrown.
            DataSet ds = null;
            try
            {
                // The date range, escrow type and account are forwarded unchecked; no ordering of
                // frmDt and toDt is enforced in this method.
                ds = _MvCustCrEscrowDao.getDSForPrepaidAcc(frmDt,toDt,escrowType,accNo);

            }
            catch (Exception exception)
            {
                logger.fatal("Entering PaymentCommandService : getDSForPrepaidAcc()" + exception.Message, exception);
                throw new Exception("Error in PaymentCommandService:getDSForPrepaidAcc() " + exception.Message, exception);
            }
            logger.debug("Entering PaymentCommandService : getDSForPrepaidAcc()");
            return ds;
        }

        /// <summary>
        /// Service Method to getDSForPrepaidAccDetail .
        /// </summary>
        /// <param name="frmDt"></param>
        /// <param name="toDt"></param>
        /// <param name="escrowType"></param>
        /// <param name="accNo"></param>
        /// <returns></returns>
        public DataSet getDSForPrepaidAccDetail(System.DateTime frmDt, System.DateTime toDt, string escrowType, int accNo)
        {
            logger.debug("Entering PaymentCommandService : getDSForPrepaidAccDetail()");
            DataSet ds = null;
            try
            {
                // Takes the same four arguments as getDSForPrepaidAcc and differs only in the DAO
                // query it calls.
                ds = _MvCustCrEscrowDao.getDSForPrepaidAccDetail(frmDt, toDt, escrowType, accNo);

            }
            catch (Exception exception)
            {
                logger.fatal("Entering PaymentCommandService : getDSForPrepaidAccDetail()" + exception.Message, exception);
                throw new Exception("Error in PaymentCommandService:getDSForPrepaidAccDetail() " + exception.Message, exception);
            }
            logger.debug("Entering PaymentCommandService : getDSForPrepaidAccDetail()");
            return ds;
        }

        /// <summary>
        /// Service Method to getDSForPrepaidAccDailySummary .
        /// </summary>
        /// <param name="frmDt"></param>
        /// <param name="toDt"></param>
        /// <param name="escrowType"></param>
        /// <returns></returns>
        public DataSet getDSForPrepaidAccDailySummary(System.DateTime frmDt, System.DateTime toDt, string escrowType)
        {
            logger.debug("Entering PaymentCommandService : getDSForPrepaidAccDailySummary()");
            DataSet ds = null;
            try
            {
                // No account number is passed, so the summary is scoped by date range and escrow
                // type only.
                ds = _MvCustCrEscrowDao.getDSForPrepaidAccDailySummary(frmDt, toDt, escrowType);

            }
            catch (Exception exception)
            {
                logger.fatal("Entering PaymentCommandService : getDSForPrepaidAccDailySummary()" + exception.Message, exception);
                throw new Exception("Error in PaymentCommandService:getDSForPrepaidAccDailySummary() " + exception.Message, exception);
            }
            logger.debug("Entering PaymentCommandService : getDSForPrepaidAccDailySummary()");
            return ds;
        }

        /// <summary>
        /// Service Method to fetch MvDepositDto based on StartDate,EndDate,locId,reportByOption.
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="locId"></param>
        /// <param name="reportByOption"></param>
        /// <returns></returns>

        public List<MvDepositDto> getDepositefinalabystartDateEndDateLocid(DateTime startDate, DateTime endDate, string locId,string reportByOption)
        {
            logger.debug("Entering PaymentCommandService.getDepositefinalabystartDateEndDateLocid()");

            List<MvDepositDto> mvDepositDtoList = new List<MvDepositDto>();

            try
            {

                // The empty list created above is replaced by whatever the DAO returns; the caller
                // receives that list as is.
                mvDepositDtoList = _mvDepositDao.getDepositefinalabystartDateEndDateLocid(startDate, endDate, locId, reportByOption);

            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentCommandService.getDepositefinalabystartDateEndDateLocid():" + exception);
                throw new Exception("Exception in PaymentCommandService.getDepositefinalabystartDateEndDateLocid():" + exception.Message, exception);
            }
            logger.debug("Exiting PaymentCommandService.getDepositefinalabystartDateEndDateLocid()");
            return mvDepositDtoList;
        }


        /// <summary>
        /// Service method to fetch MvCustCrEscrowDto based accountNo,applicationType and paymenttypes.
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="applicationType"></param>
        /// <param name="PaymentTypes"></param>
        /// <returns></returns>
        public List<MvCustCrEscrowDto> getCanclePrePaidDtos(int accountNo, string applicationType, List<string> PaymentTypes)
        {
            logger.debug("Entering PaymentCommandService.getCanclePrePaidDtos()");

            List<MvCustCrEscrowDto> mvCustCrEscrowDtoList = new List<MvCustCrEscrowDto>();

            try
            {

                // Forwards account, application type and payment types to the DAO query for
                // prepaid cancel rows.
                mvCustCrEscrowDtoList = _MvCustCrEscrowDao.getCanclePrePaidDto(accountNo, applicationType, PaymentTypes);

            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentCommandService.getCanclePrePaidDtos():" + exception);
                throw new Exception("Exception in PaymentCommandService.getCanclePrePaidDtos():" + exception.Message, exception);
            }
            logger.debug("Exiting PaymentCommandService.getCanclePrePaidDtos()");
            return mvCustCrEscrowDtoList;
        }

        /// <summary>
        /// Service method to fetch Application Escrow
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="applicationType"></param>
        /// <returns></returns>
        public decimal getApplicationEscrow(int accountNo, string applicationType)
        {
            logger.debug("Entering PaymentCommandService.getApplicationEscrow()");

            // The zero start value is never returned on failure because the catch rethrows; a
            // normal return always carries the DAO amount.
            decimal appEscrow = new decimal(0.0);


            try
            {

                appEscrow = _MvCustCrEscrowDao.getApplicationEscrow(accountNo, applicationType);

            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentCommandService.getApplicationEscrow():" + exception);
                throw new Exception("Exception in PaymentCommandService.getApplicationEscrow():" + exception.Message, exception);
            }
            logger.debug("Exiting PaymentCommandService.getApplicationEscrow()");
            return appEscrow;
        }

        /// <summary>
        /// Service method to fetch List of MvCustCrEscrowDto based on AccountNo and appTypes,paymentTypes,InvoiceIds.
        /// </summary>
        /// <param name="accNo"></param>
        /// <param name="appTypes"></param>
        /// <param name="InvoiceIds"></param>
        /// <param name="paymentTypes"></param>
        /// <returns></returns>
        public List<MvCustCrEscrowDto> getMaxAvailableProcessedCustCrEscrowDtoList(int accNo, List<String> appTypes, List<int> InvoiceIds, List<String> paymentTypes, String availability,bool considerCurrAmtF)
        {
            logger.debug("Entering PaymentCommandService.getMaxAvailableProcessedCustCrEscrowDtoList()");

            List<MvCustCrEscrowDto> mvCustCrEscrowDtoList = new List<MvCustCrEscrowDto>();


            try
            {

                // The status passed is always AVIALABLE and the last flag always false; callers
                // choose the account, application types, invoice ids, payment types and
                // considerCurrAmtF.
                mvCustCrEscrowDtoList = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(accNo, appTypes, InvoiceIds, paymentTypes, Constants.paymentStatusInd.AVIALABLE, considerCurrAmtF, false);

            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentCommandService.getMaxAvailableProcessedCustCrEscrowDtoList():" + exception);
                throw new Exception("Exception in PaymentCommandService.getMaxAvailableProcessedCustCrEscrowDtoList():" + exception.Message, exception);
            }
            logger.debug("Exiting PaymentCommandService.getMaxAvailableProcessedCustCrEscrowDtoList()");
            return mvCustCrEscrowDtoList;
        }

        /// <summary>
        /// Service method to fetch MvFinPayDto based on finTransid.
        /// </summary>
        /// <param name="finTransId"></param>
        /// <returns></returns>
        /// 
        public MvFinPayDto getMvFinPayDto(int finTransId)
        {
            logger.debug("Entering PaymentCommandService.getMvFinPayDto()");

            MvFinPayDto mvFinPayDtoList = null;

            try
            {
                // Returns the single MvFinPayDto found by the DAO for the financial transaction
                // id.
                mvFinPayDtoList = _mvFinPayDao.getMvFinPayDto(finTransId);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentCommandService.getMvFinPayDto():" + exception);
                throw new Exception("Exception in PaymentCommandService.getMvFinPayDto():" + exception.Message, exception);
            }
            logger.debug("Exiting PaymentCommandService.getMvFinPayDto()");
            return mvFinPayDtoList;
        }

        /// <summary>
        /// Service Method to fetch List of MvCustCrEscrowDto based on AccountNo and payment methods
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="PaymentList"></param>
        /// <returns></returns>
        public List<MvCustCrEscrowDto> getMvCustCrEscrowDtos(int accountNo, List<string> PaymentList)
        {
            logger.debug("Entering PaymentCommandService.getMvCustCrEscrowDtos()");

            List<MvCustCrEscrowDto> mvCustCrEscrowDtoList = new List<MvCustCrEscrowDto>();

            try
            {

                // This two-argument overload calls a different DAO query from the three-argument
                // one above and does no CA/US merge.
                mvCustCrEscrowDtoList = _MvCustCrEscrowDao.getMvCustCrEscrowDtos(accountNo, PaymentList);

            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentCommandService.getMvCustCrEscrowDtos():" + exception);
                throw new Exception("Exception in PaymentCommandService.getMvCustCrEscrowDtos():" + exception.Message, exception);
            }
            logger.debug("Exiting PaymentCommandService.getMvCustCrEscrowDtos()");
            return mvCustCrEscrowDtoList;
        }

        /// <summary>
        /// Paged history lookup: start index, page size and sort settings go to the DAO, and
        /// totalCount is passed by reference so the count the DAO writes reaches the caller.
        /// </summary>
        public List<MvCustCrEscrowDto> getMvCustCrEscrowDtosForHist(int accountNo, List<string> paymentList, int currentindex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering PaymentCommandService.getMvCustCrEscrowDtosForHist()");

            List<MvCustCrEscrowDto> mvCustCrEscrowDtoList = new List<MvCustCrEscrowDto>();

            try
            {
                // The sortDirection value is forwarded as given; any mapping to a sort order
                // happens inside the DAO.
                mvCustCrEscrowDtoList = _MvCustCrEscrowDao.getMvCustCrEscrowDtosForHist(accountNo, paymentList, currentindex, sortExpression, sortDirection, count, ref totalCount);

            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentCommandService.getMvCustCrEscrowDtosForHist():" + exception);
                throw new Exception("Exception in PaymentCommandService.getMvCustCrEscrowDtosForHist():" + exception.Message, exception);
            }
            logger.debug("Exiting PaymentCommandService.getMvCustCrEscrowDtosForHist()");
            return mvCustCrEscrowDtoList;
        }

		/// <summary>
		/// Service method to get the detail from mcsirsup.
		/// </summary>
		/// <param name="invoiceNbr"></param>
		/// <returns></returns>
        public DataSet getDetailFromMcsIrSup(int invoiceNbr) 
		{
			logger.debug("Entering PaymentCommandService.getDetailFromMcsIrSup()");

            // The new DataSet is replaced by the DAO result on success; on failure the catch
            // rethrows, so this instance is never returned then.
            DataSet dataSet = new DataSet();

			try
            {
                dataSet = _mvFinPayDao.getDetailFromMcsIrSup(invoiceNbr);
			}
			catch (Exception exception)
			{
				logger.fatal("Exception in PaymentCommandService.getDetailFromMcsIrSup():" + exception);
				throw new Exception("Exception in PaymentCommandService.getDetailFromMcsIrSup():" + exception.Message, exception);
			}
			logger.debug("Exiting PaymentCommandService.getDetailFromMcsIrSup()");
            return dataSet;
		}

		/// <summary>
		/// Service method to get the detail from mcsinvoice.
		/// </summary>
		/// <param name="invoiceNbr"></param>
		/// <returns></returns>
		public DataSet getDetailFromMcsInvoice(int invoiceNbr)
        {
			logger.debug("Entering PaymentCommandService.getDetailFromMcsInvoice()");

            DataSet dataSet = new DataSet();


			try
			{
				// Same invoice number lookup as getDetailFromMcsIrSup but through the DAO query
				// for the invoice detail.
				dataSet = _mvFinPayDao.getDetailFromMcsInvoice(invoiceNbr);
			}
			catch (Exception exception)
			{
				logger.fatal("Exception in PaymentCommandService.getDetailFromMcsInvoice():" + exception);
				throw new Exception("Exception in PaymentCommandService.getDetailFromMcsInvoice():" + exception.Message, exception);
			}
			logger.debug("Exiting PaymentCommandService.getDetailFromMcsInvoice()");
            return dataSet;
		}

		/// <summary>
		/// Service Method to get the detail from mcsirsup to fee estimate pdf.
		/// </summary>
		/// <param name="accNo"></param>
		/// <param name="flNbr"></param>
		/// <param name="supNbr"></param>
		/// <returns></returns>
        public DataSet getDetailFromMcsIrSupfEE(int accNo, int flNbr, int supNbr)
        {
			logger.debug("Entering PaymentCommandService.getDetailFromMcsIrSupfEE()");

            DataSet dataSet = new DataSet();

			try
			{
            }
			catch (Exception exception)
			{
				logger.fatal("Exception in PaymentCommandService.getDetailFromMcsIrSupfEE():" + exception);
				throw new Exception("Exception in PaymentCommandService.getDetailFromMcsIrSupfEE():" + exception.Message, exception);
			}
			logger.debug("Exiting PaymentCommandService.getDetailFromMcsIrSupfEE()");
            return dataSet;
		}

        /// <summary>
        /// Service Methdo to calll OnlineFormTransaction service to get Cancel Application Request
        /// </summary>
        /// <param name="invoiceId"></param>
        /// <returns></returns>
        public SupplementDto getSupplementDto(int invoiceId)
        {
            logger.debug("Entering PaymentCommandService.getSupplementDto()");
            SupplementDto supDto = null;
            try
            {
                // Delegates to the injected IRP cancel-payment query service rather than a DAO;
                // any exception it throws is wrapped like the DAO failures.
                supDto = _irpCancelPaymentQueryService.getSupplemtDto(invoiceId);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentCommandService.getSupplementDto():" + exception);
                throw new Exception("Exception in PaymentCommandService.getSupplementDto():" + exception.Message, exception);
            }
            logger.debug("Exiting PaymentCommandService.getSupplementDto()");
            return supDto;
        }
        
        /// <summary>
        /// Service Method to get the List of PostPaymentSearchDto for various paramters.
        /// </summary>
        /// <param name="postPaymentDto"></param>
        /// <returns></returns>
        public List<PostPaymentSearchDto> getOOPostPaymentDtosSearch(PostPaymentSearchDto postPaymentDto)
        {
            logger.debug("Entering PaymentCommandService.getOOPostPaymentDtosSearch()");

            List<PostPaymentSearchDto> postpaymentsearchdtoList = new List<PostPaymentSearchDto>();

            try
            {

                // The empty list is replaced by the DAO result on the next line.
                List<PostPaymentSearchDto> combinedpostpaymentsearchdto = new List<PostPaymentSearchDto>();
                combinedpostpaymentsearchdto = _PostPaymentDao.getOOPostPaymentVobyInvoiceid(postPaymentDto);
                // An empty search result leaves the returned list empty, not null; a null DAO
                // result would make Count throw and be wrapped by the catch.
                if (combinedpostpaymentsearchdto.Count > 0)
                {
                    // The condition is true when no account, cart, payment date or legal name was
                    // given: negative ids, DateTime.MinValue and a blank name. Either branch
                    // copies every row in order into the returned list.
                    if (postPaymentDto.AccountNo < 0 && postPaymentDto.CartId < 0 && postPaymentDto.PaymentDt == System.DateTime.MinValue && StringUtil.isBlank(postPaymentDto.LegalName))
                    {
                        for (int i = 0; i < combinedpostpaymentsearchdto.Count; i++)
                        {
                            postpaymentsearchdtoList.Add(combinedpostpaymentsearchdto[i]);
                        }
                    }
                    else
                    {
                        postpaymentsearchdtoList.AddRange(combinedpostpaymentsearchdto);
                    }

                }

            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentCommandService.getOOPostPaymentDtosSearch():" + exception);
                throw new Exception("Exception in PaymentCommandService.getOOPostPaymentDtosSearch():" + exception.Message, exception);
            }
            logger.debug("Exiting PaymentCommandService.getOOPostPaymentDtosSearch()");
            return postpaymentsearchdtoList;

        }
        /// <summary>
        /// Service Method to get List of PostPaymentSearchDto
        /// </summary>
        /// <returns></returns>
        public List<PostPaymentSearchDto> executeResubmitPaidTransaction()
        {
            List<PostPaymentSearchDto> postPaymentSearchDtoList = null;
          
            logger.debug("Entering PaymentCommandService.executeResubmitPaidTransaction()");

            try
            {
                // Only reads: it returns the DAO's parameterless post-payment search, and this
                // method sends nothing back for processing.
                postPaymentSearchDtoList = _PostPaymentDao.getPostPaymentDtosSearch();
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentCommandService.executeResubmitPaidTransaction():" + exception);
                throw new Exception("Exception in PaymentCommandService.executeResubmitPaidTransaction():" + exception.Message, exception);
            }
            logger.debug("Exiting PaymentCommandService.executeResubmitPaidTransaction()");
            return postPaymentSearchDtoList;
        }

        /// <summary>
        /// Service method to fetch List of MvWebPayDto based on finTransId
        /// </summary>
        /// <param name="finTransId"></param>
        /// <returns></returns>
        /// 
        public List<MvWebPayDto> getMvWebPayDtoListByFinTransId(int finTransId)
        {
            logger.debug("Entering PaymentCommandService.getMvWebPayDtoListByFinTransId()");

            List<MvWebPayDto> mvWebPayDtoList = new List<MvWebPayDto>();

            try
            {
                // Fetches all web payment rows tied to one financial transaction id.
                mvWebPayDtoList = _MvWebPayDao.getWebPaymentByFinancialTransId(finTransId);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentCommandService.getMvWebPayDtoListByFinTransId():" + exception);
                throw new Exception("Exception in PaymentCommandService.getMvWebPayDtoListByFinTransId():" + exception.Message, exception);
            }
            logger.debug("Exiting PaymentCommandService.getMvWebPayDtoListByFinTransId()");
            return mvWebPayDtoList;
        }

        /// <summary>
        /// Service Method to fetch FinPay Dto based on payRefId
        /// </summary>
        /// <param name="payRefId"></param>
        /// <returns></returns>
        /// 
        public MvFinPayDto getMvFinPayDtoByPayRefId(int payRefId)
        {
            logger.debug("Entering PaymentCommandService.getMvFinPayDtoByPayRefId()");

            MvFinPayDto mvFinPayDtoList = null;

            try
            {
                // Looks up one financial payment by payment reference id rather than by financial
                // transaction id.
                mvFinPayDtoList = _mvFinPayDao.getMvFinPayDtoByPayRefId(payRefId);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentCommandService.getMvFinPayDtoByPayRefId():" + exception);
                throw new Exception("Exception in PaymentCommandService.getMvFinPayDtoByPayRefId():" + exception.Message, exception);
            }
            logger.debug("Exiting PaymentCommandService.getMvFinPayDtoByPayRefId()");
            return mvFinPayDtoList;
        }

        /// <summary>
        /// Service Method IsCartInserted to check from oao business cart whether a cart has been inserted into rms cart.
        /// </summary>
        /// <returns>boolean</returns
        /// >
        public bool IsCartInsertedIntoRMS(int cartId, string requestType)
        {
            logger.debug("Entering PaymentCommandService.IsCartInsertedIntoRMS()");

            // The false start value is never returned on failure because the catch rethrows; a
            // normal return carries the DAO answer.
            bool isInserted = false;

            try
            {
                // Forwards the cart id and request type to the DAO check.
                isInserted = _MvCartDao.IsCartInsertedIntoRMS(cartId, requestType);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentCommandService.IsCartInsertedIntoRMS():" + exception);
                throw new Exception("Exception in PaymentCommandService.IsCartInsertedIntoRMS():" + exception.Message, exception);
            }
            logger.debug("Exiting PaymentCommandService.IsCartInsertedIntoRMS()");
            return isInserted;
        }

        /// <summary>
        /// Returns the escrow rows the DAO finds for one financial transaction id.
        /// </summary>
        public List<MvCustCrEscrowDto> getMvCustCrEscrowDtosByFinalcialTransId(int finTransId)
        {
            logger.debug("Entering PaymentCommandService.getMvCustCrEscrowDtosByFinalcialTransId()");

            List<MvCustCrEscrowDto> mvCustCrEscrowDtoList = new List<MvCustCrEscrowDto>();

            try
            {

                mvCustCrEscrowDtoList = _MvCustCrEscrowDao.getMvCustCrEscrowDtosByFinalcialTransId(finTransId);

            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentCommandService.getMvCustCrEscrowDtosByFinalcialTransId():" + exception);
                throw new Exception("Exception in PaymentCommandService.getMvCustCrEscrowDtosByFinalcialTransId():" + exception.Message, exception);
            }
            logger.debug("Exiting PaymentCommandService.getMvCustCrEscrowDtosByFinalcialTransId()");
            return mvCustCrEscrowDtoList;
        }

        /// <summary>
        /// Filters escrow rows by transaction date and escrow reason, with no account argument.
        /// </summary>
        public List<MvCustCrEscrowDto> getMvCustCrEscrowDtoListByTransDtAndEscrowReaon(DateTime transDt, string escrowReason)
        {
            logger.debug("Entering PaymentCommandService.getMvCustCrEscrowDtoListByTransDtAndEscrowReaon()");

            List<MvCustCrEscrowDto> mvCustCrEscrowDtoList = new List<MvCustCrEscrowDto>();

            try
            {

                mvCustCrEscrowDtoList = _MvCustCrEscrowDao.getMvCustCrEscrowListByTransDtEscrowReason(transDt, escrowReason);

            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentCommandService.getMvCustCrEscrowDtoListByTransDtAndEscrowReaon():" + exception);
                throw new Exception("Exception in PaymentCommandService.getMvCustCrEscrowDtoListByTransDtAndEscrowReaon():" + exception.Message, exception);
            }
            logger.debug("Exiting PaymentCommandService.getMvCustCrEscrowDtoListByTransDtAndEscrowReaon()");
            return mvCustCrEscrowDtoList;
        }
        /// <summary>
        /// The parameter is reassigned to the DAO result, so callers must use the returned object;
        /// passing fetchEntInvoiceDto as true forwards that flag to the DAO, and it defaults to
        /// false.
        /// </summary>
        public MvCustCrEscrowDto getCartIdAndInvId(MvCustCrEscrowDto mvCustCrEscrowDto, bool fetchEntInvoiceDto = false)
        {
            logger.debug("Entering PaymentCommandService.getCartIdAndInvId()");

            try
            {
                mvCustCrEscrowDto = _MvCustCrEscrowDao.getCartIdAndInvId(mvCustCrEscrowDto, fetchEntInvoiceDto);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PaymentCommandService.getCartIdAndInvId():" + exception);
                throw new Exception("Exception in PaymentCommandService.getCartIdAndInvId():" + exception.Message, exception);
            }
            logger.debug("Exiting PaymentCommandService.getCartIdAndInvId()");
            return mvCustCrEscrowDto;
        }
        public List<MvInvPayDto> getInvoicePayUsingPayRefId(int payRefId)
        {
            logger.debug("Entering at PaymentCommandService.getInvoicePayUsingPayRefId()");
            // Stays null until the DAO answers; a failure is rethrown, so a null return can only
            // come from the DAO itself.
            List<MvInvPayDto> mvInvPayDto = null;
            try
            {
                mvInvPayDto = _MvInvPayDao.getInvPayDtosGivenPayRefId(payRefId);
                           
            }
            catch (Exception exception)
            {
                // Unlike most methods here, the exception object is passed to the logger as a
                // second argument instead of being concatenated into the message.
                logger.fatal("Exception at PaymentCommandService.getInvoicePayUsingPayRefId() while fetching supp fee : ", exception);
                throw new Exception("Exception at PaymentCommandService.getInvoicePayUsingPayRefId() while fetching supp fee : " + exception.Message, exception);
            }
            logger.debug("Exiting from PaymentCommandService().getInvoicePayUsingPayRefId()");
            return mvInvPayDto;
        }
    }
}
