/*
 * Reads, for one calendar date, every non-waived vehicle supplement row of service type RWC whose
 * supplement's later of payment date and last-update date equals that date, and turns each row
 * into a McsMainframeUpdateDto. getAllMcsMainframeUpdateDto opens a connection, binds the date as
 * the only parameter of SQL_GET_MCS_MainframeUpdate, runs it and maps each row through rsToDto by
 * the column aliases the query assigns. The query computes the due fee and picks the latest
 * address per fleet, while several columns are constant literals that are the same on every row.
 * No state is kept between calls beyond the injected IDao and the logger.
 */
#nullable disable

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard;


namespace GenDataLayer.Standard.Dao.Sql
{
    public class McsMainframeUpdateDaoSql : BasicDao, McsMainframeUpdateDao
    {
        /// <summary>
        /// Stores the IDao used for connections, commands, parameters and typed column reads, and
        /// sets the logger and _isInitialized fields inherited from BasicDao; daoImpl is not
        /// checked for null here, so a null one fails only at the first query.
        /// </summary>
        public McsMainframeUpdateDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsMainframeUpdateDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Maps the current reader row to a DTO by the alias names set in
        /// SQL_GET_MCS_MainframeUpdate, so renaming an alias there needs the same change here; it
        /// returns null only when the reader itself is null, and how NULL column values become
        /// ints, strings, doubles or dates is left to the IDao getters.
        /// </summary>
        private McsMainframeUpdateDto rsToDto(IDataReader dr)
        {
            logger.debug("Entering McsIrWebProcessDocDaoSql().rsToDto()");
            McsMainframeUpdateDto dto = null;
            if (dr != null)
            {
                dto = new McsMainframeUpdateDto();
                dto.MachineID = _daoImpl.getIntValue(dr, "MachineID");
                dto.MachineTransNumber = _daoImpl.getIntValue(dr, "Machine Trans No");
                dto.MachineTitleNumber = _daoImpl.getStringValue(dr, "Machine Title No");
                dto.MachinePlateNumber = _daoImpl.getStringValue(dr, "Plate No");
                dto.MachinePlateClass = _daoImpl.getStringValue(dr, "Plate Class");
                dto.MachineModelYear = _daoImpl.getIntValue(dr, "Model Year");
                dto.MachineRenewYear = _daoImpl.getIntValue(dr, "Renew Year");
                // The query computes this as summed IRP_FEE_M minus summed CREDIT_M from
                // MCS_IR_VEH_FEES, plus summed ADM_FEE_M from MCS_IR_VEH_SUP_FEE, for the same
                // account, fleet, expiry, supplement and vehicle; fee rows of 100 and 50, a credit
                // of 20 and an admin fee of 10 give 150 - 20 + 10 = 140. A vehicle with no rows in
                // either table yields SQL NULL, since SUM over no rows is NULL.
                dto.DueFee = _daoImpl.getDoubleValue(dr, "KS_Due_Fee");
                dto.Rwcdate = _daoImpl.getDateTimeValue(dr, "Date");
                dto.ChangeIndicator = _daoImpl.getIntValue(dr, "Change Indicator");
                dto.Street = _daoImpl.getStringValue(dr, "Street");
                dto.City = _daoImpl.getStringValue(dr, "City");
                dto.State = _daoImpl.getStringValue(dr, "State");
                dto.Zip1 = _daoImpl.getStringValue(dr, "ZIP1");
                dto.Zip2 = _daoImpl.getStringValue(dr, "ZIP2");
                dto.County = _daoImpl.getStringValue(dr, "County");
                dto.TranRegCode = _daoImpl.getIntValue(dr, "Tran Reg Code");
            }

            logger.debug("Exiting McsIrWebProcessDocDaoSql().rsToDto()");
            return dto;
        }

        /// <summary>
        /// Returns a new list that is empty when no row matches, with one DTO per result row in
        /// reader order; the query has no ORDER BY, so that order is whatever the database returns.
        /// The same date is echoed back into each DTO's Rwcdate through the Date column.
        /// </summary>
        public List<McsMainframeUpdateDto> getAllMcsMainframeUpdateDto(DateTime mainframeupdatedate)
        {

            logger.debug("Entering McsMainframeUpdateDaoSql.getAllMcsMainframeUpdateDto()");
            List<McsMainframeUpdateDto> mainframeupdatelist = new List<McsMainframeUpdateDto>();

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_MainframeUpdate);
                // One parameter is enough although the query uses @date twice, since both uses
                // refer to the same named parameter.
                IDbDataParameter[] prm = _daoImpl.CreateIDbDataParameter(cmd, 1);
                _daoImpl.PopulateIDbDataParameter(prm[0], "date", mainframeupdatedate);
                _daoImpl.AddRange(cmd, prm);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    mainframeupdatelist.Add(rsToDto(dr));
                }
            }
            catch (Exception e)
            {
                // Any failure, including one during row mapping, is logged and rethrown as a plain
                // Exception that keeps the original as InnerException, so callers cannot catch
                // DbException directly from this method.
                logger.fatal("Exception in McsMainframeUpdateDaoSql.getAllMcsMainframeUpdateDto():" + e.Message);
                throw new Exception("Exception in McsMainframeUpdateDaoSql.getAllMcsMainframeUpdateDto():" + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure; each object is null-checked because the try may
                // have thrown before it was assigned.
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsMainframeUpdateDaoSql.getAllMcsMainframeUpdateDto()");
            return mainframeupdatelist;
        }

        /// <summary>
        /// Built once when the type is initialized, with schemas from BasicDao.SCHEMA_TRANS and
        /// SCHEMA_CD. The address join keeps, for each address type and application type of the
        /// fleet, the row with the highest UID1, so a vehicle can yield more than one row when the
        /// fleet has several such types. County uses a LEFT JOIN, and SQL Server's CONCAT treats
        /// NULL as empty, so an unmatched county gives an empty string. The date filter takes the
        /// later of PAYMENT_DT and the date part of LAST_UPD_TS; for a payment two days after the
        /// last update, the payment date is compared.
        /// </summary>
        private static string SQL_GET_MCS_MainframeUpdate = @"SELECT 
             VS.ACCOUNT_NBR,
             V.VEH_ID,
             8888                                                                   AS 'MachineID',
             8888888                                                                AS 'Machine Trans No',
             R.TITLE_NBR                                                            AS 'Machine Title No',
             R.PLATE_NBR                                                            AS 'Plate No',
             R.PLATE_TYPE                                                           AS 'Plate Class',
             V.MODEL_CCYY                                                           AS 'Model Year',
             1                                                                      AS 'Renew Year',

			 (SELECT Sum(VF.IRP_FEE_M)-Sum(VF.CREDIT_M) FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_FEES AS VF
                        WHERE VF.ACCOUNT_NBR  = VS.ACCOUNT_NBR
                        AND VF.FL_NBR      = VS.FL_NBR
                        AND VF.FL_EXP_CCYY      = VS.FL_EXP_CCYY
                        AND VF.FL_EXP_MM      = VS.FL_EXP_MM
                        AND VF.SUP_NBR     = VS.SUP_NBR
                        AND VF.VEH_ID      = VS.VEH_ID)+
						(SELECT Sum(ADM_FEE_M) FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_SUP_FEE AS VSF
                        WHERE VSF.ACCOUNT_NBR = VS.ACCOUNT_NBR
                        AND VSF.FL_NBR     = VS.FL_NBR
                        AND VSF.FL_EXP_CCYY= VS.FL_EXP_CCYY
                        AND VSF.FL_EXP_MM= VS.FL_EXP_MM
						AND VSF.SUP_NBR= VS.SUP_NBR
                        AND VSF.VEH_ID     = VS.VEH_ID) AS 'KS_Due_fee',
             @date                                                                  AS 'Date',
             0                                                                      AS 'Change Indicator',
             FA.ADDR_LINE1                                                          AS 'Street',
             FA.CITY                                                                AS 'City',
             FA.JUR                                                                 AS 'State',
             FA.ZIP                                                                 AS 'ZIP1',
             FA.ZIP_DPBC                                                            AS 'ZIP2',
             Concat(CTY.CNTY_ABBR, CTY.HUT_CNTY_CD)                                 AS 'County',
             32                                                                     AS 'Tran Reg Code'

      FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_SUP AS VS
             INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP AS S
                        ON  VS.ACCOUNT_NBR = S.ACCOUNT_NBR
                        AND VS.FL_NBR      = S.FL_NBR
                        AND VS.SUP_NBR     = S.SUP_NBR
                        AND VS.FL_EXP_CCYY = S.FL_EXP_CCYY
                        AND VS.FL_EXP_MM   = S.FL_EXP_MM
             INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_REG AS R
                        ON R.REG_ID        = VS.REG_ID
             INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH AS V
                        ON V.VEH_ID        = VS.VEH_ID
                        AND V.SEQ_NBR        = VS.SEQ_NBR
             INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_FL_ADDR AS FA
                        ON FA.CAN          = VS.ACCOUNT_NBR
                        AND FA.FL_NBR      = VS.FL_NBR
                        AND FA.FL_EXP_CCYY = VS.FL_EXP_CCYY
                        AND FA.FL_EXP_MM   = VS.FL_EXP_MM
                        AND FA.UID1 = (SELECT MAX(UID1) FROM " + BasicDao.SCHEMA_TRANS + @".MCS_FL_ADDR WHERE FA.CAN          = CAN
                        AND FA.FL_NBR      = FL_NBR
                        AND FA.FL_EXP_CCYY = FL_EXP_CCYY
                        AND FA.FL_EXP_MM   = FL_EXP_MM
                        AND FA.ADDR_TYPE_IND=ADDR_TYPE_IND
                        AND FA.APP_TYPE_IND=APP_TYPE_IND)
             LEFT JOIN " + BasicDao.SCHEMA_CD + @".CD_COUNTY CTY
                        ON CTY.HUT_CNTY_CD = FA.CNTY_CD
                        AND CTY.CNTY_NAME  = FA.CNTY
      WHERE  VS.SRVC_TYPE_IND = 'RWC'
             AND VS.WAIVE_F != 'Y'
             AND CASE
                   WHEN S.PAYMENT_DT > CONVERT(DATE, S.LAST_UPD_TS) THEN S.PAYMENT_DT
                   ELSE CONVERT(DATE, S.LAST_UPD_TS)
                 END = @date";

    }
}
