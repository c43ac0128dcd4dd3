/*
 * Moves correction fleet records between CorrectionFleetDto objects and database commands run
 * through the injected IDao, which creates parameter arrays, binds each named value, attaches the
 * values to the command and reads typed column values. Insert and update bind all DTO fields as 48
 * positional named parameters. Delete and get bind the five-part key of account number, fleet
 * number, expiry year, expiry month and correction uid, fetchFleet binds the first four of these,
 * and deleteInitialValues binds only the correction uid. The two reading methods advance to the
 * first row and pass it to rsToDto, which builds the DTO column by column. Each of the six
 * database methods logs entry and exit, logs its input at fatal level and rethrows a wrapped
 * exception on failure, and releases resources in a finally block.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{

    /// <summary>
    /// Implements CorrectionOriginalFleetDao on top of BasicDao, delegating all parameter handling
    /// and column reading to the IDao held in _daoImpl, so every method depends on the instance
    /// stored by the constructor.
    /// </summary>
    public class CorrectionOriginalFleetDaoSql : BasicDao, CorrectionOriginalFleetDao
    {
        /// <summary>
        /// Stores the data access implementation, creates a logger tagged with this type and sets
        /// _isInitialized, so every later call shares the one IDao passed in here.
        /// </summary>
        public CorrectionOriginalFleetDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            this.logger = new AppLogger(typeof(CorrectionOriginalFleetDaoSql));
            this._isInitialized = true;
        }

        /// <summary>
        /// Writes one correction fleet row from the DTO. Any failure in creating, binding or
        /// executing is logged with the DTO serialized through SerializationUtil.InvokeMethods,
        /// then rethrown as a new Exception whose message is prefixed with the method name and
        /// whose inner exception is the original, so callers can still reach the underlying
        /// database error.
        /// </summary>
        public void insert(CorrectionFleetDto correctionFleetDto)
        {
            logger.debug("Entering CorrectionOriginalFleetDaoSql.insert()");
            // conn, pstmt and rs start as null and are each checked for null in the finally block,
            // so cleanup only touches what has been assigned.
            IDbConnection conn = null;
            IDbCommand pstmt = null;
            IDataReader rs = null;
            

            try
            {
                // The requested count of 48 matches the indexes 0 through 47 filled below; adding
                // or removing a bound field means changing this count and keeping the indexes
                // contiguous, or an index falls outside the array.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(pstmt, 48);

                // The first five slots hold the row key of account number, fleet number, expiry
                // year, expiry month and correction uid, bound under the same _IN names that
                // delete and get use. Update binds the same fields under names without the suffix,
                // so name strings cannot be copied between the two methods.
                this._daoImpl.PopulateIDbDataParameter(paramArray[0], "ACCOUNT_NBR_IN", correctionFleetDto.getAccountNbr());
                this._daoImpl.PopulateIDbDataParameter(paramArray[1], "FL_NBR_IN", correctionFleetDto.getFleetNbr());
                this._daoImpl.PopulateIDbDataParameter(paramArray[2], "FL_EXP_CCYY_IN", correctionFleetDto.getFltExpYear());
                this._daoImpl.PopulateIDbDataParameter(paramArray[3], "FL_EXP_MM_IN", correctionFleetDto.getFltExpMonth());
                this._daoImpl.PopulateIDbDataParameter(paramArray[4], "COR_UID_IN", correctionFleetDto.getCorUid());
                this._daoImpl.PopulateIDbDataParameter(paramArray[5], "FL_EXP_DAY_IN", correctionFleetDto.getFltExpDay());
                this._daoImpl.PopulateIDbDataParameter(paramArray[6], "FL_DBA_NAME_IN", correctionFleetDto.getDba());
                this._daoImpl.PopulateIDbDataParameter(paramArray[7], "FL_PHONE_IN", correctionFleetDto.getPhNbr());
                this._daoImpl.PopulateIDbDataParameter(paramArray[8], "BONDHOLDER_F_IN", correctionFleetDto.getBondHolder());

                this._daoImpl.PopulateIDbDataParameter(paramArray[9], "NEXT_YR_BOND_F_IN", correctionFleetDto.getNextYearBondF());
                this._daoImpl.PopulateIDbDataParameter(paramArray[10], "WY_INTRA_ST_F_IN", correctionFleetDto.getWyIntraStF());
                this._daoImpl.PopulateIDbDataParameter(paramArray[11], "IFTA_MLG_F_IN", correctionFleetDto.getIftaMileage());
                this._daoImpl.PopulateIDbDataParameter(paramArray[12], "ALLOCATED_FL_F_IN", correctionFleetDto.getAllocatedFltF());
                this._daoImpl.PopulateIDbDataParameter(paramArray[13], "FL_CONTACT_NAME_IN", correctionFleetDto.getContactPerson());
                this._daoImpl.PopulateIDbDataParameter(paramArray[14], "FL_PHONE_EXT_IN", correctionFleetDto.getExtension());
                this._daoImpl.PopulateIDbDataParameter(paramArray[15], "FL_FAX_IN", correctionFleetDto.getFaxNbr());
                this._daoImpl.PopulateIDbDataParameter(paramArray[16], "FL_DBA_SHORT_NAME_IN", correctionFleetDto.getDbaAcronym());
                this._daoImpl.PopulateIDbDataParameter(paramArray[17], "TIN_IN", correctionFleetDto.getTinNbr());
                this._daoImpl.PopulateIDbDataParameter(paramArray[18], "TIN_TYPE_IN", correctionFleetDto.getTinType());
                this._daoImpl.PopulateIDbDataParameter(paramArray[19], "REGISTRANT_NAME_IN", correctionFleetDto.getRegistrationName());
                this._daoImpl.PopulateIDbDataParameter(paramArray[20], "REG_SHORT_NAME_IN", correctionFleetDto.getRegAcronym());
                // E_FILLER_F is read here through the EFillerF property, while update reads the
                // same value through getEFillerF().
                this._daoImpl.PopulateIDbDataParameter(paramArray[21], "E_FILLER_F_IN", correctionFleetDto.EFillerF);
                // EMAIL_ADDR and every name from index 35 on carry no _IN suffix, unlike their
                // neighbours; each string is passed unchanged as the parameter name, so it has to
                // stay exactly as written.
                this._daoImpl.PopulateIDbDataParameter(paramArray[22], "EMAIL_ADDR", correctionFleetDto.getEmailId());
                this._daoImpl.PopulateIDbDataParameter(paramArray[23], "MCS_COMMENT_IN", correctionFleetDto.getComment());
                this._daoImpl.PopulateIDbDataParameter(paramArray[24], "USDOT_NBR_IN", correctionFleetDto.getUsdotNbr());
                this._daoImpl.PopulateIDbDataParameter(paramArray[25], "FL_CARRIER_TYPE_IND_IN", correctionFleetDto.getFltType());
                this._daoImpl.PopulateIDbDataParameter(paramArray[26], "COMMODITY_CLASS_IND_IN", correctionFleetDto.getCommodityClass());
                this._daoImpl.PopulateIDbDataParameter(paramArray[27], "FL_STATUS_IND_IN", correctionFleetDto.getFltStatus());
                this._daoImpl.PopulateIDbDataParameter(paramArray[28], "ABR_IND_IN", correctionFleetDto.getAbrInd());
                this._daoImpl.PopulateIDbDataParameter(paramArray[29], "FL_EFF_DT_IN", correctionFleetDto.getFltEffDate());
                this._daoImpl.PopulateIDbDataParameter(paramArray[30], "FL_STATUS_EFF_DT_IN", correctionFleetDto.getFltStEffDate());
                this._daoImpl.PopulateIDbDataParameter(paramArray[31], "RENEWAL_RCVD_DT_IN", correctionFleetDto.getRenewalRecvDate());
                this._daoImpl.PopulateIDbDataParameter(paramArray[32], "NO_QUARTERLY_PAYMENT_DT_IN", correctionFleetDto.getNoQuartPaymentDt());
                this._daoImpl.PopulateIDbDataParameter(paramArray[33], "LAST_UPD_TS_IN", correctionFleetDto.getLastUpTs());
                this._daoImpl.PopulateIDbDataParameter(paramArray[34], "LAST_UPD_USERID_IN", correctionFleetDto.getUserId());
                this._daoImpl.PopulateIDbDataParameter(paramArray[35], "AUDIT_F", correctionFleetDto.getAuditFlag());
                this._daoImpl.PopulateIDbDataParameter(paramArray[36], "NAIC_NO", correctionFleetDto.getNaicNbr());
                this._daoImpl.PopulateIDbDataParameter(paramArray[37], "COURIER_ACCT_NBR", correctionFleetDto.CourierAcctNbr);
                this._daoImpl.PopulateIDbDataParameter(paramArray[38], "COURIER_N", correctionFleetDto.CourierN);
                this._daoImpl.PopulateIDbDataParameter(paramArray[39], "CRED_LANG_PREF", correctionFleetDto.getNaicNbr());
                this._daoImpl.PopulateIDbDataParameter(paramArray[40], "FL_CELL_NBR", correctionFleetDto.FlCellNbr);
                this._daoImpl.PopulateIDbDataParameter(paramArray[41], "FL_CVOR", correctionFleetDto.FlCvor);
                this._daoImpl.PopulateIDbDataParameter(paramArray[42], "LEGACY_DBA_CUST_ID", correctionFleetDto.FlGratisDbaCustId);
                this._daoImpl.PopulateIDbDataParameter(paramArray[43], "IFTA_ACCT_NBR", correctionFleetDto.IftaAcctNbr);
                this._daoImpl.PopulateIDbDataParameter(paramArray[44], "IFTA_NO_ACCT_F", correctionFleetDto.IftaNoAcctF);
                this._daoImpl.PopulateIDbDataParameter(paramArray[45], "INS_EXP_DT", correctionFleetDto.InsExpDt);
                this._daoImpl.PopulateIDbDataParameter(paramArray[46], "OFFICE_ID", correctionFleetDto.OfficeId);
                this._daoImpl.PopulateIDbDataParameter(paramArray[47], "SRVC_LOCATION", correctionFleetDto.SrvcLocation);


                // Parameters are attached only after all 48 are filled, and the command runs as a
                // non-query whose affected-row count is not examined, so a write that touches zero
                // rows completes without error.
                _daoImpl.AddRange(pstmt, paramArray);
                pstmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The fatal entry holds the whole DTO as serialized text plus the original
                // message, so the failing input can be rebuilt from the log alone.
                logger.fatal("Exception in  CorrectionOriginalFleetDaoSql.insert()-Data[" + SerializationUtil.InvokeMethods(correctionFleetDto) + "]" + e.Message);
                throw new Exception("Exception @ CorrectionOriginalFleetDaoSql.insert()@" + e.Message, e);
            }
            finally
            {
                // Cleanup runs whether or not the command succeeded, closing the reader, then
                // disposing the command, then closing the connection; any exception raised while
                // doing so is swallowed, so it cannot replace the exception rethrown above.
                try
                {
                    if ((rs != null))
                    {
                        rs.Close();
                    }
                    if ((pstmt != null))
                    {
                        pstmt.Dispose();
                    }
                    if ((conn != null))
                    {
                        conn.Close();
                    }
                }
                catch (Exception)
                {
                }
            }

            // Reached only on success, because the catch block always rethrows; an entry line with
            // no matching exit line in the log therefore marks a failed call.
            logger.debug("Exiting CorrectionOriginalFleetDaoSql.insert()");
            
        }


        /// <summary>
        /// Removes the correction fleet row identified by the full five-part key. The key arguments
        /// are also copied into contextValuesMap so a failure can be logged through
        /// SerializationUtil.GiveStringOfParas; on the success path the map is built but never
        /// read.
        /// </summary>
        public void delete(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid)
        {
        logger.debug("Entering CorrectionOriginalFleetDaoSql.delete()");
        IDbConnection conn = null;
        IDbCommand pstmt = null;
        IDataReader rs = null;
        Dictionary<string, object> contextValuesMap = new Dictionary<string, object>();
        contextValuesMap.Add("accountNbr", accountNbr);
        contextValuesMap.Add("fltNbr", fltNbr);
        contextValuesMap.Add("fltExpCcYy", fltExpCcYy);
        contextValuesMap.Add("fltExpMm", fltExpMm);
        contextValuesMap.Add("corUid", corUid);

        try
        {
            // Five slots for the five key arguments, bound in the same order and under the same
            // _IN names as the key slots of insert and get.
            IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(pstmt, 5);

            this._daoImpl.PopulateIDbDataParameter(paramArray[0], "ACCOUNT_NBR_IN", accountNbr);
            this._daoImpl.PopulateIDbDataParameter(paramArray[1], "FL_NBR_IN", fltNbr);
            this._daoImpl.PopulateIDbDataParameter(paramArray[2], "FL_EXP_CCYY_IN", fltExpCcYy);
            this._daoImpl.PopulateIDbDataParameter(paramArray[3], "FL_EXP_MM_IN", fltExpMm);
            this._daoImpl.PopulateIDbDataParameter(paramArray[4], "COR_UID_IN", corUid);

            _daoImpl.AddRange(pstmt, paramArray);
            // The affected-row count is ignored, so deleting a key that has no row completes
            // silently.
            pstmt.ExecuteNonQuery();
        }
        catch (Exception e)
        {
            // The key map is logged rather than a DTO because this method receives only key
            // values; the rethrown exception keeps the original as its inner exception.
            logger.fatal("Exception in  CorrectionOriginalFleetDaoSql.delete()-Data[" + SerializationUtil.GiveStringOfParas(contextValuesMap) + "]" + e.Message);
            throw new Exception("Exception :CorrectionOriginalFleetDaoSql.delete()@" + e.Message, e);
        }
        finally
        {
            // Same cleanup order as insert, with any error during cleanup suppressed.
            try
            {
                if ((rs != null))
                {
                    rs.Close();
                }
                if ((pstmt != null))
                {
                    pstmt.Dispose();
                }
                if ((conn != null))
                {
                    conn.Close();
                }
            }
            catch (Exception)
            {
            }
        }
        // Logged only when the delete and its cleanup finished without a rethrown exception.
        logger.debug("Exiting CorrectionOriginalFleetDaoSql.delete()");
        }

        /// <summary>
        /// Rewrites the correction fleet row from the DTO using the same 48 fields in the same
        /// order as insert, including the key fields in slots 0 through 4. On failure the log line
        /// appends the full exception text rather than only its message, and the exception is
        /// rethrown wrapped as in insert.
        /// </summary>
        public void update(CorrectionFleetDto correctionFleetDto)
        {
        logger.debug("Entering CorrectionOriginalFleetDaoSql.update()");
        IDbConnection conn = null;
        IDbCommand pstmt = null;
        IDataReader rs = null;

        try
        {
            // Count and index order mirror insert; keeping the two lists in step keeps the same
            // fields written on both paths.
            IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(pstmt, 48);

            // Names here drop the _IN suffix used by insert; each string is passed unchanged as
            // the parameter name.
            this._daoImpl.PopulateIDbDataParameter(paramArray[0], "ACCOUNT_NBR", correctionFleetDto.getAccountNbr());
            this._daoImpl.PopulateIDbDataParameter(paramArray[1], "FL_NBR", correctionFleetDto.getFleetNbr());
            this._daoImpl.PopulateIDbDataParameter(paramArray[2], "FL_EXP_CCYY", correctionFleetDto.getFltExpYear());
            this._daoImpl.PopulateIDbDataParameter(paramArray[3], "FL_EXP_MM", correctionFleetDto.getFltExpMonth());
            this._daoImpl.PopulateIDbDataParameter(paramArray[4], "COR_UID", correctionFleetDto.getCorUid());
            this._daoImpl.PopulateIDbDataParameter(paramArray[5], "FL_EXP_DAY", correctionFleetDto.getFltExpDay());
            this._daoImpl.PopulateIDbDataParameter(paramArray[6], "FL_DBA_NAME", correctionFleetDto.getDba());
            this._daoImpl.PopulateIDbDataParameter(paramArray[7], "FL_PHONE", correctionFleetDto.getPhNbr());
            this._daoImpl.PopulateIDbDataParameter(paramArray[8], "BONDHOLDER_F", correctionFleetDto.getBondHolder());

            this._daoImpl.PopulateIDbDataParameter(paramArray[9], "NEXT_YR_BOND_F", correctionFleetDto.getNextYearBondF());
            this._daoImpl.PopulateIDbDataParameter(paramArray[10], "WYTRA_ST_F", correctionFleetDto.getWyIntraStF());
            this._daoImpl.PopulateIDbDataParameter(paramArray[11], "IFTA_MLG_F", correctionFleetDto.getIftaMileage());
            this._daoImpl.PopulateIDbDataParameter(paramArray[12], "ALLOCATED_FL_F", correctionFleetDto.getAllocatedFltF());
            this._daoImpl.PopulateIDbDataParameter(paramArray[13], "FL_CONTACT_NAME", correctionFleetDto.getContactPerson());
            this._daoImpl.PopulateIDbDataParameter(paramArray[14], "FL_PHONE_EXT", correctionFleetDto.getExtension());
            this._daoImpl.PopulateIDbDataParameter(paramArray[15], "FL_FAX", correctionFleetDto.getFaxNbr());
            this._daoImpl.PopulateIDbDataParameter(paramArray[16], "FL_DBA_SHORT_NAME", correctionFleetDto.getDbaAcronym());
            this._daoImpl.PopulateIDbDataParameter(paramArray[17], "TIN", correctionFleetDto.getTinNbr());
            this._daoImpl.PopulateIDbDataParameter(paramArray[18], "TIN_TYPE", correctionFleetDto.getTinType());
            this._daoImpl.PopulateIDbDataParameter(paramArray[19], "REGISTRANT_NAME", correctionFleetDto.getRegistrationName());
            this._daoImpl.PopulateIDbDataParameter(paramArray[20], "REG_SHORT_NAME", correctionFleetDto.getRegAcronym());
            this._daoImpl.PopulateIDbDataParameter(paramArray[21], "E_FILLER_F", correctionFleetDto.getEFillerF());
            this._daoImpl.PopulateIDbDataParameter(paramArray[22], "EMAIL_ADDR", correctionFleetDto.getEmailId());
            this._daoImpl.PopulateIDbDataParameter(paramArray[23], "MCS_COMMENT", correctionFleetDto.getComment());
            this._daoImpl.PopulateIDbDataParameter(paramArray[24], "USDOT_NBR", correctionFleetDto.getUsdotNbr());
            this._daoImpl.PopulateIDbDataParameter(paramArray[25], "FL_CARRIER_TYPE_IND", correctionFleetDto.getFltType());
            this._daoImpl.PopulateIDbDataParameter(paramArray[26], "COMMODITY_CLASS_IND", correctionFleetDto.getCommodityClass());
            this._daoImpl.PopulateIDbDataParameter(paramArray[27], "FL_STATUS_IND", correctionFleetDto.getFltStatus());
            this._daoImpl.PopulateIDbDataParameter(paramArray[28], "ABR_IND", correctionFleetDto.getAbrInd());
            this._daoImpl.PopulateIDbDataParameter(paramArray[29], "FL_EFF_DT", correctionFleetDto.getFltEffDate());
            this._daoImpl.PopulateIDbDataParameter(paramArray[30], "FL_STATUS_EFF_DT", correctionFleetDto.getFltStEffDate());
            this._daoImpl.PopulateIDbDataParameter(paramArray[31], "RENEWAL_RCVD_DT", correctionFleetDto.getRenewalRecvDate());
            this._daoImpl.PopulateIDbDataParameter(paramArray[32], "NO_QUARTERLY_PAYMENT_DT", correctionFleetDto.getNoQuartPaymentDt());
            this._daoImpl.PopulateIDbDataParameter(paramArray[33], "LAST_UPD_TS", correctionFleetDto.getLastUpTs());
            this._daoImpl.PopulateIDbDataParameter(paramArray[34], "LAST_UPD_USERID", correctionFleetDto.getUserId());
            this._daoImpl.PopulateIDbDataParameter(paramArray[35], "AUDIT_F", correctionFleetDto.getAuditFlag());
            this._daoImpl.PopulateIDbDataParameter(paramArray[36], "NAIC_NO", correctionFleetDto.getNaicNbr());
            this._daoImpl.PopulateIDbDataParameter(paramArray[37], "COURIER_ACCT_NBR", correctionFleetDto.CourierAcctNbr);
            this._daoImpl.PopulateIDbDataParameter(paramArray[38], "COURIER_N", correctionFleetDto.CourierN);
            this._daoImpl.PopulateIDbDataParameter(paramArray[39], "CRED_LANG_PREF", correctionFleetDto.getNaicNbr());
            this._daoImpl.PopulateIDbDataParameter(paramArray[40], "FL_CELL_NBR", correctionFleetDto.FlCellNbr);
            this._daoImpl.PopulateIDbDataParameter(paramArray[41], "FL_CVOR", correctionFleetDto.FlCvor);
            this._daoImpl.PopulateIDbDataParameter(paramArray[42], "LEGACY_DBA_CUST_ID", correctionFleetDto.FlGratisDbaCustId);
            this._daoImpl.PopulateIDbDataParameter(paramArray[43], "IFTA_ACCT_NBR", correctionFleetDto.IftaAcctNbr);
            this._daoImpl.PopulateIDbDataParameter(paramArray[44], "IFTA_NO_ACCT_F", correctionFleetDto.IftaNoAcctF);
            this._daoImpl.PopulateIDbDataParameter(paramArray[45], "INS_EXP_DT", correctionFleetDto.InsExpDt);
            this._daoImpl.PopulateIDbDataParameter(paramArray[46], "OFFICE_ID", correctionFleetDto.OfficeId);
            this._daoImpl.PopulateIDbDataParameter(paramArray[47], "SRVC_LOCATION", correctionFleetDto.SrvcLocation);


            _daoImpl.AddRange(pstmt, paramArray);
            // The affected-row count is ignored here too, so an update that matches no row raises
            // no error.
            pstmt.ExecuteNonQuery();
        }
        catch (Exception e)
        {
            // Unlike the other methods, the whole exception object is concatenated here, so the
            // log line also carries its type and stack trace.
            logger.fatal("Exception in  CorrectionOriginalFleetDaoSql.update() -Data[" + SerializationUtil.InvokeMethods(correctionFleetDto) + "] " + e);
            throw new Exception("Exception @ CorrectionOriginalFleetDaoSql.update() @ " + e.Message, e);
        }
        finally
        {
            // Same guarded cleanup as insert; errors while closing are swallowed.
            try
            {
                if ((rs != null))
                {
                    rs.Close();
                }
                if ((pstmt != null))
                {
                    pstmt.Dispose();
                }
                if ((conn != null))
                {
                    conn.Close();
                }
            }
            catch (Exception)
            {
            }
        }
        logger.debug("Exiting CorrectionOriginalFleetDaoSql.update()");
        }

        /// <summary>
        /// Reads one correction fleet row by the five-part key and returns it mapped by rsToDto, or
        /// null when the reader yields no row. Only the first row is read; any further rows are
        /// discarded when the reader closes.
        /// </summary>
        public CorrectionFleetDto get(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid)
        {
            logger.debug("Entering CorrectionOriginalFleetDaoSql.get()");
            IDbConnection conn = null;
            IDbCommand pstmt = null;
            IDataReader rs = null;
            CorrectionFleetDto correctionFleetObj = null;
            Dictionary<string, object> contextValuesMap = new Dictionary<string, object>();
            contextValuesMap.Add("accountNbr", accountNbr);
            contextValuesMap.Add("fltNbr", fltNbr);
            contextValuesMap.Add("fltExpCcYy", fltExpCcYy);
            contextValuesMap.Add("fltExpMm", fltExpMm);
            contextValuesMap.Add("corUid", corUid);
            try
            {
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(pstmt, 5);

                this._daoImpl.PopulateIDbDataParameter(paramArray[0], "ACCOUNT_NBR_IN", accountNbr);
                this._daoImpl.PopulateIDbDataParameter(paramArray[1], "FL_NBR_IN", fltNbr);
                this._daoImpl.PopulateIDbDataParameter(paramArray[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                this._daoImpl.PopulateIDbDataParameter(paramArray[3], "FL_EXP_MM_IN", fltExpMm);
                this._daoImpl.PopulateIDbDataParameter(paramArray[4], "COR_UID_IN", corUid);

                _daoImpl.AddRange(pstmt, paramArray);
                // The reader is assigned to rs before Read is called, so the finally block closes
                // it even when mapping the row throws.
                rs = pstmt.ExecuteReader();
                // Read advances to the first row; rsToDto is called only after it returns true,
                // because rsToDto reads the current row without advancing.
                if (rs.Read())
                {
                    correctionFleetObj = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                // A missing row is not an error here and simply leaves the result null; only
                // failures from binding, executing or mapping reach this block.
                logger.fatal("Exception in  CorrectionOriginalFleetDaoSql.get()-Data[" + SerializationUtil.GiveStringOfParas(contextValuesMap) + "]" + e.Message);
                throw new Exception("Exception @ CorrectionOriginalFleetDaoSql.get()@" + e.Message, e);
            }
            finally
            {
                // Unlike insert, delete and update, this cleanup is not wrapped in its own try, so
                // an exception from closing or disposing leaves the method and, if one is already
                // being rethrown, takes its place.
                if ((rs != null))
                {
                    rs.Close();
                }
                if ((pstmt != null))
                {
                    pstmt.Dispose();
                }
                if ((conn != null))
                {
                    conn.Close();
                }

            }

            logger.debug("Exiting CorrectionOriginalFleetDaoSql.get()");
            // Null means no row matched the key, so callers must check the result before using it.
            return correctionFleetObj;
        }

        /// <summary>
        /// Looks up a fleet by account number, fleet number and expiry year and month, without a
        /// correction uid, and returns the first matching row mapped by rsToDto with its phone
        /// number normalised, or null when no row comes back.
        /// </summary>
        public CorrectionFleetDto fetchFleet(int accountNbr, short fleetNbr, short fleetExpCcYy, short fleetExpMm)
        {
        CorrectionFleetDto orgCorrectionFleetDto = null;
        logger.debug("entering CorrectionOriginalFleetDaoSql.fetchFleet()");
        IDbConnection conn = null;
        IDbCommand pstmt = null;
        IDataReader rs = null;
        Dictionary<string, object> contextValuesMap = new Dictionary<string, object>();
        contextValuesMap.Add("accountNbr", accountNbr);
        contextValuesMap.Add("fleetNbr", fleetNbr);
        contextValuesMap.Add("fltExpCcYy", fleetExpCcYy);
        contextValuesMap.Add("fltExpMm", fleetExpMm);

        try
        {
            // Four slots for the four-part fleet key, under the same names as the first four key
            // slots of get.
            IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(pstmt, 4);
            this._daoImpl.PopulateIDbDataParameter(paramArray[0], "ACCOUNT_NBR_IN", accountNbr);
            this._daoImpl.PopulateIDbDataParameter(paramArray[1], "FL_NBR_IN", fleetNbr);
            this._daoImpl.PopulateIDbDataParameter(paramArray[2], "FL_EXP_CCYY_IN", fleetExpCcYy);
            this._daoImpl.PopulateIDbDataParameter(paramArray[3], "FL_EXP_MM_IN", fleetExpMm);

            _daoImpl.AddRange(pstmt, paramArray);

            rs = pstmt.ExecuteReader();
            if (rs.Read())
            {
                orgCorrectionFleetDto = new CorrectionFleetDto();
                orgCorrectionFleetDto = rsToDto(rs);
                String temp = "";
                // The phone column is read a second time so that the raw value stored by rsToDto
                // can be replaced with a checked one.
                temp = _daoImpl.getStringValue(rs, "FL_PHONE");
                // The length test runs before trimming: a value longer than 7 characters is kept
                // in trimmed form, and a null value or one of 7 characters or fewer becomes an
                // empty string. For example, "5551234" has length 7 and is stored as "", while "
                // 12345 " has length 8 and is stored as "12345".
                if (temp != null && temp.Length > 7)
                {
                    orgCorrectionFleetDto.setPhNbr(temp.Trim());
                }
                else
                {
                    orgCorrectionFleetDto.setPhNbr("");
                }
            }
        }
        catch (Exception e)
        {
            // The rethrown message starts with SQLException whatever type was actually caught, so
            // the real type must be taken from the inner exception.
            logger.fatal("Exception occured in CorrectionOriginalFleetDaoSql.fetchFleet()-Data[" + SerializationUtil.GiveStringOfParas(contextValuesMap) + "]" + e.Message);
            throw new Exception("SQLException @ CorrectionOriginalFleetDaoSql.fetchFleet()@" + e.Message, e);
        }
        finally
        {
            // Cleanup is unguarded here as in get, so a failure while closing escapes the method.
            if ((rs != null))
            {
                rs.Close();
            }
            if ((pstmt != null))
            {
                pstmt.Dispose();
            }
            if ((conn != null))
            {
                conn.Close();
            }
        }
        // Reached only when the lookup succeeded, whether or not a row was found.
        logger.debug("exiting CorrectionOriginalFleetDaoSql.fetchFleet()");
        return orgCorrectionFleetDto;
        }


        /// <summary>
        /// Binds only the correction uid, so unlike delete it does not narrow by account number or
        /// fleet key; as with the other writes, the affected-row count is ignored.
        /// </summary>
        public void deleteInitialValues(int corUid)
        {
        logger.debug("Entering CorrectionOriginalFleetDaoSql.deleteInitialValues()");
        IDbConnection conn = null;
        IDbCommand pstmt = null;
        IDataReader rs = null;
        Dictionary<string, object> contextValuesMap = new Dictionary<string, object>();
        contextValuesMap.Add("corUid", corUid);
        try
        {
            IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(pstmt, 1);
            this._daoImpl.PopulateIDbDataParameter(paramArray[0], "COR_UID_IN", corUid);

            _daoImpl.AddRange(pstmt, paramArray);
            pstmt.ExecuteNonQuery();
        }
        catch (Exception e)
        {
            // The log carries only the correction uid, the one input this method receives.
            logger.fatal("Exception in  CorrectionOriginalFleetDaoSql.deleteInitialValues()-Data[" + SerializationUtil.GiveStringOfParas(contextValuesMap) + "]" + e.Message);
            throw new Exception("Exception @ CorrectionOriginalFleetDaoSql.deleteInitialValues()@" + e.Message, e);
        }
        finally
        {
            // This cleanup is unguarded, so an error while closing propagates to the caller.
            if ((rs != null))
            {
                rs.Close();
            }
            if ((pstmt != null))
            {
                pstmt.Dispose();
            }
            if ((conn != null))
            {
                conn.Close();
            }
        }
        logger.debug("Exiting CorrectionOriginalFleetDaoSql.deleteInitialValues()");
        }


        /// <summary>
        /// Builds a DTO from the row the reader currently points to, reading each column by name
        /// through the typed getters of _daoImpl and passing each value to the matching setter or
        /// property; it returns null only when the reader itself is null. It never calls Read, so
        /// callers must position the reader first, as get and fetchFleet do.
        /// </summary>
        public CorrectionFleetDto rsToDto(IDataReader rs)
        {
            CorrectionFleetDto correctionFleetObj = null;
            if (rs != null)
            {
                correctionFleetObj = new CorrectionFleetDto();
                // Account number and correction uid are read with the int getter, while fleet
                // number, expiry year, expiry month and expiry day use the short getter; the
                // getter chosen fixes the type each value is read as.
                int intAccountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                correctionFleetObj.setAccountNbr(intAccountNbr);
                short shFltNbr = _daoImpl.getShortValue(rs, "FL_NBR");
                correctionFleetObj.setFleetNbr(shFltNbr);
                short shFltExpCcYy = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                correctionFleetObj.setFltExpYear(shFltExpCcYy);
                short shFltExpMm = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                correctionFleetObj.setFltExpMonth(shFltExpMm);
                int intCorUid = _daoImpl.getIntValue(rs, "COR_UID");
                correctionFleetObj.setCorUid(intCorUid);
                short shFltExpDay = _daoImpl.getShortValue(rs, "FL_EXP_DAY");
                correctionFleetObj.setFltExpDay(shFltExpDay);
                string strFlDbaName = _daoImpl.getStringValue(rs, "FL_DBA_NAME");
                correctionFleetObj.setDba(strFlDbaName);
                // The phone number is stored as read here, without the length check and trimming
                // that fetchFleet applies afterwards.
                string strFlPhone = _daoImpl.getStringValue(rs, "FL_PHONE");
                correctionFleetObj.setPhNbr(strFlPhone);
                string strBondholderF = _daoImpl.getStringValue(rs, "BONDHOLDER_F");
                correctionFleetObj.setBondHolder(strBondholderF);

                string strNextYrBondF = _daoImpl.getStringValue(rs, "NEXT_YR_BOND_F");
                correctionFleetObj.setNextYearBondF(strNextYrBondF);
                string strWyIntraStF = _daoImpl.getStringValue(rs, "WY_INTRA_ST_F");
                correctionFleetObj.setWyIntraStF(strWyIntraStF);
                string strIftaMlgF = _daoImpl.getStringValue(rs, "IFTA_MLG_F");
                correctionFleetObj.setIftaMileage(strIftaMlgF);
                string strAllocatedFlF = _daoImpl.getStringValue(rs, "ALLOCATED_FL_F");
                correctionFleetObj.setAllocatedFltF(strAllocatedFlF);
                string strFlContactName = _daoImpl.getStringValue(rs, "FL_CONTACT_NAME");
                correctionFleetObj.setContactPerson(strFlContactName);
                string strFlPhoneExt = _daoImpl.getStringValue(rs, "FL_PHONE_EXT");
                correctionFleetObj.setExtension(strFlPhoneExt);

                string strFlFax = _daoImpl.getStringValue(rs, "FL_FAX");
                correctionFleetObj.setFaxNbr(strFlFax);
                string strFlDbaShortName = _daoImpl.getStringValue(rs, "FL_DBA_SHORT_NAME");
                correctionFleetObj.setDbaAcronym(strFlDbaShortName);
                // TIN, USDOT_NBR and NAIC_NBR are read with the int getter, while the neighbouring
                // indicator and name columns are read as strings.
                int intTin = _daoImpl.getIntValue(rs, "TIN");
                correctionFleetObj.setTinNbr(intTin);
                string strTinType = _daoImpl.getStringValue(rs, "TIN_TYPE");
                correctionFleetObj.setTinType(strTinType);
                string strRegistrantName = _daoImpl.getStringValue(rs, "REGISTRANT_NAME");
                correctionFleetObj.setRegistrationName(strRegistrantName);
                string strRegShortName = _daoImpl.getStringValue(rs, "REG_SHORT_NAME");
                correctionFleetObj.setRegAcronym(strRegShortName);
                string strEFillerF = _daoImpl.getStringValue(rs, "E_FILLER_F");
                correctionFleetObj.setEFillerF(strEFillerF);
                string strEmailAddr = _daoImpl.getStringValue(rs, "EMAIL_ADDR");
                correctionFleetObj.setEmailId(strEmailAddr);
                string strMcsComment = _daoImpl.getStringValue(rs, "MCS_COMMENT");
                correctionFleetObj.setComment(strMcsComment);
                int intUsDotNbr = _daoImpl.getIntValue(rs, "USDOT_NBR");
                correctionFleetObj.setUsdotNbr(intUsDotNbr);

                string strFlCarrierTypeInd = _daoImpl.getStringValue(rs, "FL_CARRIER_TYPE_IND");
                correctionFleetObj.setFltType(strFlCarrierTypeInd);
                string strCommodityClassInd = _daoImpl.getStringValue(rs, "COMMODITY_CLASS_IND");
                correctionFleetObj.setCommodityClass(strCommodityClassInd);
                string strFlStatusInd = _daoImpl.getStringValue(rs, "FL_STATUS_IND");
                correctionFleetObj.setFltStatus(strFlStatusInd);
                string strAbrInd = _daoImpl.getStringValue(rs, "ABR_IND");
                correctionFleetObj.setAbrInd(strAbrInd);
                // Date columns are read as DateTime, a value type, so the DTO always receives a
                // DateTime; what a database null becomes is decided by getDateTimeValue.
                DateTime dtFlEffDate = _daoImpl.getDateTimeValue(rs, "FL_EFF_DT");
                correctionFleetObj.setFltEffDate(dtFlEffDate);
                DateTime dtFlStatusEffDate = _daoImpl.getDateTimeValue(rs, "FL_STATUS_EFF_DT");
                correctionFleetObj.setFltStEffDate(dtFlStatusEffDate);

                DateTime dtRenewalRcvdDate = _daoImpl.getDateTimeValue(rs, "RENEWAL_RCVD_DT");
                correctionFleetObj.setRenewalRecvDate(dtRenewalRcvdDate);
                DateTime dtNaicNbr = _daoImpl.getDateTimeValue(rs, "NO_QUARTERLY_PAYMENT_DT");
                correctionFleetObj.setNoQuartPaymentDt(dtNaicNbr);
                // LAST_UPD_TS is stored through setLastUpdTs, while insert and update read it back
                // through getLastUpTs.
                correctionFleetObj.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                string strLastUpdUserid = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                correctionFleetObj.setUserId(strLastUpdUserid);
                string strAuditF = _daoImpl.getStringValue(rs, "AUDIT_F");
                correctionFleetObj.setAuditFlag(strAuditF);
                int intNaicNbr = _daoImpl.getIntValue(rs, "NAIC_NBR");
                correctionFleetObj.setNaicNbr(intNaicNbr);

                // The columns from COURIER_ACCT_NBR on are assigned to properties rather than
                // setters, like the property reads used for the same fields in insert and update.
                correctionFleetObj.CourierAcctNbr = _daoImpl.getStringValue(rs, "COURIER_ACCT_NBR");
                correctionFleetObj.CourierN = _daoImpl.getStringValue(rs, "COURIER_N");
                correctionFleetObj.CourierAcctNbr = _daoImpl.getStringValue(rs, "CRED_LANG_PREF");
                correctionFleetObj.FlCellNbr = _daoImpl.getStringValue(rs, "FL_CELL_NBR");
                // FL_CVOR and LEGACY_DBA_CUST_ID are read as int; LEGACY_DBA_CUST_ID fills
                // FlGratisDbaCustId, the property that insert and update bind under that column
                // name.
                correctionFleetObj.FlCvor = _daoImpl.getIntValue(rs, "FL_CVOR");
                correctionFleetObj.FlGratisDbaCustId = _daoImpl.getIntValue(rs, "LEGACY_DBA_CUST_ID");
                correctionFleetObj.IftaAcctNbr = _daoImpl.getStringValue(rs, "IFTA_ACCT_NBR");
                correctionFleetObj.IftaNoAcctF = _daoImpl.getStringValue(rs, "IFTA_NO_ACCT_F");
                // INS_EXP_DT is the only date among the property-mapped columns and goes through
                // the same DateTime getter as the dates above.
                correctionFleetObj.InsExpDt = _daoImpl.getDateTimeValue(rs, "INS_EXP_DT");
                correctionFleetObj.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                correctionFleetObj.SrvcLocation = _daoImpl.getStringValue(rs, "SRVC_LOCATION");
            }
            // Returns the filled DTO, or null when no reader was supplied.
            return correctionFleetObj;
        }
    }
}
