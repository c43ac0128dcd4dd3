/*
 * Service layer for documents. Each CRUD and list method gets its DAO from GenDaoFactory on every
 * call, passes the arguments through unchanged, and logs entry and exit at debug level. On failure
 * it logs at fatal and throws a new Exception whose message is the method name plus the original
 * message, with the original kept as InnerException. The document update search is the one
 * exception to this: a DAO timeout becomes an out flag rather than an exception. The two
 * convertToDocumentsVo overloads build view objects by joining documents, or permit-defined
 * documents, to document relation rows, and attach the DOCSTAT status map.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GenDataLayer.Dao;
using GenUtil.Dto;
using GenUtil.Util;
using System.Linq;
using GenDataLayer.Dao.Sql;
using static GenUtil.Util.StringUtil;
using static GenUtil.Util.UtilSettings;
using GenUtil.Dto.vo;
using GenUtil.Dto.OO;
using System.Web.UI.WebControls;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO.Vo;

namespace GenServiceLayer.service.Impl
{
    public class DocumentServiceImpl : DocumentService
    {
        private AppLogger logger = new AppLogger(typeof(McsDocumentDto));

        /// <summary>
        /// Hands the DTO to the document DAO as it arrives; this method sets no fields on it first.
        /// </summary>
        public void insertMcsDocumentDto(McsDocumentDto mcsDocumentDto)
        {
            logger.debug("Entering DocumentServiceImpl.insertMcsDocumentDto()");
            try
            {
                GenDaoFactory.getMcsDocumentDao().insertMcsDocumentDto(mcsDocumentDto);
                
            }

            catch (Exception e)
            {
                logger.fatal("Exception in DocumentServiceImpl.insertMcsDocumentDto():" + e);
                throw new Exception("Exception in DocumentServiceImpl.insertMcsDocumentDto():" + e.Message, e);
            }

            logger.debug("Exiting DocumentServiceImpl.insertMcsDocumentDto()");
        }

        public void updateMcsDocumentDto(McsDocumentDto mcsDocumentDto)
        {

            logger.debug("Entering DocumentServiceImpl.updateMcsDocumentDto()");

            try
            {

                GenDaoFactory.getMcsDocumentDao().updateMcsDocumentDto(mcsDocumentDto);
                
            }

            catch (Exception e)
            {

                logger.fatal("Exception in DocumentServiceImpl.updateMcsDocumentDto():" + e);

                throw new Exception("Exception in DocumentServiceImpl.updateMcsDocumentDto():" + e.Message, e);

            }

            logger.debug("Exiting DocumentServiceImpl.updateMcsDocumentDto()");

        }


        /// <summary>
        /// Returns the DAO's result for the document number unchanged.
        /// </summary>
        public McsDocumentDto getMcsDocumentDto(int docNbr)
        {

            logger.debug("Entering DocumentServiceImpl.getMcsDocumentDto()");

            McsDocumentDto mcsDocumentDto = null;

            try
            {

                mcsDocumentDto = GenDaoFactory.getMcsDocumentDao().getMcsDocumentDto(docNbr);
                
            }

            catch (Exception e)
            {

                logger.fatal("Exception in DocumentServiceImpl.getMcsDocumentDto():" + e);

                throw new Exception("Exception in DocumentServiceImpl.getMcsDocumentDto():" + e.Message, e);

            }

            logger.debug("Exiting DocumentServiceImpl.getMcsDocumentDto()");

            return mcsDocumentDto;

        }


        public void deleteMcsDocumentDto(int docNo)
        {

            logger.debug("Entering DocumentServiceImpl.deleteMcsDocumentDto()");

            try
            {

                GenDaoFactory.getMcsDocumentDao().deleteMcsDocumentDto(docNo);
                
            }

            catch (Exception e)
            {

                logger.fatal("Exception in DocumentServiceImpl.deleteMcsDocumentDto():" + e);

                throw new Exception("Exception in DocumentServiceImpl.deleteMcsDocumentDto():" + e.Message, e);

            }

            logger.debug("Exiting DocumentServiceImpl.deleteMcsDocumentDto()");

        }

        /// <summary>
        /// All eight filters, including moduleName, go to the DAO in the same order, so a new
        /// filter has to be added to both signatures.
        /// </summary>
        public List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoList(int accountNbr, int year, string permitCd, int seqNbr, int suppNbr, string permitNo, short permitMm, string moduleName)
        {

            logger.debug("Entering DocumentServiceImpl.getMcsDocumentRelCparsDtoList()");

            List<McsDocumentRelCparsDto> McsDocumentRelCparsDtoList = new List<McsDocumentRelCparsDto>();

            try
            {

                McsDocumentRelCparsDtoList = GenDaoFactory.getMcsDocumentRelCparsDao().getMcsDocumentRelCparsDtoList(accountNbr, year, permitCd, seqNbr, suppNbr, permitNo, permitMm, moduleName);
               
            }

            catch (Exception e)
            {

                logger.fatal("Exception in DocumentServiceImpl.getMcsDocumentRelCparsDtoList()" + e);

                throw new Exception("Exception in DocumentServiceImpl.getMcsDocumentRelCparsDtoList()" + e.Message, e);

            }

            logger.debug("Exiting DocumentServiceImpl.getMcsDocumentRelCparsDtoList()");

            return McsDocumentRelCparsDtoList;

        }

        /// <summary>
        /// Account-wide variant: only the account number and module name narrow the relation rows.
        /// </summary>
        public List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoListForAccount(int accountNbr, string moduleName)
        {

            logger.debug("Entering DocumentServiceImpl.getMcsDocumentRelCparsDtoListForAccount()");

            List<McsDocumentRelCparsDto> mcsDocumentRelCparsDtoList = new List<McsDocumentRelCparsDto>();

            try
            {
                mcsDocumentRelCparsDtoList = GenDaoFactory.getMcsDocumentRelCparsDao().getMcsDocumentRelCparsDtoListForAccount(accountNbr, moduleName);
                   
                   
            }

            catch (Exception e)
            {

                logger.fatal("Exception in DocumentServiceImpl.getMcsDocumentRelCparsDtoListForAccount()" + e);

                throw new Exception("Exception in DocumentServiceImpl.getMcsDocumentRelCparsDtoListForAccount()" + e.Message, e);

            }

            logger.debug("Exiting DocumentServiceImpl.getMcsDocumentRelCparsDtoListForAccount()");

            return mcsDocumentRelCparsDtoList;

        }
       /// <summary>
       /// Runs the paged, sorted document update search. CurrentIndex and count select the page,
       /// SortExpression and sortDirection set the order, and totalCount is passed by ref so the
       /// DAO can report the full match count.
       /// </summary>
       public DataSet getDataSetForDocumentUpdateSearch(int accountNbr, string permitCd, int applicationNbr, string legalName, ref int totalCount, int CurrentIndex, string SortExpression, int count, System.Web.UI.WebControls.SortDirection sortDirection, string languagePreferences, string baseJur, out bool isTimeOut)
        {

            logger.debug("Entering in DocumentServiceImpl.getDataSetForDocumentUpdateSearch()");

            // This map is used only to describe the search parameters in the timeout log entry.
            Dictionary<string, object> paramMap = new Dictionary<string, object>();
            paramMap.Add("accountNbr", accountNbr);
            paramMap.Add("permitCd", permitCd);
            paramMap.Add("applicationNbr", applicationNbr);
            paramMap.Add("legalName", legalName);

            // Created up front so that a timed-out search still returns a non-null, empty DataSet.
            DataSet RetDS = new DataSet();
            // An out parameter must be assigned on every path; false stays for a search that
            // completes.
            isTimeOut = false;
            try
            {



                RetDS = GenDaoFactory.getMcsDocumentRelCparsDao().getDataSetForDocumentUpdateSearch(accountNbr, permitCd, applicationNbr, legalName, ref totalCount, CurrentIndex, SortExpression, count, sortDirection, languagePreferences, baseJur);

            }
            catch (DaoException e)
            {
                // A timeout is not rethrown. The caller gets isTimeOut true with the empty DataSet
                // and must check the flag rather than read the empty set as no matches.
                if (e.isTimedOut())
                {
                    logger.fatal("Timeout Exception at DocumentServiceImpl.CheckDocumentForCredentialForVehicle() -Data[" + GiveStringOfParas(paramMap) + "]" + e.Message, e);
                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception in DocumentServiceImpl.getDataSetForDocumentUpdateSearch():" + e);

                    // An exception thrown inside this catch is not caught by the general catch
                    // below, so this wrapper goes straight to the caller.
                    throw new Exception("Exception in DocumentServiceImpl.getDataSetForDocumentUpdateSearch():" + e.Message, e);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in DocumentServiceImpl.CheckDocumentForCredentialForVehicle():" + e);

                throw new Exception("Exception in DocumentServiceImpl.CheckDocumentForCredentialForVehicle():" + e.Message, e);
            }
            logger.debug("Ending in DocumentServiceImpl.getDataSetForDocumentUpdateSearch()");

            return RetDS;
        }

        /// <summary>
        /// Joins documents to relation rows by document number and adds language-specific
        /// descriptions. The result keeps the order of mcsDocumentDtoList.
        /// </summary>
        public List<DocumentsVo> convertToDocumentsVo(List<McsDocumentDto> mcsDocumentDtoList, List<McsDocumentRelCparsDto> mcsDocRelCparsDtoList, string UserLanguagePref)
        {

            List<DocumentsVo> documentsVos = new List<DocumentsVo>();

            foreach (McsDocumentDto mcsDocumentDto in mcsDocumentDtoList)
            {
                DocumentsVo documentsVo = new DocumentsVo();
                documentsVo.DocNo = mcsDocumentDto.DocNbr;
                documentsVo.DocumentRefNo = mcsDocumentDto.DocRefNbr.ToString();
                documentsVo.Status = mcsDocumentDto.DocStatInd;
                documentsVos.Add(documentsVo);
            }

            foreach (DocumentsVo documentVo in documentsVos)
            {
                // Takes the first relation row with the same DocNbr; any later rows with that
                // number are ignored.
                documentVo.DocumentCode = mcsDocRelCparsDtoList.Where(a => a.DocNbr == documentVo.DocNo).FirstOrDefault().DocType;

                // The description is looked up in the VDOCTYP code table, in the user's language,
                // only for a non-blank code; otherwise DocumentDesc keeps its default.
                if (isNotBlank(documentVo.DocumentCode))
                {
                    documentVo.DocumentDesc = GenServiceFactory.getCodeTableService().getCodeTableDescWithHyphen("VDOCTYP", documentVo.DocumentCode, UserLanguagePref);
                    
                }

                // Each view object gets its own status dictionary, built by a fresh code-table
                // call per document.
                documentVo.DocumentStatuses = getDocumentStatues();
            }

            return documentsVos;
        }

        /// <summary>
        /// Builds one view object per permit-defined document. Code, description, status and
        /// reference number come from the permit definition; only DocNo comes from the relation row
        /// whose DocType equals DocName.
        /// </summary>
        public List<DocumentsVo> convertToDocumentsVo(List<McsPermitDefDocDtoVo> mcsPermitDefDocDtoVos, List<McsDocumentRelCparsDto> mcsDocRelCparseDtoList)
        {

            List<DocumentsVo> documentsVos = new List<DocumentsVo>();

            foreach (McsPermitDefDocDtoVo mcsPermitDefDocDtoVo in mcsPermitDefDocDtoVos)
            {
                DocumentsVo documentsVo = new DocumentsVo();
                McsDocumentRelCparsDto docRel = mcsDocRelCparseDtoList.Where(a => a.DocType == mcsPermitDefDocDtoVo.DocName).FirstOrDefault();
                // When no relation row has that type, DocNo keeps the DocumentsVo default.
                if (docRel != null)
                {
                    documentsVo.DocNo = docRel.DocNbr;
                }
                documentsVo.DocumentRefNo = mcsPermitDefDocDtoVo.DocumentRefNo.ToString();
                documentsVo.Status = mcsPermitDefDocDtoVo.Status;
                documentsVo.DocumentCode = mcsPermitDefDocDtoVo.DocName;
                documentsVo.DocumentDesc = mcsPermitDefDocDtoVo.DocDesc;
                documentsVo.DocumentStatuses = getDocumentStatues();
                documentsVos.Add(documentsVo);
            }          

            return documentsVos;
        }

        /// <summary>
        /// Turns the DOCSTAT code-table items into a Value-to-Text map; for example, an item with
        /// Value X and Text Y becomes key X with value Y. An empty item list gives an empty map.
        /// </summary>
        private Dictionary<string,string> getDocumentStatues()
        {

            Dictionary<string, string> docStatuses = new Dictionary<string, string>();

            List<ListItem> docStatListItems = GenServiceFactory.getCodeTableService().getCodeTableListItemsWoCode("DOCSTAT");
            if (docStatListItems.Count > 0)
            {
                foreach(ListItem listItem in docStatListItems)
                { 
                // Dictionary.Add throws ArgumentException when two items share a Value, so this
                // map needs unique item values.
                docStatuses.Add(listItem.Value, listItem.Text);
                }
            }
            return docStatuses;
        }
    }
}
