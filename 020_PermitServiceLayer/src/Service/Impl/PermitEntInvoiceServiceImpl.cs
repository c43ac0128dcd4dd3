/*
 * Service for enterprise invoices: creating one with a freshly drawn invoice number, reading and
 * updating one, marking a list with status P in memory, summing invoice amounts for an account and
 * listing SupType values for a cart. Most methods hand their input straight to the invoice DAO and
 * return its result, and failures are logged as fatal and rethrown. insertEntInvoice uses the DAO
 * held in a field since construction, while the other DAO-backed methods fetch the DAO from the
 * factory on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PermitDataLayer.Dao;
using GenUtil.Util;
using GenUtil.Dto.OO;
using GenUtil.Dto;
using GenUtil;


namespace PermitServiceLayer.Service.Impl
{
    public class PermitEntInvoiceServiceImpl : PermitEntInvoiceService
    {
        private static AppLogger logger = new AppLogger(typeof(PermitEntInvoiceServiceImpl));

        /// <summary>
        /// Set once in the constructor; only insertEntInvoice uses it.
        /// </summary>
        private PermitEntInvoiceDao entInvoiceDao;

        /// <summary> 
        ///	Default constructor 
        /// 
        ///  </summary>
        public PermitEntInvoiceServiceImpl()
        {
            entInvoiceDao = odowDaoFactory.getEntInvoiceDao();
        }

        /// <summary>
        /// Draws the next invoice number from the DAO, writes it into the DTO, then inserts the
        /// DTO, so the caller's DTO leaves with its invoice number set and the same number is
        /// returned. Numbering must come first because the DTO is inserted carrying that number.
        /// </summary>
        public int insertEntInvoice(PermitEntInvoiceDto entInvoiceDto)
        {
            logger.debug("Entering in  EntInvoiceServiceImpl.insertEntInvoice()");
            int invNo = 0;
            try
            {
                invNo = entInvoiceDao.getInvNo();
                entInvoiceDto.setInvoiceNo(invNo);
                entInvoiceDao.insertInv(entInvoiceDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching EntInvoiceServiceImpl().insertEntInvoice()-Data["
                                    + StringUtil.InvokeMethods(entInvoiceDto) + "]" + ex.Message, ex);
                // The BusinessException thrown here carries no message and no inner exception, so
                // the cause appears only in the fatal log entry.
                throw new BusinessException();
            }

            logger.debug("Ending EntInvoiceServiceImpl.insertEntInvoice()");
            return invNo;
        }

        public PermitEntInvoiceDto fetchInvDtls(int invNo)
        {
            logger.debug("Entering in  EntInvoiceServiceImpl.fetchInvDtls()");
            Dictionary<String, Object> paramValues = new Dictionary<string, object>();
            paramValues.Add("invNo", invNo);
            PermitEntInvoiceDto entInvoiceDto = null;

            try
            {
                entInvoiceDto = odowDaoFactory.getEntInvoiceDao().fetchInvDtls(invNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching EntInvoiceServiceImpl().fetchInvDtls()-Data["
                                    + StringUtil.GiveStringOfParas(paramValues) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching EntInvoiceServiceImpl.fetchInvDtls() from database." + ex.Message, ex);
            }

            logger.debug("Ending EntInvoiceServiceImpl.fetchInvDtls()");
            return entInvoiceDto;
        }

        /// <summary>
        /// Returns the DAO's Boolean from updateEntInv; the DTO's fields are logged through
        /// StringUtil.InvokeMethods on failure.
        /// </summary>
        public Boolean updateEntInv(PermitEntInvoiceDto entInvoiceDto)
        {
            logger.debug("Entering in  EntInvoiceServiceImpl.updateEntInv()");
            Boolean result;
            try
            {
                result = odowDaoFactory.getEntInvoiceDao().updateEntInv(entInvoiceDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching EntInvoiceServiceImpl().updateEntInv() -Data["
                                    + StringUtil.InvokeMethods(entInvoiceDto) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching EntInvoiceServiceImpl.updateEntInv() from database." + ex.Message, ex);
            }

            logger.debug("Ending EntInvoiceServiceImpl.updateEntInv()");

            return result;
        }

        /// <summary>
        /// Sets status P, the current time and the user id BatchUser on each DTO in the list; no
        /// DAO is called here. The result turns true once the loop ends, so an empty list also
        /// returns true, while a null list fails in the loop and is rethrown as a
        /// BusinessException.
        /// </summary>
        public Boolean UpdateEntInvoice(List<PermitEntInvoiceDto> InvoiceDtoList)
        {
            logger.debug("Entering in  EntInvoiceServiceImpl.UpdateEntInvoice()");
            Boolean result = false;
            try
            {
                foreach (PermitEntInvoiceDto invoiceDto in InvoiceDtoList)
                {
                    invoiceDto.setInvoiceStatus("P");
                    invoiceDto.setLastUpdTs(DateTime.Now);
                    invoiceDto.setLastUpdUserId("BatchUser");
                }
                result = true;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching EntInvoiceServiceImpl().UpdateEntInvoice() -Data["
                                    + StringUtil.InvokeMethods(InvoiceDtoList) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching EntInvoiceServiceImpl.UpdateEntInvoice() from database." + ex.Message, ex);
            }

            logger.debug("Ending EntInvoiceServiceImpl.UpdateEntInvoice()");
            return result;
        }



        /// <summary>
        /// Passes the account number and the status array to the DAO and returns its total; the 0
        /// default never reaches the caller on failure because the catch always throws.
        /// </summary>
        public Decimal getTotalInvoiceAmt(int accountNbr, String[] supStatuses)
        {
            logger.debug("Entering EntInvoiceServiceImpl.getTotalInvoiceAmt()");
            Dictionary<String, Object> paramValues = new Dictionary<string, object>();
            paramValues.Add("accountNbr", accountNbr);
            paramValues.Add("supStatuses", supStatuses);

            Decimal totalInvoiceAmt = 0;
            try
            {
                totalInvoiceAmt = odowDaoFactory.getEntInvoiceDao().getTotalInvoiceAmt(accountNbr, supStatuses);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntInvoiceServiceImpl.getTotalInvoiceAmt()-Data["
                                    + StringUtil.GiveStringOfParas(paramValues) + "]" + ex.Message, ex);
                throw new BusinessException("Exception in EntInvoiceServiceImpl.getTotalInvoiceAmt():" + ex.Message, ex);
            }

            logger.debug("Exiting EntInvoiceServiceImpl.getTotalInvoiceAmt()");
            return totalInvoiceAmt;
        }

        /// <summary>
        /// To Get the SupType List from CartId
        /// </summary>
        /// <param name="cartId"></param>
        /// <returns></returns>
        public List<String> getSupTypeListFromCartId(int cartId)
        {
            // This empty list is either replaced by the DAO's result or abandoned when the catch
            // throws, so it is never returned as is.
            List<String> supTypelist = new List<String>();
            try
            {
                supTypelist = odowDaoFactory.getEntInvoiceDao().getSupTypeListFromCartId(cartId);
            }
            catch (Exception ex)
            {
                logger.fatal(" Exception in PaymentServiceImpl.getMvInvoiceDtosGivenCartId(): ", ex);
                // Failures here are rethrown as a plain Exception rather than a BusinessException.
                throw new Exception("Exception in PaymentServiceImpl.getMvInvoiceDtosGivenCartId(): " + ex.Message, ex);
            }
            return supTypelist;
        }

    }
}
