/*
 * Reads and writes MCS_IR_DOC_TEMP, a scratch table keyed by session number, and runs the
 * vehicle-supplement document-status queries that fill it. Read methods build SQL text, often by
 * String.Format into a {0} slot followed by an appended PIVOT clause. They bind named parameters
 * through the injected IDao, map each row with rsToDto, rsAllToDtoAll or rsToDtofroDocumentVeh,
 * and return a typed array. Each scratch row carries a session number, a serial number and a page
 * number: insertDocuTemp derives the page from the serial and a page size, and
 * refreshDocuTempPageNumber renumbers a whole session by reading, deleting and reinserting its
 * rows. Every public method opens its own connection, closes the reader, command and connection in
 * finally, and on failure logs and rethrows the error wrapped in a new Exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Implements DocuTempDao on top of BasicDao. The SCHEMA and SCHEMA_TRANS prefixes and the
    /// _daoImpl and logger members are used here but not declared in this class, so they come from
    /// the base. All SQL is held as strings and executed through commands that _daoImpl creates on
    /// connections it supplies.
    /// </summary>
    public class DocuTempDaoSql : BasicDao, DocuTempDao
    {
        private static String SQL_INS_DOC_TEMP_TBL = "INSERT INTO " + SCHEMA + @".MCS_IR_DOC_TEMP
                                 (ACCOUNT_NBR,                              
                           ADVALOREM_F,                              
                           CAB_CARD_RETURN_F,                        
                           FED_VEH_USE_TAX_F,                        
                           FL_EXP_CCYY,                              
                           FL_EXP_MM,                                
                           FL_NBR,                                   
                           MCS150_F,                                 
                           MCS_COMMENT,                              
                           MORE_DOC_F,                               
                           NON_USE_F,                                
                           OVERRIDE_F,                               
                           PAGE_NBR,                                 
                           PLATE_NBR,                                
                           PLATE_RETURN_F,                           
                           SALES_TAX_F,                              
                           SESSION_NBR,                               
                           SR_NBR,                                   
                           SUP_NBR,                                  
                           TITLE_F,                                  
                           TITLE_JUR,                                
                           TITLE_NBR,                                
                           UNIT_NBR,                                 
                           UPDATE_F,                                 
                           VEH_ID,                                   
                           VIN_ID,DELETE_DT,DEL_REASON_IND,OFFICE_ID, LAPV,
                  BOSL,
                  LSAGR,
                  LRELS,
                  OPOAT,
                  OVPOS,
                  OPPOS,  
                  OOSP,
                  OSSCF,
                  EMTST,
                  ONVIS,
                  OOPRV,
                  OTLE,
                  OCFO,
                  OPCNL,
                  OSTIN,
                  SRLV6,
                  OCSTF,
                  IRPPL,
                  PLCRP,
                  PRSZP,      
                  STFMG,
                  STRNU,
                  ADENS,
                  B3CSF,
                  OWGTS)          
                    VALUES                                           
                          (@ACCOUNT_NBR_IN,                          
                           @ADVALOREM_F_IN,                          
                           @CAB_CARD_RETURN_F_IN,                    
                           @FED_VEH_USE_TAX_F_IN,                    
                           @FL_EXP_CCYY_IN,                          
                           @FL_EXP_MM_IN,                            
                           @FL_NBR_IN,                               
                           @MCS150_F_IN,                             
                           @MCS_COMMENT_IN,                          
                           @MORE_DOC_F_IN,                           
                           @NON_USE_F_IN,                            
                           @OVERRIDE_F_IN,                           
                           @PAGE_NBR_IN,                             
                           @PLATE_NBR_IN,                            
                           @PLATE_RETURN_F_IN,                       
                           @SALES_TAX_F_IN,                          
                           @SESSION_ID_IN,                           
                           @SR_NBR_IN,                               
                           @SUP_NBR_IN,                              
                           @TITLE_F_IN,                              
                           @TITLE_JUR_IN,                            
                           @TITLE_NBR_IN,                            
                           @UNIT_NBR_IN,                             
                           @UPDATE_F_IN,                             
                           @VEH_ID_IN,                               
                           @VIN_ID_IN,@DELETE_DT_IN,@DEL_REASON_IND_IN,@OFFICE_ID,@LAPV,
                  @BOSL,
                  @LSAGR,
                  @LRELS,
                  @OPOAT,
                  @OVPOS,
                  @OPPOS,  
                  @OOSP,
                  @OSSCF,
                  @EMTST,
                  @ONVIS,
                  @OOPRV,
                  @OTLE,
                  @OCFO,
                  @OPCNL,
                  @OSTIN,
                  @SRLV6,
                  @OCSTF,
                  @IRPPL,
                  @PLCRP,
                  @PRSZP,      
                  @STFMG,
                  @STRNU,
                  @ADENS,
                  @B3CSF,
                  @OWGTS)";

        /// <summary>
        /// Removes every scratch row of one session. removeDocuTempDetails uses it, and
        /// refreshDocuTempPageNumber calls that method before reinserting renumbered rows.
        /// </summary>
        private static String SQL_DEL_DOC_TEMP = " DELETE FROM " + SCHEMA + @".MCS_IR_DOC_TEMP 
                 WHERE SESSION_NBR = @SESSION_ID_IN ";

        /// <summary>
        /// Has no WHERE clause, so it empties the scratch table for every session at once.
        /// </summary>
        private static String SQL_DEL_ALL_DOC_TEMP = " DELETE FROM " + SCHEMA + @".MCS_IR_DOC_TEMP ";

        /// <summary>
        /// MAX over a WHERE with no GROUP BY always yields exactly one row, so the reader has a row
        /// even when the session has no records; MAX_PAGE is then NULL.
        /// </summary>
        private static String SQL_MAX_PAGE_NO = " SELECT MAX(PAGE_NBR) AS MAX_PAGE FROM " + SCHEMA + @".MCS_IR_DOC_TEMP 
                 WHERE SESSION_NBR = @SESSION_ID_IN";

        /// <summary>
        /// Updates one scratch row, matched by session, vehicle id and unit number. It rewrites the
        /// flag, title, office and document-code columns. It leaves the key columns, SR_NBR,
        /// PAGE_NBR, plate, VIN, comment and delete columns as they were, so paging is not
        /// disturbed by an update.
        /// </summary>
        private static String UPDATE_DOC_TEMP_TBL = "UPDATE " + SCHEMA + @".MCS_IR_DOC_TEMP SET 
                     TITLE_F = @TITLE_F_IN , 
                     FED_VEH_USE_TAX_F = @FED_VEH_USE_TAX_F_IN , 
                     MCS150_F = @MCS150_F_IN , 
                     PLATE_RETURN_F = @PLATE_RETURN_F_IN , 
                     ADVALOREM_F = @ADVALOREM_F_IN , 
                     SALES_TAX_F = @SALES_TAX_F_IN , 
                     NON_USE_F = @NON_USE_F_IN , 
                     CAB_CARD_RETURN_F = @CAB_CARD_RETURN_F_IN , 
                     OVERRIDE_F = @OVERRIDE_F_IN , 
                     MORE_DOC_F = @MORE_DOC_F_IN , 
                     UPDATE_F = @UPDATE_F_IN, 
                     TITLE_NBR = @TITLE_NBR_IN,
                     OFFICE_ID=@OFFICE_ID,
                     TITLE_JUR = @TITLE_JUR_IN, 
                    LAPV=@LAPV,
                    BOSL= @BOSL,
                 LSAGR= @LSAGR,
                    LRELS=@LRELS,
                  OPOAT=@OPOAT,
                  OVPOS=@OVPOS,
                  OPPOS=@OPPOS,  
                  OOSP=@OOSP,
                  OSSCF=@OSSCF,
                  EMTST=@EMTST,
                  ONVIS=@ONVIS,
                  OOPRV=@OOPRV,
                  OTLE=@OTLE,
                  OCFO=@OCFO,
                  OPCNL=@OPCNL,
                  OSTIN=@OSTIN,
                  SRLV6=@SRLV6,
                  OCSTF=@OCSTF,
                  IRPPL=@IRPPL,
                  PLCRP=@PLCRP,
                  PRSZP=@PRSZP,      
                  STFMG=@STFMG,
                  STRNU=@STRNU,
                  ADENS=@ADENS,
                  B3CSF=@B3CSF,
                  OWGTS=@OWGTS
                 WHERE SESSION_NBR = @SESSION_ID_IN 
                    AND VEH_ID = @VEH_ID_IN 
                    AND UNIT_NBR = @UNIT_NBR_IN ";

        /// <summary>
        /// Returns every column of every scratch row for the session, with no ORDER BY, so row
        /// order is whatever the server returns.
        /// </summary>
        private static String SQL_FETCH_ALL_DOCU_TEMP_RECORDS = @"SELECT *      
                        FROM                                          
                           " + SCHEMA + @".MCS_IR_DOC_TEMP             
                         WHERE SESSION_NBR = @SESSION_ID_IN";

        /// <summary>
        /// Matches one vehicle by account, fleet, fleet expiry year and month, supplement and VIN.
        /// It has no SESSION_NBR condition, so rows of any session can match.
        /// </summary>
        private static String SQL_DOC_DETAIL_FOR_INVOICE = @"SELECT * FROM  " + SCHEMA + @".MCS_IR_DOC_TEMP   
                        WHERE ACCOUNT_NBR= @ACCOUNT_NBR AND 
                              FL_NBR = @FL_NBR AND 
                              FL_EXP_CCYY = @FL_EXP_CCYY AND
                              FL_EXP_MM = @FL_EXP_MM AND
                              SUP_NBR= @SUP_NBR AND
                              VIN_ID = @VIN_ID";

        /// <summary>
        /// Rebuilt from scratch at the start of every fetchDocuTempDto call, because that method
        /// appends an ORDER BY to it.
        /// </summary>
        string SQL_FETCH_DOCU_TEMP_RECORDS;
        /// <summary>
        /// Rebuilt at the start of every searchUnitVinPlate call before its WHERE branch is
        /// appended.
        /// </summary>
        string SQL_SEARCH_UNIT_VIN_PLATE;

        /// <summary>
        /// Template for a collection report over SCHEMA_TRANS. It joins vehicle-supplement,
        /// vehicle, registration, document-relation and document tables, then runs three PIVOTs.
        /// They turn each document type into a status column, a _REF column with the document
        /// reference and a _NBR column with the document number. The outer GROUP BY with MAX
        /// collapses the several rows the pivots leave per vehicle into one. {0} takes an extra
        /// filter and {1} a list of excluded service types, both to be filled by String.Format
        /// before the text is valid SQL.
        /// </summary>
        private string SQL_FETCH_ALL_COLL_DETAILS = @"SELECT ACCOUNT_NBR,
  FL_NBR,
  FL_EXP_CCYY,
  FL_EXP_MM,
  SUP_NBR,
  VEH_ID,
  SEQ_NBR,
  VIN_ID,
  PLATE_NBR,
  UNIT_NBR,
  TITLE_NBR,
  TITLE_JUR,
  MODULE_NAME,
  TITLE_F,
  FED_VEH_USE_TAX_F,
  PLATE_RETURN_F,
  ADVALOREM_F,
  SALES_TAX_F,
  NON_USE_F,
  OTHER_DOC_F,
  MCS_COMMENT,
  CAB_CARD_RETURN_F,
  OVERRIDE_F,
  MORE_DOC_F,
  OFFICE_ID,
  MAX(HVUT) HVUT,
  MAX(LSC) LSC,
  MAX(REG) REG,
  MAX(BOSL) BOSL,
  MAX(TTL) TTL,
  MAX(INS) INS,
  MAX(SLT) SLT,
  MAX(PVT) PVT,
  MAX(PF4) PF4,
  MAX(SRF) SRF,
  MAX(OPR) OPR,
  MAX(INR) INR,
  MAX(IFC) IFC,
  MAX(INS) INS,
  MAX(VI) VI,
  MAX(POW) POW,
  MAX(FADI) FADI,
  MAX(INQ) INQ,
  MAX(PLDT) PLDT,
  MAX(SLI) SLI,
  MAX(PLRTN) PLRTN,
 MAX(EDS) EDS,
 MAX(CBR) CBR,
 MAX(POS) POS,
 MAX(POT) POT,
 MAX(TRL) TRL,

  MAX(HVUT_REF) HVUT_REF,
  MAX(LSC_REF) LSC_REF,
  MAX(REG_REF) REG_REF,
  MAX(BOSL_REF) BOSL_REF,
  MAX(TTL_REF) TTL_REF,
  MAX(INS_REF) INS_REF,
  MAX(SLT_REF) SLT_REF,
  MAX(PVT_REF) PVT_REF,
  MAX(PF4_REF) PF4_REF,
  MAX(SRF_REF) SRF_REF,
  MAX(OPR_REF) OPR_REF,
  MAX(INR_REF) INR_REF,
  MAX(IFC_REF) IFC_REF,
  MAX(INS_REF) INS_REF,
  MAX(VI_REF) VI_REF,
  MAX(POW_REF) POW_REF,
  MAX(FADI_REF) FADI_REF,
  MAX(INQ_REF) INQ_REF,
  MAX(PLDT_REF) PLDT_REF,
  MAX(SLI_REF) SLI_REF,
  MAX(PLRTN_REF) PLRTN_REF,
 MAX(EDS_REF) EDS_REF,
 MAX(CBR_REF) CBR_REF,
MAX(POS_REF) POS_REF,
MAX(POT_REF) POT_REF,
MAX(TRL_REF) TRL_REF,

  MAX(HVUT_NBR) HVUT_NBR,
  MAX(LSC_NBR) LSC_NBR,
  MAX(REG_NBR) REG_NBR,
  MAX(BOSL_NBR) BOSL_NBR,
  MAX(TTL_NBR) TTL_NBR,
  MAX(INS_NBR) INS_NBR,
  MAX(SLT_NBR) SLT_NBR,
  MAX(PVT_NBR) PVT_NBR,
  MAX(PF4_NBR) PF4_NBR,
  MAX(SRF_NBR) SRF_NBR,
  MAX(OPR_NBR) OPR_NBR,
  MAX(INR_NBR) INR_NBR,
  MAX(IFC_NBR) IFC_NBR,
  MAX(INS_NBR) INS_NBR,
  MAX(VI_NBR) VI_NBR,
  MAX(POW_NBR) POW_NBR,
  MAX(FADI_NBR) FADI_NBR,
  MAX(INQ_NBR) INQ_NBR,
  MAX(PLDT_NBR) PLDT_NBR,
  MAX(SLI_NBR) SLI_NBR,
  MAX(PLRTN_NBR) PLRTN_NBR,
 MAX(EDS_NBR) EDS_NBR,
 MAX(EDDEC_NBR) EDDEC_NBR,
 MAX(IDDEC_NBR) IDDEC_NBR,
 MAX(CBR_NBR) CBR_NBR,
 MAX(POS_NBR) POS_NBR,
 MAX(POT_NBR) POT_NBR,
 MAX(TRL_NBR) TRL_NBR
FROM
  (SELECT *
  FROM
    (SELECT A.ACCOUNT_NBR,
      A.FL_NBR,
      A.FL_EXP_CCYY,
      A.FL_EXP_MM,
      A.SUP_NBR,
      A.VEH_ID,
      A.SEQ_NBR,
      A.TITLE_F,
      A.FED_VEH_USE_TAX_F,
      A.PLATE_RETURN_F,
      A.ADVALOREM_F,
      A.SALES_TAX_F,
      A.NON_USE_F,
      A.OTHER_DOC_F,
      A.MCS_COMMENT,
      A.CAB_CARD_RETURN_F,
      A.OVERRIDE_F,
      A.MORE_DOC_F,
      A.OFFICE_ID,
      B.VIN_ID,
      C.PLATE_NBR,
      C.UNIT_NBR,
      C.TITLE_NBR,
      C.TITLE_JUR,
      D.MODULE_NAME,
      D.DOC_NBR,
      D.doc_type,
      D.doc_type+'_NBR' DOC_TYPE_NBR,
      D.doc_type+'_REF' DOC_TYPE_REF,
      E.doc_stat_ind,
      E.DOC_REF_NBR
    FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP A
    INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_VEH B
    ON A.VEH_ID  =B.VEH_ID
    AND A.SEQ_NBR=B.SEQ_NBR
    INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_REG C
    ON A.REG_ID=C.REG_ID
    LEFT JOIN " + SCHEMA_TRANS + @".MCS_DOCUMENT_REL_IRP D
    ON A.ACCOUNT_NBR =D.ACCOUNT_NBR
    AND A.FL_NBR     =D.FL_NBR
    AND A.FL_EXP_CCYY=D.FL_EXP_CCYY
    AND A.FL_EXP_MM  =D.FL_EXP_MM
    AND A.SUP_NBR    =D.SUP_NBR
    AND A.VEH_ID     =D.VEH_ID
    LEFT JOIN " + SCHEMA_TRANS + @".MCS_DOCUMENT E
    ON D.DOC_NBR             =E.DOC_NBR
    WHERE A.ACCOUNT_NBR      = @ACCOUNT_NBR
    AND A.FL_NBR             = @FL_NBR
    AND A.FL_EXP_CCYY        = @FL_EXP_CCYY
    AND A.FL_EXP_MM          = @FL_EXP_MM
    AND A.SUP_NBR            = @SUP_NBR
    AND A.SRVC_TYPE_IND NOT IN ( {1} )
    AND (A.SUP_NBR NOT      IN
      (SELECT SUP_NBR
      FROM " + SCHEMA_TRANS + @".MCS_IR_SUP
      WHERE ACCOUNT_NBR     = @ACCOUNT_NBR
      AND FL_NBR            = @FL_NBR
      AND FL_EXP_CCYY       = @FL_EXP_CCYY
      AND FL_EXP_MM         = @FL_EXP_MM
      AND SUP_TYPE_IND NOT IN ( 'EOU' )
      )
    OR A.SRVC_TYPE_IND NOT                     IN ( 'AXF' ) )
    {0}
    ) as te 
    PIVOT( Max(doc_stat_ind) FOR  [DOC_TYPE] IN([HVUT],[LSC],[REG],[BOSL],[TTL],[INS],[SLT],[PVT],[PF4],[SRF],[OPR],[INR],[IFC],[VI],[POW],[FADI],[INQ],[PLDT],[SLI],[PLRTN],[EDS],[CBR],[POS],[POT],[TRL])) AS p1
    PIVOT( Max(doc_ref_nbr) FOR  [DOC_TYPE_REF] IN([HVUT_REF],[LSC_REF],[REG_REF],[BOSL_REF],[TTL_REF],[INS_REF],[SLT_REF],[PVT_REF],[PF4_REF],[SRF_REF],[OPR_REF],[INR_REF],[IFC_REF],[VI_REF],[POW_REF],[FADI_REF],[INQ_REF],[PLDT_REF],[SLI_REF],[PLRTN_REF],[EDS_REF],[CBR_REF],[POS_REF],[POT_REF],[TRL_REF])) AS p2
    PIVOT( Max(DOC_NBR) FOR  [DOC_TYPE_NBR] IN([HVUT_NBR],[LSC_NBR],[REG_NBR],[BOSL_NBR],[TTL_NBR],[INS_NBR],[SLT_NBR],[PVT_NBR],[PF4_NBR],[SRF_NBR],[OPR_NBR],[INR_NBR],[IFC_NBR],[VI_NBR],[POW_NBR],[FADI_NBR],[INQ_NBR],[PLDT_NBR],[SLI_NBR],[PLRTN_NBR],[EDS_NBR],[CBR_NBR],[POS_NBR],[POT_NBR],[TRL_NBR])) AS p3
  ) as t
GROUP BY ACCOUNT_NBR,
  FL_NBR,
  FL_EXP_CCYY,
  FL_EXP_MM,
  SUP_NBR,
  VEH_ID,
  SEQ_NBR,
  VIN_ID,
  PLATE_NBR,
  UNIT_NBR,
  TITLE_NBR,
  TITLE_JUR,
  MODULE_NAME,
  TITLE_F,
  FED_VEH_USE_TAX_F,
  PLATE_RETURN_F,
  ADVALOREM_F,
  SALES_TAX_F,
  NON_USE_F,
  OTHER_DOC_F,
  MCS_COMMENT,
  CAB_CARD_RETURN_F,
  OVERRIDE_F,
  MORE_DOC_F,
  OFFICE_ID";

        /// <summary>
        /// Template for one vehicle's document statuses. Its derived table is left open after the
        /// last WHERE condition, so the caller must append the closing parenthesis and a PIVOT, as
        /// fetchDetailsVehId does. {0} is an optional extra filter. Inner JOINs to the document
        /// tables mean a vehicle with no document rows returns nothing.
        /// </summary>
        private string SQL_FETCH_DETAILS_VEHID = @" SELECT          LAPV,
                  BOSL,
                  LSAGR,
                  LRELS,
                  OPOAT,
                  OVPOS,
                  OPPOS,  
                  OOSP,
                  OSSCF,
                  EMTST,
                  ONVIS,
                  OOPRV,
                  OTLE,
                  OCFO,
                  OPCNL,
                  OSTIN,
                  SRLV6,
                  OCSTF,
                  IRPPL,
                  PLCRP,
                  PRSZP,      
                  STFMG,
                  STRNU,
                  ADENS,
                  B3CSF,
                  OWGTS,ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,SUP_NBR,VEH_ID,VIN_ID,UNIT_NBR,TITLE_F,FED_VEH_USE_TAX_F,MCS150_F,PLATE_RETURN_F,ADVALOREM_F,SALES_TAX_F,NON_USE_F,OTHER_DOC_F,MCS_COMMENT,CAB_CARD_RETURN_F,SEQ_NBR,OVERRIDE_F,PLATE_NBR,MORE_DOC_F,TITLE_NBR,TITLE_JUR,OFFICE_ID from 
 (SELECT A.ACCOUNT_NBR, A.FL_NBR, A.FL_EXP_CCYY, A.FL_EXP_MM, 
             A.SUP_NBR, A.VEH_ID,B.VIN_ID,C.UNIT_NBR, 
             A.TITLE_F, A.FED_VEH_USE_TAX_F, A.MCS150_F, A.PLATE_RETURN_F, 
             A.ADVALOREM_F, A.SALES_TAX_F, A.NON_USE_F,A.OTHER_DOC_F, A.MCS_COMMENT, 
             A.CAB_CARD_RETURN_F, A.SEQ_NBR, A.OVERRIDE_F, C.PLATE_NBR,
             A.MORE_DOC_F,C.TITLE_NBR,C.TITLE_JUR,A.OFFICE_ID, 
               MI.DOC_TYPE,MD.DOC_STAT_IND FROM dbo.MCS_IR_VEH_SUP A 
             JOIN dbo.MCS_IR_VEH B on B.VEH_ID = A.VEH_ID 
                        AND B.SEQ_NBR = A.SEQ_NBR 
             JOIN dbo.MCS_IR_REG C on C.REG_ID = A.REG_ID 
             JOIN dbo.MCS_DOCUMENT_REL_IRP MI on MI.ACCOUNT_NBR = A.ACCOUNT_NBR and MI.FL_NBR=A.FL_NBR and MI.SUP_NBR=A.SUP_NBR and MI.FL_EXP_CCYY=A.FL_EXP_CCYY and MI.FL_EXP_MM=A.FL_EXP_MM and MI.VEH_ID=A.VEH_ID 
                 JOIN dbo.MCS_DOCUMENT MD on MI.DOC_NBR=MD.DOC_NBR
             WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR
             AND A.FL_NBR = @FL_NBR 
             AND A.FL_EXP_CCYY = @FL_EXP_CCYY 
             AND A.SUP_NBR = @SUP_NBR 
             AND A.VEH_ID = @VEH_ID 
             AND A.SRVC_TYPE_IND NOT IN ('AXF') 
             {0}
             AND (A.SUP_NBR NOT IN (SELECT SUP_NBR FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = @ACCOUNT_NBR
                 AND FL_NBR = @FL_NBR 
                 AND FL_EXP_CCYY = @FL_EXP_CCYY
                 AND SUP_TYPE_IND NOT IN ('EOU'))
                 OR A.SRVC_TYPE_IND NOT IN ('DEV','AXV'))";
        /// <summary>
        /// Every query in this class goes through the given IDao for connections, commands,
        /// parameters and typed column reads, so it must be non-null before any method is called.
        /// </summary>
        public DocuTempDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(DocuTempDaoSql));
            _isInitialized = true;
        }
        /// <summary>
        /// Lists the vehicles of one supplement with a column per document type holding that
        /// document's status. VehId selects the filter: "coll" (any case, trimmed) drops vehicles
        /// that still have an open 'O' document, any other non-blank value keeps only that vehicle,
        /// and blank applies no extra filter. Each row gets a 1-based serial number in reader
        /// order. sortExpression, sortDirection and fleetExpMonth do not change the SQL that runs.
        /// </summary>
        public DocuTempDto[] fetchAllCollectedDocuTempDto(String sortExpression, SortDirection sortDirection, int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, String VehId)
        {
            logger.debug("Entering DocuTempDaoSql.fetchAllCollectedDocuTempDto()");
            System.Data.IDbConnection conn = null; System.Data.IDbCommand cStmt = null; System.Data.IDataReader rs = null;
            System.Collections.ArrayList list = new System.Collections.ArrayList();

            // Used only to print the inputs when the query fails; VehId is recorded under the key
            // "flag".
            Dictionary<String, Object> logMap = new Dictionary<string, Object>();
            logMap.Add("accountNbr",accountNbr);
            logMap.Add("fleetNo",fleetNo);
            logMap.Add("fleetExpYear",fleetExpYear);
            logMap.Add("suppNo",suppNo);
            logMap.Add("flag",VehId);

            try
            {
                String sortOrder = (sortDirection.Equals(SortDirection.Ascending) ? "ASC" : "DESC");

                if (StringUtil.equalsIgnoreCaseOr(sortExpression, new String[] { "UNIT_NBR", "PLATE_NBR", "LESSOR_NAME" }))
                {
                    sortExpression = "C." + sortExpression;
                }
                else if (StringUtil.equalsIgnoreCaseOr(sortExpression, new String[] { "VIN_ID" }))
                {
                    sortExpression = "B." + sortExpression;
                }

                // The template is reassigned on every call because the String.Format below
                // overwrites the field with filled-in text; without this the next call would find
                // no {0} to fill. This version binds no FL_EXP_MM, and its LEFT OUTER JOINs keep
                // vehicles that have no document rows, which then get NULL in every document
                // column. The derived table is left open for SORT_CLAUSE to close.
                SQL_FETCH_ALL_COLL_DETAILS=@"  SELECT PLATE_NBR,VEH_ID,UNIT_NBR,
                  VIN_ID,
                  LAPV,
                  BOSL,
                  LSAGR,
                  LRELS,
                  OPOAT,
                  OVPOS,
                  OPPOS,  
                  OOSP,
                  OSSCF,
                  EMTST,
                  ONVIS,
                  OOPRV,
                  OTLE,
                  OCFO,
                  OPCNL,
                  OSTIN,
                  SRLV6,
                  OCSTF,
                  IRPPL,
                  PLCRP,
                  PRSZP,      
                  STFMG,
                  STRNU,
                  ADENS,
                  B3CSF,
                  OWGTS,ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,SUP_NBR,VEH_ID,VIN_ID,UNIT_NBR,TITLE_F,FED_VEH_USE_TAX_F,MCS150_F,PLATE_RETURN_F,ADVALOREM_F,SALES_TAX_F,NON_USE_F,OTHER_DOC_F,MCS_COMMENT,CAB_CARD_RETURN_F,SEQ_NBR,OVERRIDE_F,PLATE_NBR,MORE_DOC_F,TITLE_NBR,TITLE_JUR,OFFICE_ID
                FROM(SELECT A.ACCOUNT_NBR, A.FL_NBR, A.FL_EXP_CCYY, A.FL_EXP_MM, 
                      A.SUP_NBR, A.VEH_ID,B.VIN_ID,C.UNIT_NBR, 
                      A.TITLE_F, A.FED_VEH_USE_TAX_F, A.MCS150_F, A.PLATE_RETURN_F, 
                      A.ADVALOREM_F, A.SALES_TAX_F, A.NON_USE_F,A.OTHER_DOC_F, A.MCS_COMMENT, 
                      A.CAB_CARD_RETURN_F, A.SEQ_NBR, A.OVERRIDE_F, C.PLATE_NBR, 
                      A.MORE_DOC_F,C.TITLE_NBR,C.TITLE_JUR,A.OFFICE_ID,MI.DOC_TYPE,MD.DOC_STAT_IND FROM dbo.MCS_IR_VEH_SUP A 
                      JOIN dbo.MCS_IR_VEH B on B.VEH_ID = A.VEH_ID 
                               AND B.SEQ_NBR = A.SEQ_NBR 
                      JOIN dbo.MCS_IR_REG C on C.REG_ID = A.REG_ID
                      LEFT OUTER JOIN dbo.MCS_DOCUMENT_REL_IRP MI on MI.ACCOUNT_NBR = A.ACCOUNT_NBR and MI.FL_NBR=A.FL_NBR and MI.SUP_NBR=A.SUP_NBR and MI.FL_EXP_CCYY=A.FL_EXP_CCYY and MI.FL_EXP_MM=A.FL_EXP_MM and MI.VEH_ID=A.VEH_ID 
                LEFT OUTER JOIN dbo.MCS_DOCUMENT MD on MI.DOC_NBR=MD.DOC_NBR
                             WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR_IN	 
                                 AND A.FL_NBR = @FL_NBR_IN 
                                 AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN
                                 AND A.SUP_NBR = @SUP_NBR_IN 
                                 AND A.SRVC_TYPE_IND NOT IN ('DEV','AXF','VCF')
                                 {0}
                             AND (A.SUP_NBR NOT IN (SELECT SUP_NBR FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN
                 AND FL_NBR = @FL_NBR_IN 
                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN
                 AND SUP_TYPE_IND NOT IN ('EOU'))
                 OR A.SRVC_TYPE_IND NOT IN ('DEV','AXV'))";

                // Decides whether a fifth parameter is created and bound, so it must match the
                // filter text placed into {0}.
                bool filterByVehId = false;
                // A null VehId throws at Trim; the catch below logs it and rethrows it wrapped.
                if (StringUtil.equalsIgnoreCase(VehId.Trim(), "coll"))
                {

                    // The NOT EXISTS drops any vehicle with at least one related document whose
                    // status is 'O'. For example, a vehicle with documents in statuses 'C' and 'O'
                    // is left out, while one with only 'C' documents or none at all stays.
                    SQL_FETCH_ALL_COLL_DETAILS = String.Format(SQL_FETCH_ALL_COLL_DETAILS, @"AND NOT EXISTS (SELECT 1 FROM MCS_DOCUMENT_REL_IRP MI2, MCS_DOCUMENT MD2
						WHERE MI2.DOC_NBR=MD2.DOC_NBR
							AND MI2.ACCOUNT_NBR=A.ACCOUNT_NBR
							AND MI2.FL_NBR=A.FL_NBR
							AND MI2.FL_EXP_CCYY=A.FL_EXP_CCYY
							AND MI2.FL_EXP_MM=A.FL_EXP_MM
							AND MI2.SUP_NBR=A.SUP_NBR
							AND MI2.VEH_ID=A.VEH_ID
							AND MD2.DOC_STAT_IND='O')");
                }
                else if (!StringUtil.isEmptyTrim(VehId))
                {

                    // Only this branch references @VEH_ID_IN, which is why filterByVehId raises
                    // the parameter count to five.
                    SQL_FETCH_ALL_COLL_DETAILS = String.Format(SQL_FETCH_ALL_COLL_DETAILS, "AND A.VEH_ID = @VEH_ID_IN");
                    filterByVehId = true;
                }
                else
                {
                    // Formatting with an empty string still has to run, so that the literal {0}
                    // does not reach the server.
                    SQL_FETCH_ALL_COLL_DETAILS = String.Format(SQL_FETCH_ALL_COLL_DETAILS, "");
                }



                String SQL_FETCH_DOCU_COLL_REPORT = "";
                // Despite the name this holds no ORDER BY. It closes the derived table as dt and
                // pivots MAX(DOC_STAT_IND) over the 26 listed document types, so each becomes a
                // column. These are the same names the outer select list and rsToDto read.
                String SORT_CLAUSE = @")dt Pivot (MAX(DOC_STAT_IND) FOR dt.DOC_TYPE IN ([OCSTF],[LAPV],[BOSL],[LSAGR],[LRELS],[OPOAT],[OVPOS],[OPPOS],[OOSP],[OSSCF],[EMTST],[ONVIS],[OOPRV],[OTLE],[OCFO],[OPCNL],[OSTIN],[SRLV6],[IRPPL],[PLCRP],[PRSZP],[STFMG],[STRNU],[ADENS],[B3CSF],[OWGTS])) pt ";

                SQL_FETCH_DOCU_COLL_REPORT = SQL_FETCH_ALL_COLL_DETAILS + SORT_CLAUSE;

                conn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_DOCU_COLL_REPORT);

                // For example, VehId "1234" creates five parameters, while "coll" or blank creates
                // four; the fifth exists only when the SQL names @VEH_ID_IN.
                System.Data.IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cStmt, filterByVehId ? 5 : 4);
                _daoImpl.PopulateDBParameterNoCase(parameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateDBParameterNoCase(parameters[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateDBParameterNoCase(parameters[2], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateDBParameterNoCase(parameters[3], "SUP_NBR_IN", suppNo);
                if (filterByVehId)
                {
                    // The trimmed value is bound, so " 1234 " matches vehicle 1234.
                    _daoImpl.PopulateIDbDataParameter(parameters[4], "VEH_ID_IN", VehId.Trim());
                }

                _daoImpl.AddRange(cStmt, parameters);
                rs = cStmt.ExecuteReader();
                // Serial numbers start at 1 and follow reader order; they become SrNo on each DTO,
                // which insertDocuTemp later uses to compute page numbers.
                int count = 1;
                while (rs.Read())
                {
                    DocuTempDto docuTempDto = rsToDto(rs, count);
                    count++;
                    if (docuTempDto == null)
                        continue;

                    list.Add(docuTempDto);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in  DocuTempDaoSql.fetchAllCollectedDocuTempDto() -Data[" + SerializationUtil.GiveStringOfParas(logMap) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ DocuTempDaoSql.fetchAllCollectedDocuTempDto() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cStmt != null) cStmt.Dispose();
                if (conn != null) conn.Close();
            }
            // With no matching rows the result is an empty array, not null.
            list.TrimToSize();
            logger.debug("exiting DocuTempDaoSql.fetchAllCollectedDocuTempDto()");
            return (DocuTempDto[])(list.ToArray(typeof(DocuTempDto)));
        }

        /// <summary>
        /// Returns the scratch rows of one session and page. sort is -1 for no ordering, 1 for VIN
        /// order, and any other value for plate order. Each row goes through rsToDtofroDocumentVeh,
        /// so only plate, VIN, unit, vehicle id and the document-code columns are filled.
        /// </summary>
        public DocuTempDto[] fetchDocuTempDto(String sessionId, int sort, int pageNo)
        {
            logger.debug("Entering DocuTempDaoSql.fetchDocuTempDto()");
            System.Data.IDbConnection conn = null; System.Data.IDbCommand cStmt = null; System.Data.IDataReader rs = null;
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            Dictionary<String, Object> logMap = new Dictionary<string, Object>();
            logMap.Add("sort",sort);
            try
            {
                #region SQL

                // The query sits in parentheses so that an ORDER BY can simply be appended after
                // the closing one.
                SQL_FETCH_DOCU_TEMP_RECORDS = @" (Select * FROM " + SCHEMA + @".MCS_IR_DOC_TEMP 
                       WHERE SESSION_NBR = @SESSION_ID_IN 
                       AND PAGE_NBR = @PAGE_NBR_IN
  )";

                // Example: sort 1 appends ORDER BY VIN_ID, sort 0 or 2 appends ORDER BY PLATE_NBR,
                // and -1 leaves the order to the server.
                if (sort != -1)
                {
                    if (sort == 1)
                    {
                        SQL_FETCH_DOCU_TEMP_RECORDS += " ORDER BY VIN_ID ";
                    }
                    else
                    {
                        SQL_FETCH_DOCU_TEMP_RECORDS += " ORDER BY PLATE_NBR";
                    }
                }


                #endregion SQL

                conn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_DOCU_TEMP_RECORDS);

                // Exactly two parameters, matching @SESSION_ID_IN and @PAGE_NBR_IN in the text
                // above.
                System.Data.IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cStmt, 2);
                _daoImpl.PopulateDBParameterNoCase(parameters[0], "SESSION_ID_IN", sessionId);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "PAGE_NBR_IN", pageNo);



                for (int i = 0; i < parameters.Length; i++)
                {
                    cStmt.Parameters.Add(parameters[i]);
                }

                rs = cStmt.ExecuteReader();

                while (rs.Read())
                {
                    list.Add(rsToDtofroDocumentVeh(rs));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  DocuTempDaoSql.fetchDocuTempDto() - Data[" + SerializationUtil.GiveStringOfParas(logMap) + "]Exception @ " + e.Message, e);
                throw new Exception("Exception @ DocuTempDaoSql.fetchDocuTempDto() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cStmt != null) cStmt.Dispose();
                if (conn != null) conn.Close();
            }
            list.TrimToSize();

            logger.debug("exiting DocuTempDaoSql.fetchDocuTempDto()");
            return (DocuTempDto[])(list.ToArray(typeof(DocuTempDto)));
        }

        /// <summary>
        /// Stores one DTO in the scratch table under the given session, first setting its page
        /// number from its serial number and the page size range. The return value stays 0 whether
        /// or not the insert succeeds; a failure surfaces only as the rethrown exception. The DTO
        /// passed in is modified, since its page number and session id are set on it.
        /// </summary>
        public int insertDocuTemp(DocuTempDto docuTempDto, int range, String sessionId)
        {
            logger.debug("Entering DocuTempDaoSql.insertDocuTemp()");
            System.Data.IDbConnection conn = null; System.Data.IDbCommand cStmt = null; System.Data.IDataReader rs = null;
            int intValue = 0;

            int div = 0;
            int srpass = range;
            int srpass1 = 0;
            int srpass2 = 0;
            int pageno = 0;
            String argsValue = "";
            Dictionary<String, Object> logMap = new Dictionary<string, Object>();
            logMap.Add("range", range);
            logMap.Add("sessionId", sessionId);
            try
            {

                srpass = range;

                conn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(conn, SQL_INS_DOC_TEMP_TBL);

                // Serials up to range land on page 1; for example, with range 10, serials 1 to 10
                // all get page 1.
                if (docuTempDto.getSrNo() <= range)
                    docuTempDto.setPageNo(1);
                else
                {
                    // The remainder shows how far the serial is into its page. Example: range 10,
                    // serial 25 gives div 5.
                    div = docuTempDto.getSrNo() % range;
                    if (div != 0)
                    {
                        // With serial 25 and range 10: srpass1 = 25 - 5 = 20 and srpass2 = 30, the
                        // last serial of that page.
                        srpass1 = docuTempDto.getSrNo() - div;
                        srpass2 = srpass1 + range;
                    }
                    else if (div == 0)
                    {
                        // A serial that is an exact multiple is the last on its page; for example,
                        // serial 20 with range 10 gives srpass2 = 20.
                        srpass2 = docuTempDto.getSrNo();
                    }

                    // In both branches srpass2 is at least the serial for positive inputs, so the
                    // page is set. Example: 30 / 10 = 3 for serial 25, and 20 / 10 = 2 for serial
                    // 20.
                    if (docuTempDto.getSrNo() <= srpass2)
                    {
                        pageno = srpass2 / range;
                        docuTempDto.setPageNo(pageno);
                    }


                }

                // The session argument replaces whatever session the DTO already held, so every
                // row written here belongs to sessionId.
                docuTempDto.setSessionId(sessionId);
                // Passing null as methodName is what makes setStatement bind the parameters; a
                // non-null name binds none.
                setStatement(null, cStmt, docuTempDto);


                cStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // A range of 0 with a serial above 0 reaches % and throws DivideByZeroException,
                // which ends up here with the DTO's values dumped into the log.
                argsValue = SerializationUtil.GiveStringOfParas(logMap) + SerializationUtil.InvokeMethods(docuTempDto);
                logger.fatal("Exception in  DocuTempDaoSql.insertDocuTemp() - Data[" + argsValue + "]Exception @ " + e.Message, e);
                throw new Exception("Exception @ DocuTempDaoSql.insertDocuTemp() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cStmt != null) cStmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("exiting DocuTempDaoSql.insertDocuTemp()");
            return intValue;
        }

        /// <summary>
        /// Lists the vehicles of one supplement that still have a document in status 'O', with a
        /// column per document type holding its status. Rows get 1-based serials in reader order,
        /// like fetchAllCollectedDocuTempDto. sortExpression and sortDirection do not change the
        /// SQL that runs.
        /// </summary>
        public DocuTempDto[] fetchDocuTrackingToFill(String sortExpression, SortDirection sortDirection, int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo)
        {
            logger.debug("Entering DocuTempDaoSql.fetchDocuTrackingToFill()");
            System.Data.IDbConnection conn = null; System.Data.IDbCommand cStmt = null; System.Data.IDataReader rs = null;
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            Dictionary<String, Object> logMap = new Dictionary<string, Object>();
            logMap.Add("accountNbr", accountNbr);
            logMap.Add("fleetNo", fleetNo);
            logMap.Add("fleetExpYear", fleetExpYear);
            logMap.Add("suppNo", suppNo);
            try
            {
                String sortOrder = (sortDirection.Equals(SortDirection.Ascending) ? "ASC" : "DESC");

                if (StringUtil.equalsIgnoreCaseOr(sortExpression, new String[] { "UNIT_NBR", "PLATE_NBR", "LESSOR_NAME" }))
                {
                    sortExpression = "C." + sortExpression;
                }
                else if (StringUtil.equalsIgnoreCaseOr(sortExpression, new String[] { "VIN_ID" }))
                {
                    sortExpression = "B." + sortExpression;
                }
                // Inner JOINs to the document tables keep only vehicles that have documents, and
                // MODULE_NAME='VEH' limits those rows to vehicle-module documents. EXISTS requires
                // at least one 'O' document. The VEH_ID NOT IN subquery drops any vehicle that
                // also appears on a supplement with a higher number in the same fleet and year.
                // For example, with supplement 3 requested, a vehicle also present on supplement 5
                // is skipped. The PIVOT clause is written inline, so no String.Format is needed.
                String SQL_FETCH_DOCU_TRACKING_TO_FILL = @"  SELECT          LAPV,
                  BOSL,
                  LSAGR,
                  LRELS,
                  OPOAT,
                  OVPOS,
                  OPPOS,  
                  OOSP,
                  OSSCF,
                  EMTST,
                  ONVIS,
                  OOPRV,
                  OTLE,
                  OCFO,
                  OPCNL,
                  OSTIN,
                  SRLV6,
                  OCSTF,
                  IRPPL,
                  PLCRP,
                  PRSZP,      
                  STFMG,
                  STRNU,
                  ADENS,
                  B3CSF,
                  OWGTS,ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,SUP_NBR,VEH_ID,VIN_ID,UNIT_NBR,TITLE_F,FED_VEH_USE_TAX_F,MCS150_F,PLATE_RETURN_F,ADVALOREM_F,SALES_TAX_F,NON_USE_F,OTHER_DOC_F,MCS_COMMENT,CAB_CARD_RETURN_F,SEQ_NBR,OVERRIDE_F,PLATE_NBR,MORE_DOC_F,TITLE_NBR,TITLE_JUR,OFFICE_ID from 
( SELECT A.ACCOUNT_NBR, A.FL_NBR, A.FL_EXP_CCYY, A.FL_EXP_MM, 
                 A.SUP_NBR, A.VEH_ID, B.VIN_ID, C.UNIT_NBR, 
                 A.TITLE_F, A.FED_VEH_USE_TAX_F, A.MCS150_F, A.PLATE_RETURN_F, 
                 A.ADVALOREM_F, A.SALES_TAX_F, A.NON_USE_F, A.OTHER_DOC_F, A.MCS_COMMENT, 
                 A.CAB_CARD_RETURN_F, A.SEQ_NBR, A.OVERRIDE_F,A.OFFICE_ID, C.PLATE_NBR, 
                 A.MORE_DOC_F,C.TITLE_NBR,C.TITLE_JUR,MI.DOC_TYPE,MD.DOC_STAT_IND
                 FROM dbo.MCS_IR_VEH_SUP A 
                 JOIN dbo.MCS_IR_VEH B on B.VEH_ID = A.VEH_ID 
                                                AND B.SEQ_NBR = A.SEQ_NBR 
                 JOIN dbo.MCS_IR_REG C on C.REG_ID = A.REG_ID 
                 JOIN dbo.MCS_DOCUMENT_REL_IRP MI on MI.ACCOUNT_NBR = A.ACCOUNT_NBR and MI.FL_NBR=A.FL_NBR and MI.SUP_NBR=A.SUP_NBR and MI.FL_EXP_CCYY=A.FL_EXP_CCYY and MI.FL_EXP_MM=A.FL_EXP_MM and MI.VEH_ID=A.VEH_ID 
                 JOIN dbo.MCS_DOCUMENT MD on MI.DOC_NBR=MD.DOC_NBR
                 WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR_IN
                     AND A.FL_NBR = @FL_NBR_IN 
                     AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                     AND A.SUP_NBR = @SUP_NBR_IN
                  AND A.SRVC_TYPE_IND NOT IN('DEV','AXF','VCF')
                  AND MI.MODULE_NAME='VEH'
                  AND EXISTS (SELECT 1 FROM MCS_DOCUMENT_REL_IRP MI2, MCS_DOCUMENT MD2
						WHERE MI2.DOC_NBR=MD2.DOC_NBR
							AND MI2.ACCOUNT_NBR=A.ACCOUNT_NBR
							AND MI2.FL_NBR=A.FL_NBR
							AND MI2.FL_EXP_CCYY=A.FL_EXP_CCYY
							AND MI2.FL_EXP_MM=A.FL_EXP_MM
							AND MI2.SUP_NBR=A.SUP_NBR
							AND MI2.VEH_ID=A.VEH_ID
							AND MD2.DOC_STAT_IND='O')
                     AND A.VEH_ID NOT IN (SELECT VEH_ID FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN
                         AND FL_NBR = @FL_NBR_IN 
                         AND FL_EXP_CCYY = @FL_EXP_CCYY_IN
                         AND SUP_NBR > @SUP_NBR_IN)
                         AND (A.SUP_NBR NOT IN (SELECT SUP_NBR FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN
                 AND FL_NBR = @FL_NBR_IN 
                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN
                 AND SUP_TYPE_IND NOT IN ('EOU'))
                 OR A.SRVC_TYPE_IND NOT IN ('DEV','AXV'))) dt Pivot (MAX(DOC_STAT_IND) FOR dt.DOC_TYPE IN ([OCSTF],[LAPV],[BOSL],[LSAGR],[LRELS],[OPOAT],[OVPOS],[OPPOS],[OOSP],[OSSCF],[EMTST],[ONVIS],[OOPRV],[OTLE],[OCFO],[OPCNL],[OSTIN],[SRLV6],[IRPPL],[PLCRP],[PRSZP],[STFMG],[STRNU],[ADENS],[B3CSF],[OWGTS])) pt";


                conn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_DOCU_TRACKING_TO_FILL);

                // Four parameters match the four names used in the text, which has no
                // fleet-expiry-month condition.
                System.Data.IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cStmt, 4);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "SUP_NBR_IN", suppNo);

                _daoImpl.AddRange(cStmt, parameters);
                rs = cStmt.ExecuteReader();
                // Serial numbering starts at 1, as in fetchAllCollectedDocuTempDto.
                int count = 1;
                while (rs.Read())
                {
                    DocuTempDto docuTempDto = rsToDto(rs, count);
                    count++;
                    if (docuTempDto == null)
                        continue;

                    list.Add(docuTempDto);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in  DocuTempDaoSql.fetchDocuTrackingToFill() -Data[" + SerializationUtil.GiveStringOfParas(logMap) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ DocuTempDaoSql.fetchDocuTrackingToFill() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cStmt != null) cStmt.Dispose();
                if (conn != null) conn.Close();
            }
            list.TrimToSize();
            logger.debug("exiting DocuTempDaoSql.fetchDocuTrackingToFill()");
            return (DocuTempDto[])(list.ToArray(typeof(DocuTempDto)));
        }

        /// <summary>
        /// Binds the 55 parameters SQL_INS_DOC_TEMP_TBL needs, reading each value from the DTO.
        /// Every caller in this class passes null for methodName; any other value returns without
        /// binding anything, and the insert would then fail on missing parameters.
        /// </summary>
        private void setStatement(String methodName, System.Data.IDbCommand cStmt, DocuTempDto docuTempDto)
        {
            if (methodName != null) ;
            else
            {
                // The array order differs from the order of the VALUES list, so matching depends
                // on each parameter's @ name, not its position. The count of 55 equals the column
                // count of the insert.
                System.Data.IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cStmt, 55);
                // The value written to the SESSION_NBR column arrives under the name
                // SESSION_ID_IN.
                _daoImpl.PopulateIDbDataParameter(parameters[0], "SESSION_ID_IN", docuTempDto.getSessionId());
                _daoImpl.PopulateIDbDataParameter(parameters[1], "SR_NBR_IN", docuTempDto.getSrNo());
                _daoImpl.PopulateIDbDataParameter(parameters[2], "PAGE_NBR_IN", docuTempDto.getPageNo());
                _daoImpl.PopulateIDbDataParameter(parameters[3], "ACCOUNT_NBR_IN", docuTempDto.getAccountNo());
                _daoImpl.PopulateIDbDataParameter(parameters[4], "FL_NBR_IN", docuTempDto.getFleetNo());
                _daoImpl.PopulateIDbDataParameter(parameters[5], "FL_EXP_CCYY_IN", docuTempDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(parameters[6], "FL_EXP_MM_IN", docuTempDto.getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(parameters[7], "SUP_NBR_IN", docuTempDto.getSupNo());
                _daoImpl.PopulateIDbDataParameter(parameters[8], "VEH_ID_IN", docuTempDto.getVehId());
                _daoImpl.PopulateIDbDataParameter(parameters[9], "UNIT_NBR_IN", docuTempDto.getUnitNo());
                _daoImpl.PopulateIDbDataParameter(parameters[10], "PLATE_NBR_IN", docuTempDto.getPlateNo());
                _daoImpl.PopulateIDbDataParameter(parameters[11], "TITLE_F_IN", docuTempDto.getTitleF());
                _daoImpl.PopulateIDbDataParameter(parameters[12], "FED_VEH_USE_TAX_F_IN", docuTempDto.getFedVehUseTaxF());
                _daoImpl.PopulateIDbDataParameter(parameters[13], "MCS150_F_IN", docuTempDto.getMcs150F());
                _daoImpl.PopulateIDbDataParameter(parameters[14], "PLATE_RETURN_F_IN", docuTempDto.getPlateReturnedF());
                _daoImpl.PopulateIDbDataParameter(parameters[15], "ADVALOREM_F_IN", docuTempDto.getAdvalorenF());
                _daoImpl.PopulateIDbDataParameter(parameters[16], "SALES_TAX_F_IN", docuTempDto.getSalesTaxF());
                _daoImpl.PopulateIDbDataParameter(parameters[17], "NON_USE_F_IN", docuTempDto.getNonUseF());
                _daoImpl.PopulateIDbDataParameter(parameters[18], "CAB_CARD_RETURN_F_IN", docuTempDto.getCabCardReturnF());
                _daoImpl.PopulateIDbDataParameter(parameters[19], "OVERRIDE_F_IN", docuTempDto.getOverrideF());
                _daoImpl.PopulateIDbDataParameter(parameters[20], "MORE_DOC_F_IN", docuTempDto.getMoreDocsF());
                _daoImpl.PopulateIDbDataParameter(parameters[21], "MCS_COMMENT_IN", docuTempDto.getComments());
                _daoImpl.PopulateIDbDataParameter(parameters[22], "VIN_ID_IN", docuTempDto.getVinId());
                _daoImpl.PopulateIDbDataParameter(parameters[23], "UPDATE_F_IN", docuTempDto.getUpdateF());
                _daoImpl.PopulateIDbDataParameter(parameters[24], "TITLE_NBR_IN", docuTempDto.getTitleNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[25], "TITLE_JUR_IN", docuTempDto.getTitleJur());
                _daoImpl.PopulateIDbDataParameter(parameters[26], "DELETE_DT_IN", docuTempDto.getDeleteDate());
                // Set after populating, so the delete-date parameter is sent as DateTime whatever
                // type the helper picked.
                parameters[26].DbType = System.Data.DbType.DateTime;
                _daoImpl.PopulateIDbDataParameter(parameters[27], "DEL_REASON_IND_IN", docuTempDto.getDeleteReasonF());
                // This and the document-code parameters below carry no _IN suffix, matching
                // @OFFICE_ID, @LAPV and so on in the insert text.
                _daoImpl.PopulateIDbDataParameter(parameters[28], "OFFICE_ID", docuTempDto.OfficeId);

                _daoImpl.PopulateIDbDataParameter(parameters[29], "LAPV", docuTempDto.LAPV);
                _daoImpl.PopulateIDbDataParameter(parameters[30], "BOSL", docuTempDto.BOSL);
                _daoImpl.PopulateIDbDataParameter(parameters[31], "LSAGR", docuTempDto.LSAGR);
                _daoImpl.PopulateIDbDataParameter(parameters[32], "LRELS", docuTempDto.LRELS);
                _daoImpl.PopulateIDbDataParameter(parameters[33], "OPOAT", docuTempDto.OPOAT);
                _daoImpl.PopulateIDbDataParameter(parameters[34], "OVPOS", docuTempDto.OVPOS);
                _daoImpl.PopulateIDbDataParameter(parameters[35], "OPPOS", docuTempDto.OPPOS);
                _daoImpl.PopulateIDbDataParameter(parameters[36], "OOSP", docuTempDto.OOSP);
                _daoImpl.PopulateIDbDataParameter(parameters[37], "OSSCF", docuTempDto.OSSCF);
                _daoImpl.PopulateIDbDataParameter(parameters[38], "EMTST", docuTempDto.EMTST);
                _daoImpl.PopulateIDbDataParameter(parameters[39], "ONVIS", docuTempDto.ONVIS);
                _daoImpl.PopulateIDbDataParameter(parameters[40], "OOPRV", docuTempDto.OOPRV);
                _daoImpl.PopulateIDbDataParameter(parameters[41], "OTLE", docuTempDto.OTLE);
                _daoImpl.PopulateIDbDataParameter(parameters[42], "OCFO", docuTempDto.OCFO);
                _daoImpl.PopulateIDbDataParameter(parameters[43], "OPCNL", docuTempDto.OPCNL);
                _daoImpl.PopulateIDbDataParameter(parameters[44], "OSTIN", docuTempDto.OSTIN);
                _daoImpl.PopulateIDbDataParameter(parameters[45], "SRLV6", docuTempDto.SRLV6);
                _daoImpl.PopulateIDbDataParameter(parameters[46], "OCSTF", docuTempDto.OCSTF);
                _daoImpl.PopulateIDbDataParameter(parameters[47], "IRPPL", docuTempDto.IRPPL);
                _daoImpl.PopulateIDbDataParameter(parameters[48], "PLCRP", docuTempDto.PLCRP);
                _daoImpl.PopulateIDbDataParameter(parameters[49], "PRSZP", docuTempDto.PRSZP);
                _daoImpl.PopulateIDbDataParameter(parameters[50], "STFMG", docuTempDto.STFMG);
                _daoImpl.PopulateIDbDataParameter(parameters[51], "STRNU", docuTempDto.STRNU);
                _daoImpl.PopulateIDbDataParameter(parameters[52], "ADENS", docuTempDto.ADENS);
                _daoImpl.PopulateIDbDataParameter(parameters[53], "B3CSF", docuTempDto.B3CSF);
                _daoImpl.PopulateIDbDataParameter(parameters[54], "OWGTS", docuTempDto.OWGTS);
                // All 55 parameters are attached in one call; this step must come before the
                // caller runs ExecuteNonQuery.
                _daoImpl.AddRange(cStmt, parameters);
            }
        }

        /// <summary>
        /// Maps one scratch row into a lighter DTO for page display. It fills plate, VIN, unit
        /// number, vehicle id and the 26 document codes, and leaves the serial, page, key and flag
        /// fields at their defaults. It returns null only when the reader itself is null.
        /// </summary>
        private DocuTempDto rsToDtofroDocumentVeh(System.Data.IDataReader rs)
        {
            logger.debug("entering DocuTempDaoSql.rsToDtofroDocumentVeh()");
            DocuTempDto docuTempDto = null;
            if (rs != null)
            {
                docuTempDto = new DocuTempDto();
                docuTempDto.setPlateNo(_daoImpl.getStringValue(rs, "PLATE_NBR"));
                docuTempDto.setVinId(_daoImpl.getStringValue(rs, "VIN_ID"));
                docuTempDto.LAPV = _daoImpl.getStringValue(rs, "LAPV");
                docuTempDto.BOSL = _daoImpl.getStringValue(rs, "BOSL");
                docuTempDto.LSAGR = _daoImpl.getStringValue(rs, "LSAGR");
                docuTempDto.LRELS = _daoImpl.getStringValue(rs, "LRELS");
                docuTempDto.OPOAT = _daoImpl.getStringValue(rs, "OPOAT");
                docuTempDto.OVPOS = _daoImpl.getStringValue(rs, "OVPOS");
                docuTempDto.OPPOS = _daoImpl.getStringValue(rs, "OPPOS");
                docuTempDto.OOSP = _daoImpl.getStringValue(rs, "OOSP");
                docuTempDto.OSSCF = _daoImpl.getStringValue(rs, "OSSCF");
                docuTempDto.EMTST = _daoImpl.getStringValue(rs, "EMTST");
                docuTempDto.ONVIS = _daoImpl.getStringValue(rs, "ONVIS");
                docuTempDto.OOPRV = _daoImpl.getStringValue(rs, "OOPRV");
                docuTempDto.OTLE = _daoImpl.getStringValue(rs, "OTLE");
                docuTempDto.OCFO = _daoImpl.getStringValue(rs, "OCFO");
                docuTempDto.OPCNL = _daoImpl.getStringValue(rs, "OPCNL");
                docuTempDto.OSTIN = _daoImpl.getStringValue(rs, "OSTIN");
                docuTempDto.SRLV6 = _daoImpl.getStringValue(rs, "SRLV6");
                docuTempDto.OCSTF = _daoImpl.getStringValue(rs, "OCSTF");
                docuTempDto.IRPPL = _daoImpl.getStringValue(rs, "IRPPL");
                docuTempDto.PLCRP = _daoImpl.getStringValue(rs, "PLCRP");
                docuTempDto.PRSZP = _daoImpl.getStringValue(rs, "PRSZP");
                docuTempDto.STFMG = _daoImpl.getStringValue(rs, "STFMG");
                docuTempDto.STRNU = _daoImpl.getStringValue(rs, "STRNU");
                docuTempDto.ADENS = _daoImpl.getStringValue(rs, "ADENS");
                docuTempDto.B3CSF = _daoImpl.getStringValue(rs, "B3CSF");
                docuTempDto.OWGTS = _daoImpl.getStringValue(rs, "OWGTS");
                docuTempDto.UnitNo= _daoImpl.getStringValue(rs, "UNIT_NBR");
                docuTempDto.VehicleId = _daoImpl.getIntValue(rs, "VEH_ID");
            }
            logger.debug("exiting DocuTempDaoSql.rsToDtofroDocumentVeh()");
            return docuTempDto;
        }

        /// <summary>
        /// Maps one row of the vehicle-document queries, or of the invoice lookup, into a DTO. SrNo
        /// is supplied by the caller because those queries have no serial column. It reads the key,
        /// flag, title, office and document-code columns, but not session, page, UPDATE_F or the
        /// delete columns. It returns null only when the reader itself is null.
        /// </summary>
        private DocuTempDto rsToDto(System.Data.IDataReader rs, int SrNo)
        {
            logger.debug("entering DocuTempDaoSql.rsToDto()");
            DocuTempDto docuTempDto = null;
            if (rs != null)
            {
                docuTempDto = new DocuTempDto();
                docuTempDto.setSrNo(SrNo);
                docuTempDto.setAccountNo(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                docuTempDto.setFleetNo(_daoImpl.getShortValue(rs, "FL_NBR"));
                docuTempDto.setFltExpCcYy(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                docuTempDto.setFltExpMm(_daoImpl.getShortValue(rs, "FL_EXP_MM"));
                docuTempDto.setSupNo(_daoImpl.getShortValue(rs, "SUP_NBR"));
                docuTempDto.setVehId(_daoImpl.getIntValue(rs, "VEH_ID"));
                docuTempDto.setUnitNo(_daoImpl.getStringValue(rs, "UNIT_NBR"));
                docuTempDto.setPlateNo(_daoImpl.getStringValue(rs, "PLATE_NBR"));
                docuTempDto.setTitleF(_daoImpl.getStringValue(rs, "TITLE_F"));
                docuTempDto.setFedVehUseTaxF(_daoImpl.getStringValue(rs, "FED_VEH_USE_TAX_F"));
                docuTempDto.setMcs150F(_daoImpl.getStringValue(rs, "MCS150_F"));
                docuTempDto.setPlateReturnedF(_daoImpl.getStringValue(rs, "PLATE_RETURN_F"));
                docuTempDto.setAdvalorenF(_daoImpl.getStringValue(rs, "ADVALOREM_F"));
                docuTempDto.setSalesTaxF(_daoImpl.getStringValue(rs, "SALES_TAX_F"));
                docuTempDto.setNonUseF(_daoImpl.getStringValue(rs, "NON_USE_F"));
                docuTempDto.setCabCardReturnF(_daoImpl.getStringValue(rs, "CAB_CARD_RETURN_F"));
                docuTempDto.setOverrideF(_daoImpl.getStringValue(rs, "OVERRIDE_F"));
                docuTempDto.setMoreDocsF(_daoImpl.getStringValue(rs, "MORE_DOC_F"));
                docuTempDto.setComments(_daoImpl.getStringValue(rs, "MCS_COMMENT"));
                docuTempDto.setVinId(_daoImpl.getStringValue(rs, "VIN_ID"));
                docuTempDto.setTitleNbr(_daoImpl.getStringValue(rs, "TITLE_NBR"));
                docuTempDto.setTitleJur(_daoImpl.getStringValue(rs, "TITLE_JUR"));
                docuTempDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");

                docuTempDto.LAPV = _daoImpl.getStringValue(rs, "LAPV");
                docuTempDto.BOSL = _daoImpl.getStringValue(rs, "BOSL");
                docuTempDto.LSAGR = _daoImpl.getStringValue(rs, "LSAGR");
                docuTempDto.LRELS = _daoImpl.getStringValue(rs, "LRELS");
                docuTempDto.OPOAT = _daoImpl.getStringValue(rs, "OPOAT");
                docuTempDto.OVPOS = _daoImpl.getStringValue(rs, "OVPOS");
                docuTempDto.OPPOS = _daoImpl.getStringValue(rs, "OPPOS");
                docuTempDto.OOSP = _daoImpl.getStringValue(rs, "OOSP");
                docuTempDto.OSSCF = _daoImpl.getStringValue(rs, "OSSCF");
                docuTempDto.EMTST = _daoImpl.getStringValue(rs, "EMTST");
                docuTempDto.ONVIS = _daoImpl.getStringValue(rs, "ONVIS");
                docuTempDto.OOPRV = _daoImpl.getStringValue(rs, "OOPRV");
                docuTempDto.OTLE = _daoImpl.getStringValue(rs, "OTLE");
                docuTempDto.OCFO = _daoImpl.getStringValue(rs, "OCFO");
                docuTempDto.OPCNL = _daoImpl.getStringValue(rs, "OPCNL");
                docuTempDto.OSTIN = _daoImpl.getStringValue(rs, "OSTIN");
                docuTempDto.SRLV6 = _daoImpl.getStringValue(rs, "SRLV6");
                docuTempDto.OCSTF = _daoImpl.getStringValue(rs, "OCSTF");
                docuTempDto.IRPPL = _daoImpl.getStringValue(rs, "IRPPL");
                docuTempDto.PLCRP = _daoImpl.getStringValue(rs, "PLCRP");
                docuTempDto.PRSZP = _daoImpl.getStringValue(rs, "PRSZP");
                docuTempDto.STFMG = _daoImpl.getStringValue(rs, "STFMG");
                docuTempDto.STRNU = _daoImpl.getStringValue(rs, "STRNU");
                docuTempDto.ADENS = _daoImpl.getStringValue(rs, "ADENS");
                docuTempDto.B3CSF = _daoImpl.getStringValue(rs, "B3CSF");
                docuTempDto.OWGTS = _daoImpl.getStringValue(rs, "OWGTS");
            }
            logger.debug("exiting DocuTempDaoSql.rsToDto()");
            return docuTempDto;
        }

        /// <summary>
        /// Maps a full scratch-table row into a DTO, including session, serial, page, update flag
        /// and delete date and reason. searchUnitVinPlate, fetchAllDetailsDocuTempDto and
        /// refreshDocuTempPageNumber use it, the last one writing the result straight back into the
        /// table.
        /// </summary>
        private DocuTempDto rsAllToDtoAll(System.Data.IDataReader rs)
        {
            logger.debug("entering DocuTempDaoSql.rsAllToDtoAll()");
            DocuTempDto docuTempDto = null;
            if (rs != null)
            {
                docuTempDto = new DocuTempDto();
                docuTempDto.setSessionId(_daoImpl.getStringValue(rs, "SESSION_NBR"));
                docuTempDto.setSrNo(_daoImpl.getIntValue(rs, "SR_NBR"));
                docuTempDto.setPageNo(_daoImpl.getIntValue(rs, "PAGE_NBR"));
                docuTempDto.setAccountNo(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                docuTempDto.setFleetNo(_daoImpl.getShortValue(rs, "FL_NBR"));
                docuTempDto.setFltExpCcYy(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                docuTempDto.setFltExpMm(_daoImpl.getShortValue(rs, "FL_EXP_MM"));
                docuTempDto.setSupNo(_daoImpl.getShortValue(rs, "SUP_NBR"));
                docuTempDto.setVehId(_daoImpl.getIntValue(rs, "VEH_ID"));
                docuTempDto.setUnitNo(_daoImpl.getStringValue(rs, "UNIT_NBR"));
                docuTempDto.setPlateNo(_daoImpl.getStringValue(rs, "PLATE_NBR"));
                // The title flag is set to the literal "O" instead of the TITLE_F column, so a row
                // re-inserted by refreshDocuTempPageNumber comes back with TITLE_F = "O".
                docuTempDto.setTitleF("O");
                docuTempDto.setFedVehUseTaxF(_daoImpl.getStringValue(rs, "FED_VEH_USE_TAX_F"));
                docuTempDto.setMcs150F(_daoImpl.getStringValue(rs, "MCS150_F"));
                docuTempDto.setPlateReturnedF(_daoImpl.getStringValue(rs, "PLATE_RETURN_F"));
                docuTempDto.setAdvalorenF(_daoImpl.getStringValue(rs, "ADVALOREM_F"));
                docuTempDto.setSalesTaxF(_daoImpl.getStringValue(rs, "SALES_TAX_F"));
                docuTempDto.setNonUseF(_daoImpl.getStringValue(rs, "NON_USE_F"));
                docuTempDto.setCabCardReturnF(_daoImpl.getStringValue(rs, "CAB_CARD_RETURN_F"));
                docuTempDto.setOverrideF(_daoImpl.getStringValue(rs, "OVERRIDE_F"));
                // Likewise MORE_DOC_F is forced to "O" rather than read from the row.
                docuTempDto.setMoreDocsF("O");
                docuTempDto.setComments(_daoImpl.getStringValue(rs, "MCS_COMMENT"));
                docuTempDto.setVinId(_daoImpl.getStringValue(rs, "VIN_ID"));
                docuTempDto.setUpdateF(_daoImpl.getStringValue(rs, "UPDATE_F"));
                docuTempDto.setTitleNbr(_daoImpl.getStringValue(rs, "TITLE_NBR"));
                docuTempDto.setTitleJur(_daoImpl.getStringValue(rs, "TITLE_JUR"));
                // DELETE_DT is read as a date-time and round-trips through setStatement, which
                // sends it with DbType.DateTime.
                docuTempDto.setDeleteDate(_daoImpl.getDateTimeValue(rs, "DELETE_DT"));
                docuTempDto.setDeleteReasonF(_daoImpl.getStringValue(rs, "DEL_REASON_IND"));
                docuTempDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");

                docuTempDto.LAPV = _daoImpl.getStringValue(rs, "LAPV");
                docuTempDto.BOSL = _daoImpl.getStringValue(rs, "BOSL");
                docuTempDto.LSAGR = _daoImpl.getStringValue(rs, "LSAGR");
                docuTempDto.LRELS = _daoImpl.getStringValue(rs, "LRELS");
                docuTempDto.OPOAT = _daoImpl.getStringValue(rs, "OPOAT");
                docuTempDto.OVPOS = _daoImpl.getStringValue(rs, "OVPOS");
                docuTempDto.OPPOS = _daoImpl.getStringValue(rs, "OPPOS");
                docuTempDto.OOSP = _daoImpl.getStringValue(rs, "OOSP");
                docuTempDto.OSSCF = _daoImpl.getStringValue(rs, "OSSCF");
                docuTempDto.EMTST = _daoImpl.getStringValue(rs, "EMTST");
                docuTempDto.ONVIS = _daoImpl.getStringValue(rs, "ONVIS");
                docuTempDto.OOPRV = _daoImpl.getStringValue(rs, "OOPRV");
                docuTempDto.OTLE = _daoImpl.getStringValue(rs, "OTLE");
                docuTempDto.OCFO = _daoImpl.getStringValue(rs, "OCFO");
                docuTempDto.OPCNL = _daoImpl.getStringValue(rs, "OPCNL");
                docuTempDto.OSTIN = _daoImpl.getStringValue(rs, "OSTIN");
                docuTempDto.SRLV6 = _daoImpl.getStringValue(rs, "SRLV6");
                docuTempDto.OCSTF = _daoImpl.getStringValue(rs, "OCSTF");
                docuTempDto.IRPPL = _daoImpl.getStringValue(rs, "IRPPL");
                docuTempDto.PLCRP = _daoImpl.getStringValue(rs, "PLCRP");
                docuTempDto.PRSZP = _daoImpl.getStringValue(rs, "PRSZP");
                docuTempDto.STFMG = _daoImpl.getStringValue(rs, "STFMG");
                docuTempDto.STRNU = _daoImpl.getStringValue(rs, "STRNU");
                docuTempDto.ADENS = _daoImpl.getStringValue(rs, "ADENS");
                docuTempDto.B3CSF = _daoImpl.getStringValue(rs, "B3CSF");
                docuTempDto.OWGTS = _daoImpl.getStringValue(rs, "OWGTS");
            }
            logger.debug("exiting DocuTempDaoSql.rsAllToDtoAll()");
            return docuTempDto;
        }

        /// <summary>
        /// Deletes all scratch rows of one session.
        /// </summary>
        public int removeDocuTempDetails(String sessionId)
        {
            logger.debug("Entering DocuTempDaoSql.removeDocuTempDetails()");
            System.Data.IDbConnection conn = null; System.Data.IDbCommand cStmt = null; System.Data.IDataReader rs = null; int count = 0;
            Dictionary<String, Object> logMap = new Dictionary<string, Object>();
            logMap.Add("sessionId", sessionId);
            try
            {

                conn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(conn, SQL_DEL_DOC_TEMP);

                System.Data.IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cStmt, 1);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "SESSION_ID_IN", sessionId);
                _daoImpl.AddRange(cStmt, parameters);

                // The affected-row count only decides whether the info line is logged.
                count = cStmt.ExecuteNonQuery();

                if (count > 0)
                {
                    logger.info("Document Temp Records Deleted.........");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  DocuTempDaoSql.removeDocuTempDetails() -Data[" + SerializationUtil.GiveStringOfParas(logMap) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ DocuTempDaoSql.removeDocuTempDetails() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cStmt != null) cStmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("exiting DocuTempDaoSql.removeDocuTempDetails()");
            // Returns 0 whether zero or many rows were deleted.
            return 0;
        }

        /// <summary>
        /// Finds the page of a session's scratch rows that holds the first match and returns every
        /// row on that page, mapped by rsAllToDtoAll. "-1" marks a criterion as not given. Unit
        /// number is checked first, then VIN, then plate, and only the first given one is used.
        /// With all three "-1", page 0 is requested. When nothing matches, MIN yields NULL, no page
        /// equals NULL, and an empty array comes back.
        /// </summary>
        public  DocuTempDto[] searchUnitVinPlate(String sessionId, String unitNo, String vinId, String plateNo)
        {
            logger.debug("Entering DocuTempDaoSql.searchUnitVinPlate()");
            System.Data.IDbConnection conn = null;
            System.Data.IDbCommand cStmt = null;
            System.Data.IDataReader rs = null;
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            try
            {
                // Starts at 1 for @SESSION_ID_IN; every branch below adds 2, one for the criterion
                // and one for @SESSION_ID2_IN, so three parameters are always created.
                int count = 1;
                #region SQL
                // The subquery is left open here; each branch below supplies its WHERE and the
                // closing parenthesis.
                SQL_SEARCH_UNIT_VIN_PLATE = @" SELECT *
             FROM " + SCHEMA + @".MCS_IR_DOC_TEMP A 
             WHERE A.SESSION_NBR = @SESSION_ID_IN 
                        AND A.PAGE_NBR =(SELECT MIN(B.PAGE_NBR) 
                     FROM " + SCHEMA + @".MCS_IR_DOC_TEMP B ";
                if (!StringUtil.equalsIgnoreCase(unitNo, "-1"))
                {
                    // Example: unitNo "ab" is bound as "AB%", so units AB1 and ABC match. If they
                    // sit on pages 2 and 4, page 2 is returned whole.
                    SQL_SEARCH_UNIT_VIN_PLATE += "WHERE B.SESSION_NBR = @SESSION_ID2_IN AND (B.UNIT_NBR) LIKE ( @UNIT_NBR_IN) ) ";
                    count += 2;
                }
                else if (!StringUtil.equalsIgnoreCase(vinId, "-1"))
                {
                    // VIN is compared with = rather than LIKE, so only a full VIN matches.
                    SQL_SEARCH_UNIT_VIN_PLATE += "WHERE B.SESSION_NBR = @SESSION_ID2_IN AND (B.VIN_ID) = ( @VIN_ID_IN) ) ";
                    count += 2;
                }
                else if (!StringUtil.equalsIgnoreCase(plateNo, "-1"))
                {
                    // Plate uses a prefix LIKE in the same way as the unit number.
                    SQL_SEARCH_UNIT_VIN_PLATE += "WHERE B.SESSION_NBR = @SESSION_ID2_IN AND (B.PLATE_NBR) LIKE ( @PLATE_NBR_IN) ) ";
                    count += 2;
                }
                else
                {
                    // With no criterion the subquery picks page 0.
                    SQL_SEARCH_UNIT_VIN_PLATE += "WHERE B.SESSION_NBR = @SESSION_ID2_IN AND B.PAGE_NBR = @PAGE_NBR_IN ) ";
                    count += 2;
                }
                #endregion SQL
                conn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(conn, SQL_SEARCH_UNIT_VIN_PLATE);
                // parameters[0] is always the outer session filter; [1] and [2] depend on the
                // branch, mirroring the one taken when the SQL was built.
                System.Data.IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cStmt, count);
                _daoImpl.PopulateDBParameterNoCase(parameters[0], "SESSION_ID_IN", sessionId);
                if (!StringUtil.equalsIgnoreCase(unitNo, "-1"))
                {
                    // The value is upper-cased and a trailing % is added; any % or _ inside the
                    // user's text also acts as a LIKE wildcard.
                    _daoImpl.PopulateIDbDataParameter(parameters[1], "UNIT_NBR_IN", unitNo.ToUpper() + "%");
                    _daoImpl.PopulateDBParameterNoCase(parameters[2], "SESSION_ID2_IN", sessionId);
                }
                else if (!StringUtil.equalsIgnoreCase(vinId, "-1"))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[1], "VIN_ID_IN", vinId.ToUpper());
                    _daoImpl.PopulateDBParameterNoCase(parameters[2], "SESSION_ID2_IN", sessionId);
                }
                else if (!StringUtil.equalsIgnoreCase(plateNo, "-1"))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[1], "PLATE_NBR_IN", plateNo.ToUpper() + "%");
                    _daoImpl.PopulateDBParameterNoCase(parameters[2], "SESSION_ID2_IN", sessionId);
                }
                else
                {
                    // The page number is bound as the string "0" in this branch.
                    String pageNo = "0";
                    _daoImpl.PopulateIDbDataParameter(parameters[1], "PAGE_NBR_IN", pageNo);

                    _daoImpl.PopulateDBParameterNoCase(parameters[2], "SESSION_ID2_IN", sessionId);
                }

                for (int i = 0; i < parameters.Length; i++)
                {
                    cStmt.Parameters.Add(parameters[i]);
                }
                rs = cStmt.ExecuteReader();

                while (rs.Read())
                {
                    DocuTempDto docuTempDto = rsAllToDtoAll(rs);
                    if (docuTempDto == null)
                        continue;
                    list.Add(docuTempDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  DocuTempDaoSql.searchUnitVinPlate()  Exception @ " + e.Message, e);
                throw new Exception("Exception @ DocuTempDaoSql.searchUnitVinPlate()  @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cStmt != null) cStmt.Dispose();
                if (conn != null) conn.Close();
            }
            list.TrimToSize();
            logger.debug("exiting DocuTempDaoSql.searchUnitVinPlate()");
            return (DocuTempDto[])(list.ToArray(typeof(DocuTempDto)));
        }

        /// <summary>
        /// Returns the highest page number stored for the session, read from the single row that
        /// MAX produces. It returns 0 only if the reader produces no row.
        /// </summary>
        public int findMaxPageNo(String sessionId)
        {
            logger.debug("Entering DocuTempDaoSql.findMaxPageNo()");
            System.Data.IDbConnection conn = null; 
            System.Data.IDbCommand cStmt = null; 
            System.Data.IDataReader rs = null;
            int maxPage = 0;
            Dictionary<String, Object> logMap = new Dictionary<string, Object>();
            logMap.Add("sessionId",sessionId);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(conn, SQL_MAX_PAGE_NO);

                System.Data.IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cStmt, 1);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "SESSION_ID_IN", sessionId);
                _daoImpl.AddRange(cStmt, parameters);
                rs = cStmt.ExecuteReader();

                if (rs.Read())
                {
                    maxPage = _daoImpl.getIntValue(rs, "MAX_PAGE");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  DocuTempDaoSql.findMaxPageNo() - Data[" + SerializationUtil.GiveStringOfParas(logMap) + "]Exception @ " + e.Message, e);
                throw new Exception("Exception @ DocuTempDaoSql.findMaxPageNo() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cStmt != null) cStmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("exiting DocuTempDaoSql.findMaxPageNo()");
            return maxPage;
        }

        /// <summary>
        /// Writes the DTO's flags, title, office and document codes onto the scratch row matched by
        /// session, vehicle id and unit number, and returns the number of rows changed. A count of
        /// 0, such as when the unit number in the DTO differs from the stored one, is logged at
        /// info level and still returned rather than thrown.
        /// </summary>
        public int updateDocuTempTableDetails(DocuTempDto docuTempDto)
        {
            logger.debug("Entering DocuTempDaoSql.updateDocuTempTableDetails()");
            System.Data.IDbConnection conn = null; 
            System.Data.IDbCommand cStmt = null; 
            System.Data.IDataReader rs = null;
            int retvalue = 0;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(conn, UPDATE_DOC_TEMP_TBL);
                // 43 parameters: 40 SET values plus the three WHERE keys. The SQL binds them by
                // name, so the array order here does not matter.
                System.Data.IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cStmt, 43);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[0], "TITLE_F_IN", docuTempDto.getTitleF());
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FED_VEH_USE_TAX_F_IN", docuTempDto.getFedVehUseTaxF());
                _daoImpl.PopulateIDbDataParameter(parameters[2], "MCS150_F_IN", docuTempDto.getMcs150F());
                _daoImpl.PopulateIDbDataParameter(parameters[3], "PLATE_RETURN_F_IN", docuTempDto.getPlateReturnedF());
                _daoImpl.PopulateIDbDataParameter(parameters[4], "ADVALOREM_F_IN", docuTempDto.getAdvalorenF());
                _daoImpl.PopulateIDbDataParameter(parameters[5], "SALES_TAX_F_IN", docuTempDto.getSalesTaxF());
                _daoImpl.PopulateIDbDataParameter(parameters[6], "NON_USE_F_IN", docuTempDto.getNonUseF());
                _daoImpl.PopulateIDbDataParameter(parameters[7], "CAB_CARD_RETURN_F_IN", docuTempDto.getCabCardReturnF());
                _daoImpl.PopulateIDbDataParameter(parameters[8], "OVERRIDE_F_IN", docuTempDto.getOverrideF());
                _daoImpl.PopulateIDbDataParameter(parameters[9], "MORE_DOC_F_IN", docuTempDto.getMoreDocsF());
                _daoImpl.PopulateIDbDataParameter(parameters[10], "UPDATE_F_IN", docuTempDto.getUpdateF());
                _daoImpl.PopulateIDbDataParameter(parameters[11], "SESSION_ID_IN", docuTempDto.getSessionId());
                _daoImpl.PopulateIDbDataParameter(parameters[12], "VEH_ID_IN", docuTempDto.getVehId());
                _daoImpl.PopulateIDbDataParameter(parameters[13], "UNIT_NBR_IN", docuTempDto.getUnitNo());
                _daoImpl.PopulateIDbDataParameter(parameters[14], "TITLE_NBR_IN", docuTempDto.getTitleNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[15], "TITLE_JUR_IN", docuTempDto.getTitleJur());
                _daoImpl.PopulateIDbDataParameter(parameters[16], "OFFICE_ID", docuTempDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[17], "LAPV", docuTempDto.LAPV);
                _daoImpl.PopulateIDbDataParameter(parameters[18], "BOSL", docuTempDto.BOSL);
                _daoImpl.PopulateIDbDataParameter(parameters[19], "LSAGR", docuTempDto.LSAGR);
                _daoImpl.PopulateIDbDataParameter(parameters[20], "LRELS", docuTempDto.LRELS);
                _daoImpl.PopulateIDbDataParameter(parameters[21], "OPOAT", docuTempDto.OPOAT);
                _daoImpl.PopulateIDbDataParameter(parameters[22], "OVPOS", docuTempDto.OVPOS);
                _daoImpl.PopulateIDbDataParameter(parameters[23], "OPPOS", docuTempDto.OPPOS);
                _daoImpl.PopulateIDbDataParameter(parameters[24], "OOSP", docuTempDto.OOSP);
                _daoImpl.PopulateIDbDataParameter(parameters[25], "OSSCF", docuTempDto.OSSCF);
                _daoImpl.PopulateIDbDataParameter(parameters[26], "EMTST", docuTempDto.EMTST);
                _daoImpl.PopulateIDbDataParameter(parameters[27], "ONVIS", docuTempDto.ONVIS);
                _daoImpl.PopulateIDbDataParameter(parameters[28], "OOPRV", docuTempDto.OOPRV);
                _daoImpl.PopulateIDbDataParameter(parameters[29], "OTLE", docuTempDto.OTLE);
                _daoImpl.PopulateIDbDataParameter(parameters[30], "OCFO", docuTempDto.OCFO);
                _daoImpl.PopulateIDbDataParameter(parameters[31], "OPCNL", docuTempDto.OPCNL);
                _daoImpl.PopulateIDbDataParameter(parameters[32], "OSTIN", docuTempDto.OSTIN);
                _daoImpl.PopulateIDbDataParameter(parameters[33], "SRLV6", docuTempDto.SRLV6);
                _daoImpl.PopulateIDbDataParameter(parameters[34], "OCSTF", docuTempDto.OCSTF);
                _daoImpl.PopulateIDbDataParameter(parameters[35], "IRPPL", docuTempDto.IRPPL);
                _daoImpl.PopulateIDbDataParameter(parameters[36], "PLCRP", docuTempDto.PLCRP);
                _daoImpl.PopulateIDbDataParameter(parameters[37], "PRSZP", docuTempDto.PRSZP);
                _daoImpl.PopulateIDbDataParameter(parameters[38], "STFMG", docuTempDto.STFMG);
                _daoImpl.PopulateIDbDataParameter(parameters[39], "STRNU", docuTempDto.STRNU);
                _daoImpl.PopulateIDbDataParameter(parameters[40], "ADENS", docuTempDto.ADENS);
                _daoImpl.PopulateIDbDataParameter(parameters[41], "B3CSF", docuTempDto.B3CSF);
                _daoImpl.PopulateIDbDataParameter(parameters[42], "OWGTS", docuTempDto.OWGTS);
                _daoImpl.AddRange(cStmt, parameters);
                retvalue = cStmt.ExecuteNonQuery();
                // Zero rows changed is reported only through the info log.
                if (retvalue == 0)
                {
                    logger.info("Docu Temp table updation fail @" + docuTempDto);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in  DocuTempDaoSql.updateDocuTempTableDetails() - Data[" + SerializationUtil.InvokeMethods(docuTempDto) + "]Exception @ " + e.Message, e);
                throw new Exception("Exception @ DocuTempDaoSql.updateDocuTempTableDetails() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cStmt != null) cStmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("exiting DocuTempDaoSql.updateDocuTempTableDetails()");
            return retvalue;
        }

        /// <summary>
        /// Runs the same UPDATE_DOC_TEMP_TBL text with the same 43 parameters as
        /// updateDocuTempTableDetails. It therefore changes the same scratch row and returns the
        /// same affected-row count.
        /// </summary>
        public int updateVehSuppTable(DocuTempDto docuTempDto)
        {
            logger.debug("Entering DocuTempDaoSql.updateVehSuppTable()");
            System.Data.IDbConnection conn = null; 
            System.Data.IDbCommand cStmt = null; 
            System.Data.IDataReader rs = null;
            int retvalue = 0;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(conn, UPDATE_DOC_TEMP_TBL);
                System.Data.IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cStmt, 43);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "TITLE_F_IN", docuTempDto.getTitleF());
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FED_VEH_USE_TAX_F_IN", docuTempDto.getFedVehUseTaxF());
                _daoImpl.PopulateIDbDataParameter(parameters[2], "MCS150_F_IN", docuTempDto.getMcs150F());
                _daoImpl.PopulateIDbDataParameter(parameters[3], "PLATE_RETURN_F_IN", docuTempDto.getPlateReturnedF());
                _daoImpl.PopulateIDbDataParameter(parameters[4], "ADVALOREM_F_IN", docuTempDto.getAdvalorenF());
                _daoImpl.PopulateIDbDataParameter(parameters[5], "SALES_TAX_F_IN", docuTempDto.getSalesTaxF());
                _daoImpl.PopulateIDbDataParameter(parameters[6], "NON_USE_F_IN", docuTempDto.getNonUseF());
                _daoImpl.PopulateIDbDataParameter(parameters[7], "CAB_CARD_RETURN_F_IN", docuTempDto.getCabCardReturnF());
                _daoImpl.PopulateIDbDataParameter(parameters[8], "OVERRIDE_F_IN", docuTempDto.getOverrideF());
                _daoImpl.PopulateIDbDataParameter(parameters[9], "MORE_DOC_F_IN", docuTempDto.getMoreDocsF());
                _daoImpl.PopulateIDbDataParameter(parameters[10], "UPDATE_F_IN", docuTempDto.getUpdateF());
                _daoImpl.PopulateIDbDataParameter(parameters[11], "SESSION_ID_IN", docuTempDto.getSessionId());
                _daoImpl.PopulateIDbDataParameter(parameters[12], "VEH_ID_IN", docuTempDto.getVehId());
                _daoImpl.PopulateIDbDataParameter(parameters[13], "UNIT_NBR_IN", docuTempDto.getUnitNo());
                _daoImpl.PopulateIDbDataParameter(parameters[14], "TITLE_NBR_IN", docuTempDto.getTitleNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[15], "TITLE_JUR_IN", docuTempDto.getTitleJur());
                _daoImpl.PopulateIDbDataParameter(parameters[16], "OFFICE_ID", docuTempDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[17], "LAPV", docuTempDto.LAPV);
                _daoImpl.PopulateIDbDataParameter(parameters[18], "BOSL", docuTempDto.BOSL);
                _daoImpl.PopulateIDbDataParameter(parameters[19], "LSAGR", docuTempDto.LSAGR);
                _daoImpl.PopulateIDbDataParameter(parameters[20], "LRELS", docuTempDto.LRELS);
                _daoImpl.PopulateIDbDataParameter(parameters[21], "OPOAT", docuTempDto.OPOAT);
                _daoImpl.PopulateIDbDataParameter(parameters[22], "OVPOS", docuTempDto.OVPOS);
                _daoImpl.PopulateIDbDataParameter(parameters[23], "OPPOS", docuTempDto.OPPOS);
                _daoImpl.PopulateIDbDataParameter(parameters[24], "OOSP", docuTempDto.OOSP);
                _daoImpl.PopulateIDbDataParameter(parameters[25], "OSSCF", docuTempDto.OSSCF);
                _daoImpl.PopulateIDbDataParameter(parameters[26], "EMTST", docuTempDto.EMTST);
                _daoImpl.PopulateIDbDataParameter(parameters[27], "ONVIS", docuTempDto.ONVIS);
                _daoImpl.PopulateIDbDataParameter(parameters[28], "OOPRV", docuTempDto.OOPRV);
                _daoImpl.PopulateIDbDataParameter(parameters[29], "OTLE", docuTempDto.OTLE);
                _daoImpl.PopulateIDbDataParameter(parameters[30], "OCFO", docuTempDto.OCFO);
                _daoImpl.PopulateIDbDataParameter(parameters[31], "OPCNL", docuTempDto.OPCNL);
                _daoImpl.PopulateIDbDataParameter(parameters[32], "OSTIN", docuTempDto.OSTIN);
                _daoImpl.PopulateIDbDataParameter(parameters[33], "SRLV6", docuTempDto.SRLV6);
                _daoImpl.PopulateIDbDataParameter(parameters[34], "OCSTF", docuTempDto.OCSTF);
                _daoImpl.PopulateIDbDataParameter(parameters[35], "IRPPL", docuTempDto.IRPPL);
                _daoImpl.PopulateIDbDataParameter(parameters[36], "PLCRP", docuTempDto.PLCRP);
                _daoImpl.PopulateIDbDataParameter(parameters[37], "PRSZP", docuTempDto.PRSZP);
                _daoImpl.PopulateIDbDataParameter(parameters[38], "STFMG", docuTempDto.STFMG);
                _daoImpl.PopulateIDbDataParameter(parameters[39], "STRNU", docuTempDto.STRNU);
                _daoImpl.PopulateIDbDataParameter(parameters[40], "ADENS", docuTempDto.ADENS);
                _daoImpl.PopulateIDbDataParameter(parameters[41], "B3CSF", docuTempDto.B3CSF);
                _daoImpl.PopulateIDbDataParameter(parameters[42], "OWGTS", docuTempDto.OWGTS);
                _daoImpl.AddRange(cStmt, parameters);
                // As above, zero matched rows is logged and returned, not thrown.
                retvalue = cStmt.ExecuteNonQuery();
                if (retvalue == 0)
                {
                    logger.info("Docu Temp table updation fail @" + docuTempDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  DocuTempDaoSql.updateVehSuppTable() -Data[" + SerializationUtil.InvokeMethods(docuTempDto) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ DocuTempDaoSql.updateVehSuppTable() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cStmt != null) cStmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("exiting DocuTempDaoSql.updateVehSuppTable()");
            return retvalue;
        }

        /// <summary>
        /// Returns every scratch row of a session, fully mapped by rsAllToDtoAll, in server order
        /// with no sorting. For an empty or unknown session it returns an empty array.
        /// </summary>
        public DocuTempDto[] fetchAllDetailsDocuTempDto(String sessionId)
        {
            logger.debug("Entering DocuTempDaoSql.fetchAllDetailsDocuTempDto()");
            System.Data.IDbConnection conn = null; 
            System.Data.IDbCommand cStmt = null; 
            System.Data.IDataReader rs = null;
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            Dictionary<String, Object> logMap = new Dictionary<string, Object>();
            logMap.Add("sessionId",sessionId);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_ALL_DOCU_TEMP_RECORDS);

                System.Data.IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cStmt, 1);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "SESSION_ID_IN", sessionId);
   
  
                _daoImpl.AddRange(cStmt, parameters);
                rs = cStmt.ExecuteReader();

                while (rs.Read())
                {
                    DocuTempDto docuTempDto = rsAllToDtoAll(rs);
                    if (docuTempDto == null)
                        continue;
                    list.Add(docuTempDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  DocuTempDaoSql.fetchAllDetailsDocuTempDto() -Data[" + SerializationUtil.GiveStringOfParas(logMap) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ DocuTempDaoSql.fetchAllDetailsDocuTempDto() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cStmt != null) cStmt.Dispose();
                if (conn != null) conn.Close();
            }
            list.TrimToSize();
            logger.debug("exiting DocuTempDaoSql.fetchAllDetailsDocuTempDto()");
            return (DocuTempDto[])(list.ToArray(typeof(DocuTempDto)));
        }

        /// <summary>
        /// Returns the document statuses of one vehicle on one supplement, as a DTO with a column
        /// per document type. A status of exactly "O" adds an EXISTS filter that keeps the vehicle
        /// only if one of its documents is still 'O'. Any other status, including "o" or null, adds
        /// no filter. The result is the last row read, or null when the query returns no rows.
        /// </summary>
        public DocuTempDto fetchDetailsVehId(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, String vehId,String status)
        {
            logger.debug("Entering DocuTempDaoSql.fetchDetailsVehId()");

            Dictionary<String, Object> logMap = new Dictionary<string, Object>();
            logMap.Add("accountNbr",accountNbr);
            logMap.Add("fleetNo",fleetNo);
            logMap.Add("fleetExpYear",fleetExpYear);
            logMap.Add("fleetExpMonth",fleetExpMonth);
            logMap.Add("suppNo",suppNo);
            logMap.Add("vehId",vehId);
            IDbConnection conn = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            DocuTempDto prepaidCollDto = null;
            // A local copy is formatted, so the field keeps its {0} placeholder for later calls.
            String DOCU_TEMP_VEH =SQL_FETCH_DETAILS_VEHID;
            String SORT_CLAUSE = "";
            String searchStatements = "";
            try
            {
                // == on strings is an ordinal, case-sensitive comparison here.
                if (status == "O")
                {
                    // The EXISTS subquery uses the SCHEMA_TRANS prefix while the template names
                    // dbo directly, so both must point at the same tables for the filter to
                    // correlate as intended.
                    DOCU_TEMP_VEH = String.Format(DOCU_TEMP_VEH, " AND EXISTS (SELECT 1 FROM " + SCHEMA_TRANS + @".MCS_DOCUMENT_REL_IRP MI2, " + SCHEMA_TRANS + @".MCS_DOCUMENT MD2	
                    WHERE MI2.DOC_NBR=MD2.DOC_NBR  AND MI2.ACCOUNT_NBR=A.ACCOUNT_NBR AND MI2.FL_NBR=A.FL_NBR AND MI2.FL_EXP_CCYY=A.FL_EXP_CCYY	AND MI2.FL_EXP_MM=A.FL_EXP_MM AND MI2.SUP_NBR=A.SUP_NBR	AND MI2.VEH_ID=A.VEH_ID	AND MD2.DOC_STAT_IND='O')");
                }
                else
                {
                    DOCU_TEMP_VEH = String.Format(DOCU_TEMP_VEH, "");
                }

                // This closes the derived table opened in SQL_FETCH_DETAILS_VEHID and pivots on
                // the document types named in its outer select list.
                SORT_CLAUSE = @") dt Pivot (MAX(DOC_STAT_IND) FOR dt.DOC_TYPE IN ([OCSTF],[LAPV],[BOSL],[LSAGR],[LRELS],[OPOAT],[OVPOS],[OPPOS],[OOSP],[OSSCF],[EMTST],[ONVIS],[OOPRV],[OTLE],[OCFO],[OPCNL],[OSTIN],[SRLV6],[IRPPL],[PLCRP],[PRSZP],[STFMG],[STRNU],[ADENS],[B3CSF],[OWGTS])) pt";
                // The result is the derived table from SQL_FETCH_DETAILS_VEHID, closed and pivoted
                // so each listed document type becomes a status column.
                DOCU_TEMP_VEH = DOCU_TEMP_VEH  + SORT_CLAUSE;
                
                conn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(conn, DOCU_TEMP_VEH);

                // Six parameters are bound, including FL_EXP_MM; the template does not reference
                // @FL_EXP_MM in its conditions.
                System.Data.IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cStmt, 6);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR", suppNo);
                _daoImpl.PopulateIDbDataParameter(parameters[5], "VEH_ID", vehId);
                _daoImpl.AddRange(cStmt, parameters);

                rs = cStmt.ExecuteReader();
                int count = 1;
                // Each iteration replaces the previous DTO, so when several rows come back only
                // the last one is returned, with serial equal to the number of rows read.
                while (rs.Read())
                {
                    prepaidCollDto = rsToDto(rs, count);
                    count++;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  DocuTempDaoSql.fetchDetailsVehId() -Data[" +  SerializationUtil.GiveStringOfParas(logMap) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ DocuTempDaoSql.fetchDetailsVehId() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cStmt != null) cStmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("exiting DocuTempDaoSql.fetchDetailsVehId()");
            // Null when the reader produced no row.
            return prepaidCollDto;
        }

        /// <summary>
        /// Empties the scratch table for all sessions and returns 0 however many rows were removed.
        /// </summary>
        public int removeAllDocuTempDetails()
        {
            logger.debug("Entering DocuTempDaoSql.removeAllDocuTempDetails()");
            System.Data.IDbConnection conn = null; 
            System.Data.IDbCommand cStmt = null; 
            System.Data.IDataReader rs = null; 
            int count = 0;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(conn, SQL_DEL_ALL_DOC_TEMP);
                // No parameters are created because SQL_DEL_ALL_DOC_TEMP has none.
                count = cStmt.ExecuteNonQuery();
                if (count > 0)
                {
                    logger.info("Document Temp Records Deleted.........");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  DocuTempDaoSql.removeAllDocuTempDetails() - Exception @ " + e);
                throw new Exception("Exception @ DocuTempDaoSql.removeAllDocuTempDetails() @ " + e.Message, e);
            }
            finally
            {
                // A failure while closing the reader or disposing the command is logged and
                // rethrown from inside finally; it then replaces any exception from the delete
                // itself, and the connection close below is skipped.
                try
                {
                    if (rs != null) rs.Close();
                    if (cStmt != null) cStmt.Dispose();
                }
                catch (Exception e)
                {
                    logger.fatal("Exception in  DocuTempDaoSql.removeAllDocuTempDetails() - Exception @ " + e);
                    throw new Exception("Exception @ DocuTempDaoSql.removeAllDocuTempDetails() @ " + e.Message, e);
                }
                if (conn != null) conn.Close();
            }
            logger.debug("exiting DocuTempDaoSql.removeAllDocuTempDetails()");
            return 0;
        }

        /// <summary>
        /// Renumbers a session's scratch rows in the order of sortExpression and sortDirection,
        /// then rewrites them with new serials and pages. All rows are first read into memory, the
        /// session's rows are deleted, and each DTO is reinserted with SR_NBR 1..n and a page
        /// number recomputed from pageSize. Example: 23 rows and pageSize 10 give pages 1, 2 and 3,
        /// with rows 21 to 23 on page 3.
        /// </summary>
        public void refreshDocuTempPageNumber(string sortExpression, SortDirection sortDirection, string sessionId, int pageSize)
        {
            IDbConnection conn = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            int defaultCount = 0;
            List<DocuTempDto> list = new List<DocuTempDto>();
            try
            {
                logger.debug("Entering DocuTempDaoSql.refreshDocuTempPageNumber()");
                String SortingOrder = (sortDirection.Equals(SortDirection.Ascending) ? "ASC" : "DESC");
                // The sort expression is concatenated into the SQL, so only a single identifier is
                // accepted. "VIN_ID" passes, while "VIN_ID DESC", an empty string or null fall
                // back to SR_NBR, the existing serial order.
                if (sortExpression == null || !Regex.IsMatch(sortExpression, "^[A-Za-z_][A-Za-z0-9_]*$"))
                {
                    sortExpression = "SR_NBR";
                }
                // The direction comes only from the ASC/DESC switch above, never from caller text.
                String str = ("Select * from " + SCHEMA + @".MCS_IR_DOC_TEMP
                     where SESSION_NBR= @Session_id
                     order by " + sortExpression + " " + SortingOrder);
                                         
                conn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(conn, str);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cStmt, 1);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "session_id", sessionId);
                _daoImpl.AddRange(cStmt, parameters);
                rs = cStmt.ExecuteReader();
                // Every row is collected before the delete below runs, because the reinsert loop
                // needs the old values after the rows are gone. rsAllToDtoAll sets TitleF and
                // MoreDocsF to "O", so those values are written back on reinsert.
                while (rs.Read())
                {
                    list.Add(rsAllToDtoAll(rs));
                }
                // Deletion goes through removeDocuTempDetails, which acquires and closes its own
                // connection while the reader here is still open.
                removeDocuTempDetails(sessionId);
                foreach (DocuTempDto dto in list)
                {
                    // Serial numbers restart at 1 in sort order, replacing whatever SR_NBR the
                    // rows had before.
                    defaultCount++;
                    dto.setSrNo(defaultCount);
                    // Each call recomputes the page from the new serial and pageSize and stamps
                    // sessionId again. A pageSize of 0 makes the second row throw
                    // DivideByZeroException inside insertDocuTemp.
                    insertDocuTemp(dto, pageSize, sessionId);          
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in DocuTempDaoSql.refreshDocuTempPageNumber()@" + e.Message, e);
                throw new Exception("Exception in DocuTempDaoSql.refreshDocuTempPageNumber()@" + e.Message, e);
            }
            finally
            {
                if (rs != null) 
                    rs.Close();
                
                if (cStmt != null) 
                    cStmt.Dispose();
                
                if (conn != null) 
                    conn.Close();
            }
            logger.debug("Exiting DocuTempDaoSql.refreshDocuTempPageNumber()");
        }

        /// <summary>
        /// Inserts the DTO exactly as given. Unlike the three-argument overload, it does not
        /// compute a page number or set the session, so the caller must have filled SrNo, page and
        /// session already.
        /// </summary>
        public void insertDocuTemp(DocuTempDto docuTempDto)
        {
            logger.debug("Entering DocuTempDaoSql.insertDocuTemp()");
            System.Data.IDbConnection conn = null; 
            System.Data.IDbCommand cStmt = null; 
            System.Data.IDataReader rs = null;
            String argsValue = "";
            // Stays empty, so the failure log shows only the DTO's values.
            Dictionary<String, Object> logMap = new Dictionary<string, Object>();
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(conn, SQL_INS_DOC_TEMP_TBL);
                // A null methodName makes setStatement bind all 55 parameters.
                setStatement(null, cStmt, docuTempDto);
                cStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                argsValue = SerializationUtil.GiveStringOfParas(logMap) + SerializationUtil.InvokeMethods(docuTempDto);
                logger.fatal("Exception in  DocuTempDaoSql.insertDocuTemp() - Data[" + argsValue + "]Exception @ " + e.Message, e);
                throw new Exception("Exception @ DocuTempDaoSql.insertDocuTemp() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cStmt != null) cStmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("exiting DocuTempDaoSql.insertDocuTemp()");
        }

        /// <summary>
        /// Reads a scratch-table row for the invoice, matched by account, fleet, expiry year and
        /// month, supplement and VIN across all sessions. rsToDto maps it with serial 1. If nothing
        /// matches, a new empty DTO is returned rather than null.
        /// </summary>
        public DocuTempDto fetchDocumentDetailForInvoice(int accNo, short flNo, short flYear, short flMonth, short supNo, string vin)
        {
            logger.debug("Entering DocuTempDaoSql.fetchDocumentDetailForInvoice()");
            System.Data.IDbConnection conn = null; 
            System.Data.IDbCommand cStmt = null; 
            System.Data.IDataReader rs = null;
            // Created up front so the caller always gets an object; a DTO with default values
            // means no row matched.
            DocuTempDto docuTempDto = new DocuTempDto();
            Dictionary<String, Object> logMap = new Dictionary<string, Object>();
            logMap.Add("ACCOUNT_NBR",accNo);
            logMap.Add("FL_NBR",flNo);
            logMap.Add("FL_EXP_CCYY",flYear);
            logMap.Add("FL_EXP_MM",flMonth);
            logMap.Add("SUP_NBR",supNo);
            logMap.Add("VIN_ID",vin);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(conn, SQL_DOC_DETAIL_FOR_INVOICE);

                System.Data.IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cStmt, 6);
                // Post-increment fills parameters 0 through 5 in the order written; the SQL binds
                // them by name, not position.
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accNo);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", flNo);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", flYear);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", flMonth);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", supNo);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VIN_ID", vin);
                _daoImpl.AddRange(cStmt, parameters);

                rs = cStmt.ExecuteReader();

                // When several sessions hold the same vehicle, each row overwrites the last, so
                // the final row read is returned.
                while (rs.Read())
                {
                    docuTempDto = rsToDto(rs, 1);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  DocuTempDaoSql.fetchDocumentDetailForInvoice() -Data[" + SerializationUtil.GiveStringOfParas(logMap) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ DocuTempDaoSql.fetchDocumentDetailForInvoice() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cStmt != null) cStmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("exiting DocuTempDaoSql.fetchDocumentDetailForInvoice()");
            return docuTempDto;
        }
    }
}
