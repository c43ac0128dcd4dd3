/*
 * Reads payment-plan rows through McsPaymentPlanDao and, in three methods, reduces them to an
 * amount, a list of quarter numbers or validation errors. Most methods pass their arguments
 * straight to the DAO and return its result unchanged. getQuarterPaymentTotalDue,
 * getRamainingQuarterList and checkCancelQuarter filter, sort or sum the rows in memory first.
 * Every method writes a debug line on entry and on exit. On any exception a method logs it as
 * fatal and throws a new Exception that puts the method name before the original message and keeps
 * the original as InnerException, so the exit line is logged only on success.
 */
using GenServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsPaymentPlanQueryService : IMcsPaymentPlanQueryService
    { 
        private readonly McsPaymentPlanDao _McsPaymentPlanDao;

        private Utility.Standard.Util.AppLogger logger = new AppLogger(typeof(McsPaymentPlanQueryService));
        /// <summary>
        /// Read only by checkCancelQuarter, to turn error codes into message text.
        /// </summary>
        private readonly IUtilSettings utilSettings;

        public McsPaymentPlanQueryService(McsPaymentPlanDao mcsPaymentPlanDao, IUtilSettings utilSettings)
        {
            _McsPaymentPlanDao = mcsPaymentPlanDao;
            this.utilSettings = utilSettings;
        }

        /// <summary>
        /// fetch  McsPaymentPlan
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns>Utility.Standard.Dto.Enterprise.McsPaymentPlanDto</returns>
        public McsPaymentPlanDto getMcsPaymentPlanDto(int accountNbr, short flExpCcyy, short flExpMm, short flNbr, short planNo, short supNbr)
        {
            // Looks up one plan by its full key, planNo included; a null from the DAO is returned
            // as is.
            logger.debug("Entering McsPaymentPlanServiceImpl.getMcsPaymentPlanDto()");
            McsPaymentPlanDto dto = null;
            try
            {
                dto = _McsPaymentPlanDao.getMcsPaymentPlanDto(accountNbr, flExpCcyy, flExpMm, flNbr, planNo, supNbr);
            }
            catch (Exception exception)
            {
                // The wrapper is a plain Exception, so callers can only tell DAO failure types
                // apart through InnerException.
                logger.fatal("Exception in McsPaymentPlanServiceImpl.getMcsPaymentPlanDto():" + exception);
                throw new Exception("Exception in McsPaymentPlanServiceImpl.getMcsPaymentPlanDto():" + exception.Message, exception);   
            }
            logger.debug("Exiting McsPaymentPlanServiceImpl.getMcsPaymentPlanDto()");
            return dto;
        } 

        /// <summary>
        /// fetch  McsPaymentPlan
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns>List<Utility.Standard.Dto.Enterprise.McsPaymentPlanDto></returns>
        public List<McsPaymentPlanDto> getMcsPaymentPlanDtos(int accountNbr, short flExpCcyy, short flExpMm, short flNbr, short supNbr)
        {
            // Same key as the single-row lookup but without planNo; the list is whatever the DAO
            // returns for it.
            logger.debug("Entering McsPaymentPlanServiceImpl.getMcsPaymentPlanDtos()");
            List<McsPaymentPlanDto> dtos = new List<McsPaymentPlanDto>();
            try
            {
                dtos = _McsPaymentPlanDao.getMcsPaymentPlanDtos(accountNbr, flExpCcyy, flExpMm, flNbr, supNbr);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in McsPaymentPlanServiceImpl.getMcsPaymentPlanDtos():" + exception);
                throw new Exception("Exception in McsPaymentPlanServiceImpl.getMcsPaymentPlanDtos():" + exception.Message, exception);
            }
            logger.debug("Exiting McsPaymentPlanServiceImpl.getMcsPaymentPlanDtos()");
            return dtos;
        }
        /// <summary>
        /// Loads all plan rows for the key and returns what to pay for the quarter chosen in
        /// context.PlanNo, writing that choice to quarter. Each row adds AmountDue minus CreditM.
        /// AllQuarter sums every row. Two, Three and Four sum only the rows whose PlanNo text
        /// equals that constant. Any other or null PlanNo takes the lowest-numbered row. If that
        /// last case finds no rows, 0 is returned and quarter keeps the caller's value.
        /// </summary>
        public decimal getQuarterPaymentTotalDue(int accountNo, short fltYear, short fltMonth, short fltNo, short suppNbr, SessionContext context, ref string quarter, ref List<VehicleFeeDto> vehicleFeeDtos, bool notPaid = true)
        {
            logger.debug("Entering McsPaymentPlanServiceImpl.getQuarterPaymentTotalDue()");
            decimal amountToPay = 0;
            List<McsPaymentPlanDto> mcsPayPlanDtos;
            try
            {
                mcsPayPlanDtos = _McsPaymentPlanDao.getMcsPaymentPlanDtos(accountNo, fltYear, fltMonth, fltNo, suppNbr);
                // With notPaid true, which is the default, rows with status "P" and rows with a
                // nonzero SrvcTransId are dropped before any branch runs. With false every row is
                // kept, except that the default branch still drops "P" rows.
                if(notPaid)
                {
                    mcsPayPlanDtos = mcsPayPlanDtos.Where(a => a.PayPlanStatus.Trim() != "P").ToList();
                    // do not consider such quarter for whom application is pending
                    mcsPayPlanDtos = mcsPayPlanDtos.Where(a => a.SrvcTransId == 0).ToList();
                }
                
                // The null test comes before each comparison, so a null PlanNo skips all four
                // named cases and lands in the default branch.
                if (context.PlanNo != null && context.PlanNo == Constants.PlanNos.AllQuarter)
                {
                    // Example: rows (AmountDue 100, CreditM 20) and (50, 0) give 80 + 50 = 130; a
                    // credit larger than its due lowers the total.
                    amountToPay = mcsPayPlanDtos.Sum(g => (g.AmountDue - g.CreditM));
                    quarter = Constants.PlanNos.AllQuarter;
                }
                else if (context.PlanNo != null && context.PlanNo == Constants.PlanNos.Two)
                {
                    // PlanNo is compared as text through ToString, so the constant must match the
                    // number's exact string form.
                    amountToPay = mcsPayPlanDtos.Where(g => g.PlanNo.ToString() == Constants.PlanNos.Two).ToList().Sum(y => (y.AmountDue - y.CreditM));
                    quarter = Constants.PlanNos.Two;
                }
                else if (context.PlanNo != null && context.PlanNo == Constants.PlanNos.Three)
                {
                    amountToPay = mcsPayPlanDtos.Where(g => g.PlanNo.ToString() == Constants.PlanNos.Three).ToList().Sum(y => (y.AmountDue - y.CreditM));
                    quarter = Constants.PlanNos.Three;
                }
                else if (context.PlanNo != null && context.PlanNo == Constants.PlanNos.Four)
                {
                    amountToPay = mcsPayPlanDtos.Where(g => g.PlanNo.ToString() == Constants.PlanNos.Four).ToList().Sum(y => (y.AmountDue - y.CreditM));
                    quarter = Constants.PlanNos.Four;
                }
                else
                {
                    // Repeats the "P" filter so it also applies when notPaid is false; the
                    // SrvcTransId filter is not repeated here.
                    mcsPayPlanDtos = mcsPayPlanDtos.Where(a => a.PayPlanStatus.Trim() != "P").ToList();
                    // Guards First, which throws on an empty list.
                    if (mcsPayPlanDtos.Count > 0)
                    {
                        // Example: rows with PlanNo 3 (100, 20) and 2 (60, 10) sort to plan 2
                        // first, giving 60 - 10 = 50 and quarter "2".
                        amountToPay = mcsPayPlanDtos.OrderBy(a => a.PlanNo).ToList().First().AmountDue - mcsPayPlanDtos.OrderBy(a => a.PlanNo).ToList().First().CreditM;
                        quarter = mcsPayPlanDtos.OrderBy(a => a.PlanNo).ToList().First().PlanNo.ToString();
                    }
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in McsPaymentPlanServiceImpl.getQuarterPaymentTotalDue():" + exception);
                throw new Exception("Exception in McsPaymentPlanServiceImpl.getQuarterPaymentTotalDue():" + exception.Message, exception);
            }
            logger.debug("Exiting McsPaymentPlanServiceImpl.getQuarterPaymentTotalDue()");
            return amountToPay;
        }
        /// <summary>
        /// Returns, as strings in ascending order, the PlanNo values of rows whose status is not
        /// "P" and whose SrvcTransId is 0. For example, remaining plans 4 and 3 come back as "3",
        /// "4". When no row is left, the empty list created below is returned.
        /// </summary>
        public List<string> getRamainingQuarterList(int accountNo, short fltYear, short fltMonth, short fltNo, short suppNbr, SessionContext context)
        {
            logger.debug("Entering McsPaymentPlanServiceImpl.getRamainingQuarterList()");
            List<string> planNos = new List<string>();
            List<McsPaymentPlanDto> mcsPayPlanDtos;
            try
            {
                mcsPayPlanDtos = _McsPaymentPlanDao.getMcsPaymentPlanDtos(accountNo, fltYear, fltMonth, fltNo, suppNbr);
                mcsPayPlanDtos = mcsPayPlanDtos.Where(a => a.PayPlanStatus.Trim() != "P").ToList();                
                // do not consider such quarter for whom application is pending
                mcsPayPlanDtos = mcsPayPlanDtos.Where(a => a.SrvcTransId == 0).ToList();
                if (mcsPayPlanDtos.Count>0)
                {
                    planNos = mcsPayPlanDtos.OrderBy(a => a.PlanNo).ToList().Select(a => a.PlanNo.ToString()).ToList();
                }

            }
            catch (Exception exception)
            {
                logger.fatal("Exception in McsPaymentPlanServiceImpl.getRamainingQuarterList():" + exception);
                throw new Exception("Exception in McsPaymentPlanServiceImpl.getRamainingQuarterList():" + exception.Message, exception);
            }
            logger.debug("Exiting McsPaymentPlanServiceImpl.getRamainingQuarterList()");
            return planNos;
        }
        /// <summary>
        /// fetch  McsPaymentPlan
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns>List<Utility.Standard.Dto.Enterprise.McsPaymentPlanDto></returns>
        public List<McsPaymentPlanDto> getMcsPaymentPlanDto(int invoiceNo)
        {
            // Looks rows up by invoice number and returns a list, unlike the overload of the same
            // name that takes the full key and returns one row.
            logger.debug("Entering McsPaymentPlanServiceImpl.getMcsPaymentPlanDto()");
            List<McsPaymentPlanDto> dtos = new List<McsPaymentPlanDto>();
            try
            {
                dtos = _McsPaymentPlanDao.getMcsPaymentPlanDto(invoiceNo);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in McsPaymentPlanServiceImpl.getMcsPaymentPlanDto():" + exception);
                throw new Exception("Exception in McsPaymentPlanServiceImpl.getMcsPaymentPlanDto():" + exception.Message, exception);
            }
            logger.debug("Exiting McsPaymentPlanServiceImpl.getMcsPaymentPlanDto()");
            return dtos;
        }

        /// <summary>
        /// check is first time setup for current year
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="flExpCcyy"></param>
        /// <param name="flNbr"></param>
        /// <returns>bool</returns>
        public bool isFirstTimeSetUpForCurrentYear(int accountNbr, short flExpCcyy, short flNbr)
        {
            // The DAO makes the whole decision from account, year and number; false is never a
            // fallback, because any failure is rethrown.
            logger.debug("Entering McsPaymentPlanServiceImpl.isFirstTimeSetUpForCurrentYear()");
            bool result = false;
            try
            {
               result = _McsPaymentPlanDao.isFirstTimeSetUpForCurrentYear(accountNbr,flExpCcyy,flNbr);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in McsPaymentPlanServiceImpl.isFirstTimeSetUpForCurrentYear():" + exception);
                throw new Exception("Exception in McsPaymentPlanServiceImpl.isFirstTimeSetUpForCurrentYear():" + exception.Message, exception);
            }
            logger.debug("Exiting McsPaymentPlanServiceImpl.isFirstTimeSetUpForCurrentYear()");
            return result;
        }

        /// <summary>
        /// check Cancel Quarter
        /// </summary>
        /// <param name="invoiceNo"></param>
        /// <returns>AppErrors</returns>
        public AppErrors checkCancelQuarter(int invoiceNo)
        {
            // Builds an AppErrors from two checks on the invoice's plan rows; when nothing is
            // found it is returned with no errors added, and an invoice with no rows always yields
            // none.
            logger.debug("Entering McsPaymentPlanServiceImpl.checkCancelQuarter()");
            AppErrors appError = new AppErrors();
            try
            {
                // The 2 is overwritten whenever rows exist and is not read otherwise.
                int planNo = 2;
                McsPaymentPlanDto currentPaymentPlanDto;
                List<McsPaymentPlanDto> dtos = _McsPaymentPlanDao.getMcsPaymentPlanDto(invoiceNo);
                if (dtos.Count > 0)
                {
                    // The highest PlanNo on the invoice; the loop then visits each later plan up
                    // to 4, so highest 2 checks plans 3 and 4, and highest 4 checks none.
                    planNo = dtos.OrderBy(g => g.PlanNo).Last().PlanNo;
                    for (int i = (planNo + 1); i <= 4; i++)
                    {
                        // Later plans are fetched with the key of the first row, dtos[0], changing
                        // only the plan number; a plan the DAO does not find (null) is skipped.
                        currentPaymentPlanDto = _McsPaymentPlanDao.getMcsPaymentPlanDto(dtos[0].AccountNbr, dtos[0].FlExpCcyy, dtos[0].FlExpMm, dtos[0].FlNbr, Convert.ToInt16(i), dtos[0].SupNbr);
                        if (currentPaymentPlanDto != null)
                        {
                            // A later plan that is PAID under a different FinancialTrans than the
                            // first row adds GEN1367 once; break ends the scan at the first such
                            // plan.
                            if (currentPaymentPlanDto.PayPlanStatus == Constants.InvoiceStatus.PAID && dtos[0].FinancialTrans  != currentPaymentPlanDto.FinancialTrans)
                            {
                                appError.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1367));
                                break;
                            }                            
                        }
                    }
                    // Runs whatever the loop found: if the AmtPaid values on the invoice rows sum
                    // to zero, GEN1366 is added as well, so both messages can appear.
                    if (dtos.Sum(h => h.AmtPaid) == 0M)
                    {
                        appError.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1366));
                    }
                } 
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in McsPaymentPlanServiceImpl.checkCancelQuarter():" + exception);
                throw new Exception("Exception in McsPaymentPlanServiceImpl.checkCancelQuarter():" + exception.Message, exception);
            }
            logger.debug("Exiting McsPaymentPlanServiceImpl.checkCancelQuarter()");
            return appError;
        }
        /// <summary>
        /// fetch  List<McsPaymentPlanDto>
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="flExpCcyy"></param>
        /// <param name="flExpMm"></param>
        /// <param name="flNbr"></param>
        /// <param name="supNbr"></param>
        /// <returns>Utility.Standard.Dto.Enterprise.List<McsPaymentPlanDto></returns>
        public List<McsPaymentPlanDto> getMcsPayPlanDateRangeLedger(int accountNbr, short flExpCcyy, short flExpMm, short flNbr, short supNbr, DateTime fromDate, DateTime toDate)
        {
            // Hands the date range to the DAO unchanged; whether its ends are inclusive is decided
            // there.
            logger.debug("Entering McsPaymentPlanServiceImpl.getMcsPayPlanDateRangeLedger()");
            List<McsPaymentPlanDto> dtos = null;
            try
            {
                dtos = _McsPaymentPlanDao.getMcsPayPlanDateRangeLedger(accountNbr, flExpCcyy, flExpMm, flNbr, supNbr, fromDate, toDate);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in McsPaymentPlanServiceImpl.getMcsPayPlanDateRangeLedger():" + exception);
                throw new Exception("Exception in McsPaymentPlanServiceImpl.getMcsPayPlanDateRangeLedger():" + exception.Message, exception);
            }
            logger.debug("Exiting McsPaymentPlanServiceImpl.getMcsPayPlanDateRangeLedger()");
            return dtos;
        }
        public List<McsPaymentPlanDto> getPaymentPlanDtosForInstallmentPaymentNotice(DateTime Rundate)
        {
            // Takes only a run date; the DAO decides which rows need a notice.
            logger.debug("Entering McsPaymentPlanServiceImpl.getPaymentPlanDtosForInstallmentPaymentNotice()");
            List<McsPaymentPlanDto> dtos = null;
            try
            {
                dtos = _McsPaymentPlanDao.getPaymentPlanDtosForInstallmentPaymentNotice(Rundate);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in McsPaymentPlanServiceImpl.getPaymentPlanDtosForInstallmentPaymentNotice():" + exception);
                throw new Exception("Exception in McsPaymentPlanServiceImpl.getPaymentPlanDtosForInstallmentPaymentNotice():" + exception.Message, exception);
            }
            logger.debug("Exiting McsPaymentPlanServiceImpl.getPaymentPlanDtosForInstallmentPaymentNotice()");
            return dtos;
        }

        public List<McsPaymentPlanDto> getMcsPayPlanForRefund(int accountNbr, short fltNbr = -1)
        {
            // fltNbr defaults to -1 when omitted and is passed through as is; how -1 is treated is
            // left to the DAO.
            logger.debug("Entering McsPaymentPlanServiceImpl.getMcsPayPlanForRefund()");
            List<McsPaymentPlanDto> dtos = null;
            try
            {
                dtos = _McsPaymentPlanDao.getMcsPayPlanForRefund(accountNbr, fltNbr);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in McsPaymentPlanServiceImpl.getMcsPayPlanForRefund():" + exception);
                throw new Exception("Exception in McsPaymentPlanServiceImpl.getMcsPayPlanForRefund():" + exception.Message, exception);
            }
            logger.debug("Exiting McsPaymentPlanServiceImpl.getMcsPayPlanForRefund()");
            return dtos;

        }

    }
}
