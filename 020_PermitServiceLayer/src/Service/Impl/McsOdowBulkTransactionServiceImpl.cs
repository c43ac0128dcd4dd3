/*
 * Provides a service layer over bulk-transaction records: it inserts one, deletes one by a
 * six-part source key, reads a list of DTOs by source key, reads one DTO by destination key, and
 * reads a raw DataSet by source key. The constructor fetches a single DAO from odowDaoFactory and
 * stores it; every later method uses that stored DAO. Each method follows the same path: it writes
 * a debug entry line, makes one DAO call inside try, and writes a debug exit line. On any
 * exception it logs at fatal level, with the key values where it has them, and throws a
 * BusinessException that wraps the original.
 */
using GenUtil;
using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitDataLayer.Dao;
using System;
using System.Collections.Generic;
using System.Data;

namespace PermitServiceLayer.Service.Impl
{
    /// <summary>
    /// Implements McsOdowBulkTransactionService by passing each call to one cached DAO; apart from
    /// the logger, the DAO field is its only state.
    /// </summary>
    public class McsOdowBulkTransactionServiceImpl : McsOdowBulkTransactionService
    {
        #region Member Variables

        /// <summary>
        /// Set once in the constructor and never reassigned, so every call on one service instance
        /// goes to the same DAO object.
        /// </summary>
        private McsOdowBulkTransactionDao mcsOdowBulkTransactionDao;
        /// <summary>
        /// Static, so one logger is shared by all instances of this service.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsOdowBulkTransactionServiceImpl));

        #endregion Member Variables

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public McsOdowBulkTransactionServiceImpl()
        {
            // Runs at construction, so the factory must already be usable when the service is
            // created; if this call throws, the service object is never built.
            mcsOdowBulkTransactionDao = odowDaoFactory.getMcsOdowBulkTransactionDao();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        ///     Insert MCS Odow Bulk transaction
        /// </summary>
        /// <param name="mcsOdowBulkTransactionDto">MCS Odow Bulk transaction dto</param>
        public void insertMcsOdowBulkTransaction(McsOdowBulkTransactionDto mcsOdowBulkTransactionDto)
        {
            logger.debug("Entering McsOdowBulkTransactionServiceImpl.insertMcsOdowBulkTransaction()");

            // Any Exception type is caught here, not only database ones, so callers see
            // BusinessException for every failure of the DAO call.
            try {
                mcsOdowBulkTransactionDao.insertMcsOdowBulkTransaction(mcsOdowBulkTransactionDto);
            } catch (Exception exp) {
                // The exception message is appended right after the method name with no separator,
                // and the exception object is passed too so the logger can record it.
                logger.fatal("Exception while fetching McsOdowBulkTransactionServiceImpl.insertMcsOdowBulkTransaction()"
                    + exp.Message, exp);
                // Concatenating exp.GetBaseException() calls its ToString(), so the message holds
                // the innermost exception's type, message and stack trace; the original exception
                // stays reachable as the inner exception.
                throw new BusinessException("Exception while fetching McsOdowBulkTransactionServiceImpl.insertMcsOdowBulkTransaction() from database."
                    + exp.GetBaseException(), exp);
            }
            // Reached only when the insert did not throw, so an entry line with no matching ending
            // line in the debug log marks a failed call.
            logger.debug("Ending McsOdowBulkTransactionServiceImpl.insertMcsOdowBulkTransaction()");
        }

        /// <summary>
        ///     Delete MCS Odow Bulk Transaction
        /// </summary>
        /// <param name="sourceAccountNumber">account number</param>
        /// <param name="sourcePermitCd">source permit code</param>
        /// <param name="sourcePermitCcyy">Source permit ccyy</param>
        /// <param name="sourceSeqNbr">source sequence number</param>
        /// <param name="sourceSupNbr">source supplemental number</param>
        /// <param name="sourcePermitMm">source permit month</param>
        public void deleteMcsOdowBulkTransaction(int sourceAccountNumber, string sourcePermitCd, short sourcePermitCcyy, int sourceSeqNbr, short sourceSupNbr, short sourcePermitMm)
        {
            logger.debug("Entering McsOdowBulkTransactionServiceImpl.deleteMcsOdowBulkTransaction()");

            try {
                // Arguments are passed in the order received, supplemental number before month;
                // the get methods take month before supplemental number, so a caller switching
                // between them must not swap these two shorts.
                mcsOdowBulkTransactionDao.deleteMcsOdowBulkTransactionDto(sourceAccountNumber, sourcePermitCd, sourcePermitCcyy, sourceSeqNbr, sourceSupNbr, sourcePermitMm);
            } catch (Exception exp) {
                // The key values are collected only on the failure path, so a successful delete
                // allocates no dictionary; GiveStringOfParas turns them into the text placed
                // inside -Data[...].
                Dictionary<string, Object> parameters = new Dictionary<string, object>();
                parameters.Add("sourceAccountNumber", sourceAccountNumber);
                parameters.Add("sourcePermitCd", sourcePermitCd);
                parameters.Add("sourcePermitCcyy", sourcePermitCcyy);
                parameters.Add("sourceSeqNbr", sourceSeqNbr);
                parameters.Add("sourceSupNbr", sourceSupNbr);
                parameters.Add("sourcePermitMm", sourcePermitMm);
                logger.fatal("Exception while fetching McsOdowBulkTransactionServiceImpl.deleteMcsOdowBulkTransaction()"
                                    + "-Data[" + StringUtil.GiveStringOfParas(parameters) + "]" + exp.Message, exp);
                throw new BusinessException("Exception while fetching McsOdowBulkTransactionServiceImpl.deleteMcsOdowBulkTransaction() from database."
                    + exp.GetBaseException(), exp);
            }
            // Written only after a successful delete, recording which key was removed; each value
            // directly follows its label with no separator, e.g. account 1234 logs as
            // "sourceAccountNumber1234".
            logger.info($"sourceAccountNumber{sourceAccountNumber} sourcePermitCd{sourcePermitCd} sourcePermitCcyy{sourcePermitCcyy} sourceSeqNbr{sourceSeqNbr} sourceSupNbr{sourceSupNbr} sourcePermitMm{sourcePermitMm}");
            logger.debug("Ending McsOdowBulkTransactionServiceImpl.deleteMcsOdowBulkTransaction()");
        }

        /// <summary>
        ///     Get MCS Odow Bulk transaction Dto list
        /// </summary>
        /// <param name="srcAccountNo">src account number</param>
        /// <param name="srcPermitCode">src permit code</param>
        /// <param name="srcYear">src year</param>
        /// <param name="srcSeqNo">src sequence number</param>
        /// <param name="srcPermitMm">src permit month</param>
        /// <param name="srcSupNo">src supplement number</param>
        /// <returns>McsOdowBulkTransaction Dto list</returns>
        public List<McsOdowBulkTransactionDto> getMcsOdowBulkTransactionDtoBySource(int srcAccountNo, string srcPermitCode, int srcYear, int srcSeqNo, short srcPermitMm, short srcSupNo)
        {
            logger.debug("Entering McsOdowBulkTransactionServiceImpl.getMcsOdowBulkTransactionDtoBySource()");
            // The null start value is never returned by itself: it is replaced by the DAO result
            // or the catch throws, so the caller gets exactly what the DAO returned.
            List<McsOdowBulkTransactionDto> mcsOdowBulkTransactionDtos = null;
            try {
                mcsOdowBulkTransactionDtos = mcsOdowBulkTransactionDao.getMcsOdowBulkTransactionDtoBySource(srcAccountNo, srcPermitCode, srcYear, srcSeqNo, srcPermitMm, srcSupNo);
            } catch (Exception exp) {
                Dictionary<string, Object> parameters = new Dictionary<string, object>();
                // The log keys use lowercase names that differ from the parameter names, e.g.
                // srcYear is logged as "permitccyy" and srcSupNo as "supplementno".
                parameters.Add("accountNo", srcAccountNo);
                parameters.Add("permitcode", srcPermitCode);
                parameters.Add("permitccyy", srcYear);
                parameters.Add("sequenceno", srcSeqNo);
                parameters.Add("permitmm", srcPermitMm);
                parameters.Add("supplementno", srcSupNo);
                logger.fatal("Exception while fetching McsOdowBulkTransactionServiceImpl.getMcsOdowBulkTransactionDtoBySource() -Data["
                    + StringUtil.GiveStringOfParas(parameters) + "]" + exp.Message, exp);
                // This uses exp.Message rather than GetBaseException(), so the text holds only the
                // outer message; nested causes stay available through the wrapped inner exception.
                throw new BusinessException("Exception while fetching McsOdowBulkTransactionServiceImpl.getMcsOdowBulkTransactionDtoBySource() from database."
                    + exp.Message, exp);
            }
            logger.debug("Exiting McsOdowBulkTransactionServiceImpl.getMcsOdowBulkTransactionDtoBySource()");

            return mcsOdowBulkTransactionDtos;
        }

        /// <summary>
        ///     Get MCS Odow Bulk transaction Dto
        /// </summary>
        /// <param name="accountNo">account number</param>
        /// <param name="permitCode">permit code</param>
        /// <param name="year">year</param>
        /// <param name="seqNo">sequence number</param>
        /// <param name="permitMm">permit month</param>
        /// <param name="supNo">supplement number</param>
        /// <returns>McsOdowBulkTransaction Dto</returns>
        public McsOdowBulkTransactionDto getMcsOdowBulkTransactionDtoByDestination(int accountNo, string permitCode, int year, int seqNo, short permitMm, short supNo)
        {
            logger.debug("Entering McsOdowBulkTransactionServiceImpl.getMcsOdowBulkTransactionDtoByDestination()");
            // Same pattern as the source lookup, but it returns a single DTO for the destination
            // key; the result is whatever the DAO hands back.
            McsOdowBulkTransactionDto mcsOdowBulkTransactionDto = null;
            try {
                mcsOdowBulkTransactionDto = mcsOdowBulkTransactionDao.getMcsOdowBulkTransactionDtoByDestination(accountNo, permitCode, year, seqNo, permitMm, supNo);
            } catch (Exception exp) {
                Dictionary<string, Object> parameters = new Dictionary<string, object>();
                parameters.Add("accountNo", accountNo);
                parameters.Add("permitcode", permitCode);
                parameters.Add("permitccyy", year);
                parameters.Add("sequenceno", seqNo);
                parameters.Add("permitmm", permitMm);
                parameters.Add("supplementno", supNo);
                logger.fatal("Exception while fetching McsOdowBulkTransactionServiceImpl.getMcsOdowBulkTransactionDtoByDestination() -Data["
                    + StringUtil.GiveStringOfParas(parameters) + "]" + exp.Message, exp);
                throw new BusinessException("Exception while fetching McsOdowBulkTransactionServiceImpl.getMcsOdowBulkTransactionDtoByDestination() from database."
                    + exp.Message, exp);
            }
            logger.debug("Exiting McsOdowBulkTransactionServiceImpl.getMcsOdowBulkTransactionDtoByDestination()");

            return mcsOdowBulkTransactionDto;
        }

        /// <summary>
        ///     Gets the bulk transaction by source.
        /// </summary>
        /// <param name="sourceAccountNumber">The source account number.</param>
        /// <param name="sourcePermitCd">The source permit cd.</param>
        /// <param name="sourcePermitCcyy">The source permit ccyy.</param>
        /// <param name="sourceSeqNbr">The source sequence NBR.</param>
        /// <param name="sourcePermitMm">The source permit mm.</param>
        /// <param name="sourceSupNbr">The source supplement.</param>
        /// <returns>bulk transaction</returns>
        public DataSet getBulkTransactionBySource(int sourceAccountNumber, string sourcePermitCd, int sourcePermitCcyy, int sourceSeqNbr, short sourcePermitMm, short sourceSupNbr)
        {
            logger.debug("Entering McsOdowBulkTransactionServiceImpl.getBulkTransactionBySource()");
            DataSet ds = null;
            try {
                // The DataSet comes straight from the DAO with no conversion to DTOs, so its
                // tables and columns are set by the DAO query.
                ds = mcsOdowBulkTransactionDao.getBulkTransactionBySource(sourceAccountNumber, sourcePermitCd, sourcePermitCcyy, sourceSeqNbr, sourcePermitMm, sourceSupNbr);
            } catch (Exception exp) {
                Dictionary<string, Object> parameters = new Dictionary<string, object>();
                parameters.Add("sourceAccountNumber", sourceAccountNumber);
                parameters.Add("sourcePermitCd", sourcePermitCd);
                parameters.Add("sourcePermitCcyy", sourcePermitCcyy);
                // Here the month is logged before the sequence number, the reverse of the argument
                // order; this changes only the log text, not the DAO call.
                parameters.Add("sourcePermitMm", sourcePermitMm);
                parameters.Add("sourceSeqNbr", sourceSeqNbr);
                parameters.Add("sourceSupNbr", sourceSupNbr);
                logger.fatal("Exception while fetching McsOdowBulkTransactionServiceImpl.getBulkTransactionBySource() -Data["
                    + StringUtil.GiveStringOfParas(parameters) + "]" + exp.Message, exp);
                throw new BusinessException("Exception while fetching McsOdowBulkTransactionServiceImpl.getBulkTransactionBySource() from database."
                    + exp.Message, exp);
            }
            logger.debug("Exiting McsOdowBulkTransactionServiceImpl.getBulkTransactionBySource()");

            return ds;
        }

        #endregion Methods
    }
}
