/*
 * Adds a supplement to a fleet's next renewal year and copies the current supplement's vehicles
 * into it, and separately decides whether a vehicle supplement's documents count as collected. The
 * renewal path looks up the next-year supplement, builds a session context aimed at it, then calls
 * the supplement and vehicle command services inside one transaction that commits only when the
 * vehicle copy reports success.
 */
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using System;
using System.Transactions;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Util
{
    public partial class CredencialAssignment
    {

        /// <summary>
        /// Static, so one logger is shared by every instance of the class.
        /// </summary>
        public static AppLogger logger = new AppLogger(typeof(CredencialAssignment));
        public AppErrors createAddSupplementToRenewalYear(SupplementDto supplementDto, SessionContext irpSessionContext)
        {
            logger.debug("Entering in -- CredencialAssignment.createAddSupplementToRenewalYear()");
            // Stays null when no next-year supplement exists, so that case returns null without
            // doing any work.
            AppErrors appErrors = null;
            SupplementDto resultingSupplementDto = _supplementDao.getNextYearRenewalSupplement(supplementDto.AccountNbr,
                supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm);
            if (resultingSupplementDto != null)
            {
                // The setters act on a new context built from the caller's, so irpSessionContext
                // itself is not changed by the calls below.
                SessionContext modifiedIrpSessionContext = new SessionContext(irpSessionContext);
                modifiedIrpSessionContext.setAccountNumber(resultingSupplementDto.getAccountNbr());
                modifiedIrpSessionContext.setFleetNumber(resultingSupplementDto.getFltNbr());
                modifiedIrpSessionContext.setFleetExpCcYy(resultingSupplementDto.getFltExpCcYy());
                modifiedIrpSessionContext.setFleetExpMm(resultingSupplementDto.getFltExpMm());
                modifiedIrpSessionContext.setSupplementNbr(resultingSupplementDto.getSuppNbr());
                modifiedIrpSessionContext.setSessionNbr(irpSessionContext.getSessionNbr());

                modifiedIrpSessionContext.setTransectionId(irpSessionContext.getTransectionId());

                // The source supplement's type and its year, month and number are kept next to the
                // renewal-year target set above.
                modifiedIrpSessionContext.setIrpFunction(supplementDto.getSuppTypeInd());
                modifiedIrpSessionContext.setOldFleetExpCcYy(supplementDto.getFltExpCcYy());
                modifiedIrpSessionContext.setOldFleetExpMm(supplementDto.getFltExpMm());
                modifiedIrpSessionContext.setOldSupplementNbr(supplementDto.getSuppNbr());
                bool successfullyCopied = false;

                TransactionOptions txOptions = new TransactionOptions();
                txOptions.IsolationLevel = IsolationLevel.ReadCommitted;
                // TimeSpan takes hours, minutes and seconds, so a setting of 5 gives a five-minute
                // timeout.
                txOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
                try
                {
                    // Required joins an ambient transaction if one exists, otherwise it starts a
                    // new one.
                    using (TransactionScope txScope = new TransactionScope(TransactionScopeOption.Required, txOptions))
                    {

                        // If MailingMethodF is null, take it from the supplement
                        modifiedIrpSessionContext.MailingMethodF = modifiedIrpSessionContext.MailingMethodF == null ? supplementDto.MailF : modifiedIrpSessionContext.MailingMethodF;

                        DateTime effDate = resultingSupplementDto.SuppEffDate;
                        _iVehicleSupplementCommandSevice.newSupplement(modifiedIrpSessionContext, effDate, modifiedIrpSessionContext.IPAddress);

                        // Errors are returned, while successfullyCopied is set through the ref
                        // argument.
                        appErrors = _IVehicleCommandService.copyVehicleToRenewalYear(modifiedIrpSessionContext, ref successfullyCopied, modifiedIrpSessionContext.IPAddress);

                        // Without Complete the scope ends uncommitted, so the transaction aborts.
                        if (successfullyCopied)
                            txScope.Complete();
                        else
                            txScope.Dispose();
                    }
                }
                catch (Exception e)
                {
                    // Logs the message and stack trace, then rethrows wrapped with the original as
                    // the inner exception.
                    logger.fatal("Exception occurred into CredencialAssignment.createAddSupplementToRenewalYear(): Message:"
                            + e.Message + ", StackTrace:" + e.StackTrace);
                    throw new Exception(
                            "Exception occurred into CredencialAssignment.createAddSupplementToRenewalYear(): Message:"
                                    + e.Message, e);
                }
            }

            logger.debug("Exiting from -- CredencialAssignment.createAddSupplementToRenewalYear()");
            // Holds whatever the vehicle copy returned, or null when no renewal supplement was
            // found.
            return appErrors;
        }

        /// <summary>
        /// To define when Supplement document is collected and we need to print sticker
        /// </summary>
        /// <discussion>
        /// Document is marked as 'Collected' if MCS150 and FedVehUseTax has value 'C', 'S', or 'N'
        /// </discussion>

        public bool IsDocumentCollected(VehicleSupplementDto temp)
        {
            bool result = false;
            if (temp == null)
                return false;
            // The tax flag is tested first and the MCS150 flag only if it passes,
            // case-insensitively; for example, a tax flag of "s" and an MCS150 flag of "X" gives
            // false.
            if (StringUtil.equalsIgnoreCaseOr(temp.getFedVehUseTaxF(), "C", "S", "N"))
            {
                if (StringUtil.equalsIgnoreCaseOr(temp.getMcs150F(), "C", "S", "N"))
                {
                    result = true;
                }
            }
            return result;
        }
    }
}
