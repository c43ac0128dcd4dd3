/*
 * Forwards fee-driver data calls from ONMCSFeeDriverDAOSql to the static MCSFeeDriverDAOSql.dao.
 * Every argument is passed through unchanged and whatever that object returns is handed back. No
 * method here opens a connection, builds a query, catches an exception or changes a result, so
 * results, side effects and failures are exactly those of the shared instance. Each method reads
 * MCSFeeDriverDAOSql.dao at the moment it runs, so whatever it holds then receives the call. All
 * members are virtual, so a subclass can override any single call and leave the rest forwarding.
 */
using System;
using System.Collections.Generic;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.log;
using Fees.com.welvidex.feecalc.busobj;

namespace com.welvidex.feecalc.dao
{
    /// <summary>
    /// The members of MCSFeeDriverDAO that this copy of the DAO does not hold itself. It reads the
    /// same tables as MCSFeeDriverDAOSql, so these calls go to that DAO's shared instance.
    /// </summary>
    public partial class ONMCSFeeDriverDAOSql
    {
        /// <summary>
        /// Takes fleet number and expiry year and month as short, while most methods here take int.
        /// Callers holding int values must narrow them, and values outside the short range cannot
        /// be passed.
        /// </summary>
        public virtual bool checkVehicleDeletedInBaseSupplement(int accountNbr, short fltNbr, short fltExpYear, short fltExpMn, int vehId)
        {
            // MCSFeeDriverDAOSql.dao is dereferenced on every call with no null check. It must be
            // set before any method in this class is used; if it is null, the call throws
            // NullReferenceException before any data is read.
            return MCSFeeDriverDAOSql.dao.checkVehicleDeletedInBaseSupplement(accountNbr, fltNbr, fltExpYear, fltExpMn, vehId);
        }

        /// <summary>
        /// The order here is month before year (expMM, expCCYY), while most methods in this class
        /// take year then month. Both are int, so a swapped pair still compiles and reaches the
        /// target with the values exchanged, for example 6 and 2024 arriving as 2024 and 6.
        /// </summary>
        public virtual FleetBase fetchFleetDtoPreviousYear(int accNbr, int fltNbr, int expMM, int expCCYY)
        {
            return MCSFeeDriverDAOSql.dao.fetchFleetDtoPreviousYear(accNbr, fltNbr, expMM, expCCYY);
        }

        /// <summary>
        /// Most remaining methods share the positional key account, fleet, expiry year, expiry
        /// month, supplement number. Because they are forwarded by position, a caller that
        /// transposes two of these ints gets no compile error.
        /// </summary>
        public virtual DateTime getBaseJurFeeCompDate(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr)
        {
            return MCSFeeDriverDAOSql.dao.getBaseJurFeeCompDate(accountNo, fleetNo, flExpYear, flExpMonth, supNbr);
        }

        /// <summary>
        /// The Dictionary returned is the same reference the shared DAO returned; this method adds
        /// no copy. Any change a caller makes to it is made to that object.
        /// </summary>
        public virtual Dictionary<string, decimal> getBaseVehFeeDistributed(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            return MCSFeeDriverDAOSql.dao.getBaseVehFeeDistributed(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId);
        }

        /// <summary>
        /// Error-correction variants take the same key as their plain counterpart plus a trailing
        /// corUid, forwarded in the same final position.
        /// </summary>
        public virtual Dictionary<string, decimal> getBaseVehFeeErrorCorrectionDistributed(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            return MCSFeeDriverDAOSql.dao.getBaseVehFeeErrorCorrectionDistributed(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid);
        }

        /// <summary>
        /// The caller's Query object is handed over as the same reference, together with vehId as a
        /// string rather than the int used by most methods here.
        /// </summary>
        public virtual decimal getCityTaxRate(Query query, string vehId)
        {
            return MCSFeeDriverDAOSql.dao.getCityTaxRate(query, vehId);
        }

        /// <summary>
        /// Returns a single decimal. The Distributed variant below takes the same key but returns a
        /// Dictionary of named amounts.
        /// </summary>
        public virtual decimal getCountyCreditVehSup(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            return MCSFeeDriverDAOSql.dao.getCountyCreditVehSup(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId);
        }

        public virtual Dictionary<string, decimal> getCountyCreditVehSupDistributed(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            return MCSFeeDriverDAOSql.dao.getCountyCreditVehSupDistributed(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId);
        }

        public virtual decimal getCountyCreditVehSupForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            return MCSFeeDriverDAOSql.dao.getCountyCreditVehSupForErrorCorrection(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid);
        }

        public virtual Dictionary<string, decimal> getCountyCreditVehSupForErrorCorrectionDistributed(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            return MCSFeeDriverDAOSql.dao.getCountyCreditVehSupForErrorCorrectionDistributed(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid);
        }

        public virtual DateTime getCountyPlateExpDate(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            return MCSFeeDriverDAOSql.dao.getCountyPlateExpDate(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId);
        }

        public virtual DateTime getCountyPlateExpDateForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            return MCSFeeDriverDAOSql.dao.getCountyPlateExpDateForErrorCorrection(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid);
        }

        public virtual decimal getCountyStateCreditVehSup(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            return MCSFeeDriverDAOSql.dao.getCountyStateCreditVehSup(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId);
        }

        public virtual decimal getCountyStateCreditVehSupForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            return MCSFeeDriverDAOSql.dao.getCountyStateCreditVehSupForErrorCorrection(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid);
        }

        /// <summary>
        /// Keyed only by the tax district id, with no account, fleet or supplement arguments.
        /// </summary>
        public virtual decimal getDistrictTax(int taxDistrictId)
        {
            return MCSFeeDriverDAOSql.dao.getDistrictTax(taxDistrictId);
        }

        /// <summary>
        /// Takes the fleet key without a supplement number.
        /// </summary>
        public virtual String getFleetPhyAddrCounty(int accountNo, int fleetNo, int flExpYear, int flExpMonth)
        {
            return MCSFeeDriverDAOSql.dao.getFleetPhyAddrCounty(accountNo, fleetNo, flExpYear, flExpMonth);
        }

        /// <summary>
        /// Returns the VehicleCredit reference produced by the shared DAO; no instance is created
        /// here.
        /// </summary>
        public virtual VehicleCredit getInternalCreditAmount(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            return MCSFeeDriverDAOSql.dao.getInternalCreditAmount(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId);
        }

        public virtual VehicleCredit getInternalCreditAmountForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            return MCSFeeDriverDAOSql.dao.getInternalCreditAmountForErrorCorrection(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid);
        }

        /// <summary>
        /// Uses the same year-then-month order as the majority of methods, under the names
        /// fleetExpiryCCYY and fleetExpiryMonth.
        /// </summary>
        public virtual decimal getMlgDetails(int accountNbr, int fleetNbr, int fleetExpiryCCYY, int fleetExpiryMonth, int supplementNbr)
        {
            return MCSFeeDriverDAOSql.dao.getMlgDetails(accountNbr, fleetNbr, fleetExpiryCCYY, fleetExpiryMonth, supplementNbr);
        }

        /// <summary>
        /// Returns a Dictionary&lt;string, object&gt;, so callers must cast each value to its
        /// expected type.
        /// </summary>
        public virtual Dictionary<string, object> getOldBillReceiptDate(Query query, string vehId)
        {
            return MCSFeeDriverDAOSql.dao.getOldBillReceiptDate(query, vehId);
        }

        /// <summary>
        /// Passes oldFleetBase through as the same reference, alongside the Query and an int
        /// vehicle id.
        /// </summary>
        public virtual VehicleBase getOldVehicleWeight_RWC_CVF(Query query, FleetBase oldFleetBase, int vehId)
        {
            return MCSFeeDriverDAOSql.dao.getOldVehicleWeight_RWC_CVF(query, oldFleetBase, vehId);
        }

        public virtual decimal getPermitCreditVehSup(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            return MCSFeeDriverDAOSql.dao.getPermitCreditVehSup(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId);
        }

        public virtual Dictionary<string, decimal> getPermitCreditVehSupDictionary(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            return MCSFeeDriverDAOSql.dao.getPermitCreditVehSupDictionary(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId);
        }

        public virtual Dictionary<string, decimal> getPermitCreditVehSupDictionaryForErroCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            return MCSFeeDriverDAOSql.dao.getPermitCreditVehSupDictionaryForErroCorrection(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid);
        }

        public virtual decimal getPermitCreditVehSupForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            return MCSFeeDriverDAOSql.dao.getPermitCreditVehSupForErrorCorrection(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid);
        }

        /// <summary>
        /// Keyed only by account and expiry year; the bool comes straight from the shared DAO.
        /// </summary>
        public virtual bool getPowerUnitsWeight(int accountNo, int flExpYear)
        {
            return MCSFeeDriverDAOSql.dao.getPowerUnitsWeight(accountNo, flExpYear);
        }

        /// <summary>
        /// Mixes a Query with the full key and a string vehId.
        /// </summary>
        public virtual decimal getPrevSuppBaseVehFee(Query query, int accountNbr, int fleetNbr, int fleetExpiryCCYY, int fleetExpiryMonth, int supplementNbr, string vehId, out List<object> lstPrevSupVehEffExpDt)
        {
            // Forwarding with out lets the shared DAO assign lstPrevSupVehEffExpDt directly into
            // the caller's variable. C# requires it to be assigned whenever the call returns
            // normally; if the call throws, the caller gets no usable value.
            return MCSFeeDriverDAOSql.dao.getPrevSuppBaseVehFee(query, accountNbr, fleetNbr, fleetExpiryCCYY, fleetExpiryMonth, supplementNbr, vehId, out lstPrevSupVehEffExpDt);
        }

        public virtual decimal getPrevSuppVehCreditConsumed(int accountNbr, int fleetNbr, int fleetExpiryCCYY, int fleetExpiryMonth, int supplementNbr, string vehId)
        {
            return MCSFeeDriverDAOSql.dao.getPrevSuppVehCreditConsumed(accountNbr, fleetNbr, fleetExpiryCCYY, fleetExpiryMonth, supplementNbr, vehId);
        }

        /// <summary>
        /// baseJuris is forwarded as the last argument. The VINCorrection variant below takes the
        /// same key without it and returns the same List&lt;double&gt; shape.
        /// </summary>
        public virtual List<double> getPreviousSupplementCMVFees(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, string baseJuris)
        {
            return MCSFeeDriverDAOSql.dao.getPreviousSupplementCMVFees(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, baseJuris);
        }

        public virtual List<double> getPreviousSupplementCMVFeesVINCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            return MCSFeeDriverDAOSql.dao.getPreviousSupplementCMVFeesVINCorrection(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId);
        }

        /// <summary>
        /// The StatePlate methods mirror the county and permit ones: a plain key and a
        /// corUid-extended error-correction form.
        /// </summary>
        public virtual decimal getStatePlateCreditVehSup(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            return MCSFeeDriverDAOSql.dao.getStatePlateCreditVehSup(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId);
        }

        public virtual decimal getStatePlateCreditVehSupForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            return MCSFeeDriverDAOSql.dao.getStatePlateCreditVehSupForErrorCorrection(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid);
        }

        public virtual decimal getTotalVehFees(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            return MCSFeeDriverDAOSql.dao.getTotalVehFees(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId);
        }

        public virtual decimal getTotalVehFeesForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            return MCSFeeDriverDAOSql.dao.getTotalVehFeesForErrorCorrection(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid);
        }

        public virtual decimal getTotalVehFeesForErrorCorrectionStatePlate(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            return MCSFeeDriverDAOSql.dao.getTotalVehFeesForErrorCorrectionStatePlate(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid);
        }

        public virtual decimal getTotalVehFeesStatePlate(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            return MCSFeeDriverDAOSql.dao.getTotalVehFeesStatePlate(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId);
        }

        public virtual decimal getTotalVehRegFees2(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            return MCSFeeDriverDAOSql.dao.getTotalVehRegFees2(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId);
        }

        public virtual decimal getTotalVehRegFees2ForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            return MCSFeeDriverDAOSql.dao.getTotalVehRegFees2ForErrorCorrection(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid);
        }

        /// <summary>
        /// This Query-based overload returns one Dictionary. The overload below, keyed by expiry
        /// year, vehicle id and owner number, returns a List of them. The compiler picks between
        /// them from the argument types.
        /// </summary>
        public virtual Dictionary<string, object> getVehInfoWhenAdded(Query query, string vehId)
        {
            return MCSFeeDriverDAOSql.dao.getVehInfoWhenAdded(query, vehId);
        }

        public virtual List<Dictionary<string, object>> getVehInfoWhenAdded(int flExpYear, string vehId, string vehOwnerNbr)
        {
            return MCSFeeDriverDAOSql.dao.getVehInfoWhenAdded(flExpYear, vehId, vehOwnerNbr);
        }

        /// <summary>
        /// Uses snake_case parameter names but keeps the usual order: account, fleet, expiry year,
        /// expiry month, supplement, vehicle.
        /// </summary>
        public virtual Dictionary<string, object> getVehInfoWhenDeleted(int account_nbr, int fl_Nbr, int fl_exp_year, int fl_exp_mm, int sup_nbr, string veh_id)
        {
            return MCSFeeDriverDAOSql.dao.getVehInfoWhenDeleted(account_nbr, fl_Nbr, fl_exp_year, fl_exp_mm, sup_nbr, veh_id);
        }

        /// <summary>
        /// A void write that passes adminFeeType, amountToUpdate and userId after the key. Nothing
        /// here groups it with other writes, so any commit or rollback behaviour is entirely the
        /// shared DAO's.
        /// </summary>
        public virtual void insertIntoSuppFee(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, String adminFeeType, decimal amountToUpdate, String userId)
        {
            MCSFeeDriverDAOSql.dao.insertIntoSuppFee(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, adminFeeType, amountToUpdate, userId);
        }

        /// <summary>
        /// Takes expiry year without a month, and omits the supplement number.
        /// </summary>
        public virtual bool isPaidSupplementFoundForVehicle(int accountNbr, int fltNbr, int fltExpYear, int vehId)
        {
            return MCSFeeDriverDAOSql.dao.isPaidSupplementFoundForVehicle(accountNbr, fltNbr, fltExpYear, vehId);
        }

        public virtual bool isTitleChanged(Query query, string vehId)
        {
            return MCSFeeDriverDAOSql.dao.isTitleChanged(query, vehId);
        }

        /// <summary>
        /// Same short-typed parameters and argument order as checkVehicleDeletedInBaseSupplement.
        /// </summary>
        public virtual bool isVehicleDeleted(int accountNbr, short fltNbr, short fltExpYear, short fltExpMn, int vehId)
        {
            return MCSFeeDriverDAOSql.dao.isVehicleDeleted(accountNbr, fltNbr, fltExpYear, fltExpMn, vehId);
        }

        /// <summary>
        /// Passes the VehicleFeeBaseRecord reference through and returns the shared DAO's int
        /// result unchanged.
        /// </summary>
        public virtual int logVehicleCorBaseFee(VehicleFeeBaseRecord record)
        {
            return MCSFeeDriverDAOSql.dao.logVehicleCorBaseFee(record);
        }

        /// <summary>
        /// Applies one decimal amount for the given vehicle and supplement.
        /// </summary>
        public virtual void updateInternalCreditAmount(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate)
        {
            MCSFeeDriverDAOSql.dao.updateInternalCreditAmount(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, amountToUpdate);
        }

        /// <summary>
        /// originalCredit is optional. C# binds an optional parameter's default at the call site
        /// from the declared type used. A caller going through this class gets this declaration's
        /// 0, which is then passed on explicitly, so the target's own default never applies on this
        /// path.
        /// </summary>
        public virtual void updateVehSuppForExternalCredit(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate, decimal originalCredit = 0)
        {
            MCSFeeDriverDAOSql.dao.updateVehSuppForExternalCredit(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, amountToUpdate, originalCredit);
        }

        /// <summary>
        /// Takes a Dictionary of amounts instead of one decimal and forwards the same reference.
        /// </summary>
        public virtual void updateVehSuppForExternalCreditDistributed(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, Dictionary<string, decimal> amountsToUpdate)
        {
            MCSFeeDriverDAOSql.dao.updateVehSuppForExternalCreditDistributed(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, amountsToUpdate);
        }

        /// <summary>
        /// corUid sits before the amounts, so the optional originalCredit stays last as C#
        /// requires.
        /// </summary>
        public virtual void updateVehSuppForExternalCreditForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid, decimal amountToUpdate, decimal originalCredit = 0)
        {
            MCSFeeDriverDAOSql.dao.updateVehSuppForExternalCreditForErrorCorrection(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid, amountToUpdate, originalCredit);
        }

        public virtual void updateVehSuppForExternalCreditForErrorCorrectionDistributed(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid, Dictionary<string, decimal> amountsToUpdate)
        {
            MCSFeeDriverDAOSql.dao.updateVehSuppForExternalCreditForErrorCorrectionDistributed(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid, amountsToUpdate);
        }

        /// <summary>
        /// The state-credit update follows the same shape as the external-credit one, including the
        /// optional originalCredit.
        /// </summary>
        public virtual void updateVehSuppForExternalStateCredit(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate, decimal originalCredit = 0)
        {
            MCSFeeDriverDAOSql.dao.updateVehSuppForExternalStateCredit(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, amountToUpdate, originalCredit);
        }

        public virtual void updateVehSuppForExternalStateCreditForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid, decimal amountToUpdate, decimal originalCredit = 0)
        {
            MCSFeeDriverDAOSql.dao.updateVehSuppForExternalStateCreditForErrorCorrection(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid, amountToUpdate, originalCredit);
        }

        /// <summary>
        /// permitNumber is optional. As with originalCredit, its default is bound where the caller
        /// compiles against this class, then forwarded explicitly.
        /// </summary>
        public virtual void updateVehSuppForPermitCredit(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate, string permitNumber = "")
        {
            MCSFeeDriverDAOSql.dao.updateVehSuppForPermitCredit(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, amountToUpdate, permitNumber);
        }

        /// <summary>
        /// The error-correction form inserts corUid before the amount and keeps the optional
        /// permitNumber last.
        /// </summary>
        public virtual void updateVehSuppForPermitCreditForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid, decimal amountToUpdate, string permitNumber = "")
        {
            MCSFeeDriverDAOSql.dao.updateVehSuppForPermitCreditForErrorCorrection(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid, amountToUpdate, permitNumber);
        }

        /// <summary>
        /// Has no optional parameter, so every argument must be supplied by the caller.
        /// </summary>
        public virtual void updateVehSuppForStatePlateCredit(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate)
        {
            MCSFeeDriverDAOSql.dao.updateVehSuppForStatePlateCredit(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, amountToUpdate);
        }

        /// <summary>
        /// Same as the plain state-plate update, with corUid added before the amount.
        /// </summary>
        public virtual void updateVehSuppForStatePlateCreditForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid, decimal amountToUpdate)
        {
            MCSFeeDriverDAOSql.dao.updateVehSuppForStatePlateCreditForErrorCorrection(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, corUid, amountToUpdate);
        }
    }
}
