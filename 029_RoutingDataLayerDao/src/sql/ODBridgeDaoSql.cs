/*
 * Reads bridge records into ODBridgeDto objects for this data access layer. DrToDto copies bridge
 * attribute columns from a reader. The two getTeleBridgeDetails methods each run one SQL join of
 * KSSTATEBRIDGES to STREETNETWORK on the CGIS geodatabase connection and map each row through
 * getTeleBridgeDto. The caller's comma-separated id string is put into the SQL IN clause only
 * after ToSafeIdList rewrites it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;


using GenUtil.Util;
using System.Data.Common;
using GenUtil.Dto.OO;

using RoutingGenUtil;

namespace RoutingDataLayer.Dao.sql
{
	/// <summary>
	/// Database Access Object
    /// </summary>
    public class ODBridgeDaoSql : BasicDaoSql, ODBridgeDao
    {
        /// <summary>
        /// One logger shared by all instances; it records entry and exit debug messages and fatal
        /// errors with the failing parameters.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ODBridgeDaoSql));
        public ODBridgeDaoSql()
		{
        }


        #region OD Features 
        /// <summary>
        /// Returns null when the reader is null, and otherwise copies the current row without
        /// advancing the reader. Some setter names differ from their columns: VERCLRBRIDGE reads
        /// VERTUNDERCLEAR, OUTLATCLR reads OUTLATCLEAR and INLATCLR reads INLATCLEAR.
        /// </summary>
        public ODBridgeDto DrToDto(DbDataReader dr)
        {
            ODBridgeDto dto = null;
            if (dr != null)
            {
                dto = new ODBridgeDto();

                dto.setFHWANUM(this.getIntValue(dr, "FHWANUM"));
                dto.setFACCARRIED(this.getStringValue(dr, "FACCARRIED"));
                dto.setOPENCLOSED(this.getStringValue(dr, "OPENCLOSED"));
                dto.setBRIROADWIDTH(this.getIntValue(dr, "BRIROADWIDTH"));
                dto.setDECKWIDTH(this.getIntValue(dr, "DECKWIDTH"));
                dto.setVERCLRBRIDGE(this.getIntValue(dr, "VERTUNDERCLEAR"));
                dto.setOUTLATCLR(this.getIntValue(dr, "OUTLATCLEAR"));
                dto.setINLATCLR(this.getIntValue(dr, "INLATCLEAR"));
                dto.setCONDOPERRA(this.getIntValue(dr, "CONDOPERRA"));
                dto.setCONDINVRAT(this.getIntValue(dr, "CONDINVRAT"));
                dto.setLOADLIMIT1(this.getIntValue(dr, "LOADLIMIT1"));
                dto.setLOADLIMIT2(this.getIntValue(dr, "LOADLIMIT2"));
                dto.setLOADLIMIT3(this.getIntValue(dr, "LOADLIMIT3"));
            }

            return dto;
        }

        /// <summary>
        /// SourceOids is matched against STREETNETWORK.OBJECTID, so the result holds the bridges
        /// whose FEAID points at those street segments. It returns an empty list when no rows
        /// match.
        /// </summary>
        public List<ODBridgeDto> getTeleBridgeDetails(String SourceOids)
        {
            logger.debug("Entering ODBridgeDaoSql.getTeleBridgeDetails()");

            // These parameters are collected only for the fatal log message; the query itself is
            // built by string concatenation.
            Dictionary<string, object> listOfParas = new Dictionary<string, object>();
            listOfParas.Add("SourceOids", SourceOids);

            DbConnection conn = null;
            List<ODBridgeDto> list = new List<ODBridgeDto>();
            DbCommand cmd = null;
            DbDataReader dr = null;

           string ksStateBridgesSql = "SELECT KB.STR_BRIDGE as BridgeId,KB.BRIDGE_LOC as BridgeLocation,KB.REF_PT as StateMilepost,KB.STRUCTURE_ as Structure,SN.ID as StreetId,KB.FEATURE_CR as FeatureCross,SN.DistrictText as District,KB.STR_NAME,KB.AREA_ " +
                                       "FROM KSSTATEBRIDGES KB,STREETNETWORK SN " +
                                       "WHERE KB.FEAID=SN.ID AND SN.OBJECTID IN(" + ToSafeIdList(SourceOids) + ")";

            try
            {
                // This connection is CGIS now.
                conn = this.getGeoDatabaseConnectionCGIS();
                cmd = this.CreateDBCommand(conn, ksStateBridgesSql);
                dr = cmd.ExecuteReader();

                // Each row becomes one DTO, so the list follows the reader's row order. Duplicate
                // ids in the input do not produce duplicate rows, because SQL IN is a set test.
                while (dr.Read() == true)
                {
                    list.Add(this.getTeleBridgeDto(dr));
                }
            }
            catch (Exception ex)
            {
                // The error is logged with the input ids and then rethrown as a DaoException that
                // wraps the original exception, so callers see a single exception type.
                logger.fatal("Exception occured in ODBridgeDaoSql.getTeleBridgeDetails()-Data[" + StringUtil.GiveStringOfParas(listOfParas) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODBridgeDaoSql.getTeleBridgeDetails() : " + ex.Message, ex);
            }
            finally
            {
                // Each resource is released only if it was created, because an exception can stop
                // the try block before any of the assignments. The reader closes first, then the
                // command, then the connection, which is the reverse of the order they were
                // opened.
                if (dr != null)
                {
                    dr.Close();
                }

                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (conn != null)
                {
                    conn.Close();
                }
            }

            logger.debug("exiting ODBridgeDaoSql.getTeleBridgeDetails()");

            return list;
        }

        /// <summary>
        /// This works like getTeleBridgeDetails, but the ids are matched against
        /// KSSTATEBRIDGES.STR_BRIDGE instead of the street object id.
        /// </summary>
        public List<ODBridgeDto> getTeleBridgeDetailsByBridgeID(String bridgeIds)
        {
            logger.debug("Entering ODBridgeDaoSql.getTeleBridgeDetailsByBridgeID()");

            Dictionary<string, object> listOfParas = new Dictionary<string, object>();
            listOfParas.Add("bridgeIds", bridgeIds);

            DbConnection conn = null;
            List<ODBridgeDto> list = new List<ODBridgeDto>();
            DbCommand cmd = null;
            DbDataReader dr = null;

            string ksStateBridgesSql = "SELECT KB.STR_BRIDGE as BridgeId,KB.BRIDGE_LOC as BridgeLocation,KB.REF_PT as StateMilepost,KB.STRUCTURE_ as Structure,SN.ID as StreetId,KB.FEATURE_CR as FeatureCross,SN.DistrictText as District,KB.STR_NAME,KB.AREA_ " +
                                       "FROM KSSTATEBRIDGES KB,STREETNETWORK SN " +
                                       "WHERE KB.FEAID=SN.ID AND KB.STR_BRIDGE IN(" + ToSafeIdList(bridgeIds) + ")";

            try
            {
                // This connection is CGIS now.
                conn = this.getGeoDatabaseConnectionCGIS();
                cmd = this.CreateDBCommand(conn, ksStateBridgesSql);
                dr = cmd.ExecuteReader();

                while (dr.Read() == true)
                {
                    list.Add(this.getTeleBridgeDto(dr));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in ODBridgeDaoSql.getTeleBridgeDetailsByBridgeID()-Data[" + StringUtil.GiveStringOfParas(listOfParas) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODBridgeDaoSql.getTeleBridgeDetailsByBridgeID() : " + ex.Message, ex);
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }

                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (conn != null)
                {
                    conn.Close();
                }
            }

            logger.debug("exiting ODBridgeDaoSql.getTeleBridgeDetailsByBridgeID()");

            return list;
        }


        /// <summary>
        /// The column names are the aliases from the two SELECT statements above, so a renamed
        /// alias must be changed here as well. BridgeLocation is stored through setFACCARRIED.
        /// </summary>
        public ODBridgeDto getTeleBridgeDto(DbDataReader dr)
        {
            ODBridgeDto dto = null;
            if (dr != null)
            {
                dto = new ODBridgeDto();
                dto.setBridgeID(getLongValue(dr, "BridgeId"));
                dto.setStreetID(getLongValue(dr, "StreetId"));
                dto.setFACCARRIED(getStringValue(dr, "BridgeLocation"));
                dto.setMilepost(getDoubleValue(dr, "StateMilepost"));
                dto.setStructure(getStringValue(dr, "Structure"));
                dto.setFeatureCrossed(getStringValue(dr, "FeatureCross"));
                // The query selects KB.AREA_ without an alias, so the reader column is named
                // AREA_, not Area.
                dto.setArea(getIntValue(dr, "AREA_"));
                dto.setDistrict(getStringValue(dr, "District"));
                // STR_NAME is split on hyphens. The first piece is the county, and the second
                // piece, without its first character, is the serial. For example, "ABC-X12" gives
                // county "ABC" and serial "12".
                String[] array=getStringValue(dr, "STR_NAME").Split(new Char[]{ '-' });
                dto.setCounty(array[0]);
                dto.setSerial(array[1].Substring(1));
            }

            return dto;
        }
        #endregion

        /// <summary>
        /// Rewrites a comma-separated id string as an IN-list body. A null or empty string is
        /// returned unchanged.
        /// </summary>
        private static string ToSafeIdList(string ids)
        {
            if (String.IsNullOrEmpty(ids))
            {
                return ids;
            }

            List<string> safeIds = new List<string>();
            foreach (string token in ids.Split(','))
            {
                string id = token.Trim();
                long number;
                // A token already wrapped in single quotes loses its outer quotes and is re-quoted
                // below as text, even if it looks numeric: "'12'" stays the string '12'.
                if (id.Length >= 2 && id.StartsWith("'") && id.EndsWith("'"))
                {
                    id = id.Substring(1, id.Length - 2);
                }
                else if (long.TryParse(id, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                {
                    safeIds.Add(number.ToString(CultureInfo.InvariantCulture));
                    continue;
                }
                // Any other token is quoted, and each embedded quote is doubled. For example,
                // "'A'B'" becomes 'A''B' and x becomes 'x'.
                safeIds.Add("'" + id.Replace("'", "''") + "'");
            }

            return String.Join(",", safeIds.ToArray());
        }

    }
}
