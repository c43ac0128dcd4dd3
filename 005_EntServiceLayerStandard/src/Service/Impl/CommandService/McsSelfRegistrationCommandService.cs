/*
 * Runs the motor carrier self-registration workflow: it saves an application, checks the
 * applicant's answers to verification questions, and approves or rejects the application by
 * creating or updating the enterprise client, permit and IRP accounts.
 * InsertSelfRegistrationDetails writes the registration and its child rows (answers, addresses,
 * uploaded documents, service providers, comments) inside one ReadCommitted transaction. When
 * every answer and change check passes, it calls CreateNewCustomer inside that same transaction.
 * CreateNewCustomer reads the stored registration back by its id and provisions each account type
 * in order. It then records a status of A, P or R with a history snapshot and sends at most one
 * email per call. The private check helpers compare stored account data with the submitted values.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.Impl.CommandService;
using GenServiceLayer.Standard.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.OO;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Command-side service for self-registration records. Most methods delegate persistence to the
    /// injected DAOs and services and wrap any failure in a new Exception after logging it at fatal
    /// level.
    /// </summary>
    public class McsSelfRegistrationCommandService : IMcsSelfRegistrationCommandService
    {
        /// <summary>
        /// Shared by all instances. Every public method logs an "Entering"/"Ending" debug pair
        /// around its work.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsSelfRegistrationCommandService));
        private readonly EntClientDao _entClientDao;
        private readonly McsSelfRegistrationDao _mcsSelfRegistrationDao;
        private readonly McsSelfRegistrationHistDao _mcsSelfRegistrationHistDao;
        private readonly McsSelfRegAddrDao _mcsSelfRegAddrDao;
        private readonly McsSelfRegDocDao _mcsSelfRegDocDao;
        private readonly McsSelfRegSrvcProviderDao _mcsSelfRegSrvcProviderDao;
        /// <summary>
        /// Besides loading question definitions, this DAO runs each question's stored SQL to get
        /// the expected answers and inserts the user answer rows.
        /// </summary>
        private readonly MvSelfRegQuestionDao _mvSelfRegQuestionListDao;

        private readonly IEntClientQueryService _entClientQueryService;
        private readonly IEntClientCommandService _entClientCommandService;
        private readonly IMcsSelfRegistrationQueryService _mcsSelfRegistrationQueryService;
        private readonly ICommentCommandService _CommentCommandService;

        private readonly ICommentQueryService _CommentQueryService;
        private readonly ICdCountyQueryService _cdCountyQueryService;
        private readonly ICorrespondenceCommandService _CorrespondenceCommandService;

        /// <summary>
        /// Outbound services for the IRP and permit (OO) applications. CreateNewCustomer uses them
        /// only when Constants.IsIRPAppPresent or Constants.IsPermitAppPresent is set.
        /// </summary>
        private readonly EntUICOutbound.Standard.Service.IQuery.IIRPQueryService _irpQueryService;
        private readonly EntUICOutbound.Standard.Service.IQuery.IOOQueryService _ooQueryService;
        private readonly EntUICOutbound.Standard.Service.ICommand.IOOCommandService _ooCommandService;

        /// <summary>
        /// Stores the injected dependencies and does no other work. Every field is readonly, so the
        /// collaborators cannot change after construction.
        /// </summary>
        public McsSelfRegistrationCommandService(EntClientDao entClientDao
                                                , McsSelfRegistrationDao mcsSelfRegistrationDao, McsSelfRegistrationHistDao mcsSelfRegistrationHistDao,
                                                 McsSelfRegAddrDao mcsSelfRegAddrDao, McsSelfRegDocDao mcsSelfRegDocDao, McsSelfRegSrvcProviderDao mcsSelfRegSrvcProviderDao, MvSelfRegQuestionDao mvSelfRegQuestionListDao
                                                , IEntClientQueryService iEntClientQueryService, IEntClientCommandService entClientCommandService, IMcsSelfRegistrationQueryService mcsSelfRegistrationQueryService
                                                , ICommentCommandService commentCommandService, ICommentQueryService commentQueryService, ICdCountyQueryService cdCountyQueryService, ICorrespondenceCommandService correspondenceCommandService
                                                , EntUICOutbound.Standard.Service.IQuery.IIRPQueryService irpQueryService, EntUICOutbound.Standard.Service.IQuery.IOOQueryService ooQueryService, EntUICOutbound.Standard.Service.ICommand.IOOCommandService ooCommandService
            )
        {
            _entClientDao = entClientDao;
            _mcsSelfRegistrationDao = mcsSelfRegistrationDao;
            _mcsSelfRegistrationHistDao = mcsSelfRegistrationHistDao;
            _mcsSelfRegAddrDao = mcsSelfRegAddrDao;
            _mcsSelfRegDocDao = mcsSelfRegDocDao;
            _mcsSelfRegSrvcProviderDao = mcsSelfRegSrvcProviderDao;
            _mvSelfRegQuestionListDao = mvSelfRegQuestionListDao;

            _entClientQueryService = iEntClientQueryService;
            _entClientCommandService = entClientCommandService;
            _mcsSelfRegistrationQueryService = mcsSelfRegistrationQueryService;
            _CommentCommandService = commentCommandService;

            _CommentQueryService = commentQueryService;
            _cdCountyQueryService = cdCountyQueryService;
            _CorrespondenceCommandService = correspondenceCommandService;

            _irpQueryService = irpQueryService;
            _ooQueryService = ooQueryService;
            _ooCommandService = ooCommandService;
        }

        /// <summary>
        /// Thin wrapper over the DAO insert. The DTO is passed as given, so the caller must set
        /// SelfRegUid1 first, unlike InsertSelfRegistrationDetails, which takes it from a sequence.
        /// </summary>
        public void insertMcsSelfRegistrationDto(McsSelfRegistrationDto mcsSelfRegistrationDto)
        {
            logger.debug("Entering in McsSelfRegistrationCommandService.insertMcsSelfRegistrationDto()");
            try
            {
                _mcsSelfRegistrationDao.insertMcsSelfRegistrationDto(mcsSelfRegistrationDto);
            }
            catch (Exception e)
            {
                // AppUtil.InvokeMethods dumps the DTO's values into the log line, so the failing
                // data can be seen next to the exception.
                logger.fatal("Exception in fetching McsSelfRegistrationCommandService.insertMcsSelfRegistrationDto() -Data[" + AppUtil.InvokeMethods(mcsSelfRegistrationDto) + "]" + e.Message, e);
                throw new Exception("Exception while McsSelfRegistrationCommandService.insertMcsSelfRegistrationDto() from database." + e.Message, e);
            }
            logger.debug("Ending McsSelfRegistrationCommandService.insertMcsSelfRegistrationDto()");
        }

        /// <summary>
        /// Thin wrapper over the DAO update. No history row is written here, whereas
        /// InsertSelfRegistrationDetails and CreateNewCustomer both snapshot to the history table
        /// before updating.
        /// </summary>
        public void updateMcsSelfRegistrationDto(McsSelfRegistrationDto mcsSelfRegistrationDto)
        {
            logger.debug("Entering in McsSelfRegistrationCommandService.updateMcsSelfRegistrationDto()");
            try
            {
                _mcsSelfRegistrationDao.updateMcsSelfRegistrationDto(mcsSelfRegistrationDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching McsSelfRegistrationCommandService.updateMcsSelfRegistrationDto() -Data[" + AppUtil.InvokeMethods(mcsSelfRegistrationDto) + "]" + e.Message, e);
                throw new Exception("Exception while McsSelfRegistrationCommandService.updateMcsSelfRegistrationDto() from database." + e.Message, e);
            }
            logger.debug("Ending McsSelfRegistrationCommandService.updateMcsSelfRegistrationDto()");
        }

        /// <summary>
        /// Deletes only the main registration row by id. Child rows such as addresses, documents
        /// and answers are not touched by this method.
        /// </summary>
        public void deleteMcsSelfRegistrationDto(int selfRegUid1)
        {
            logger.debug("Entering in McsSelfRegistrationCommandService.deleteMcsSelfRegistrationDto()");
            // Built only so the id can be formatted into the fatal log entry if the delete fails.
            Dictionary<string, object> parameter = new Dictionary<string, object>();
            parameter.Add("selfRegUid1", selfRegUid1);
            try
            {
                _mcsSelfRegistrationDao.deleteMcsSelfRegistrationDto(selfRegUid1);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching McsSelfRegistrationCommandService.deleteMcsSelfRegistrationDto() -Data[" + AppUtil.GiveStringOfParas(parameter) + "]" + e.Message, e);
                throw new Exception("Exception while McsSelfRegistrationCommandService.deleteMcsSelfRegistrationDto() from database." + e.Message, e);
            }
            logger.debug("Ending McsSelfRegistrationCommandService.deleteMcsSelfRegistrationDto()");
        }



        /// <summary>
        /// Saves a whole self-registration submission and may approve it automatically. Every
        /// database write, and the approval when it runs, takes part in one ambient transaction.
        /// Returns true only when the answer and change checks pass, at least one question was
        /// submitted, and CreateNewCustomer has run. Its messages are then added to
        /// context.AppErrors.
        /// </summary>
        public bool InsertSelfRegistrationDetails(McsSelfRegistrationDto mcsSelfRegistrationDto, List<McsSelfRegAddrDto> mcsSelfRegAddrDtos, List<McsSelfRegDocDto> mcsSelfRegDocDtos,
                                                    List<McsSelfRegSrvcProviderDto> mcsSelfRegSrvcProviderDtos, List<MvSelfRegQuestionDtoVO> mvSelfRegQuestionDtoVOs, List<CommentDtoVO> commentList,
                                                     SessionContext context)
        {
            logger.debug("Entering in McsSelfRegistrationCommandService.InsertSelfRegistrationDetails()");
            // Only the registration, address list and document list go into the failure log.
            // Questions, providers and comments are left out.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add(nameof(mcsSelfRegistrationDto), mcsSelfRegistrationDto);
            parameters.Add("List<" + nameof(McsSelfRegAddrDto) + ">", mcsSelfRegAddrDtos);
            parameters.Add("List<" + nameof(McsSelfRegDocDto) + ">", mcsSelfRegDocDtos);
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            // TimeSpan(hours, minutes, seconds), so a TransactionTimeout setting of 5 gives a
            // five-minute limit.
            transactionOptions.Timeout = new TimeSpan(0, UtilSettings.TransactionTimeout, 0);
            // Starts true and is cleared by a wrong answer, a changed primary address (request
            // type 3) or changed business contact data (types 2 and 3). Only a value still true at
            // the end triggers approval.
            bool isQuestionAnswerCorrect = true;
            bool showOverlayForBadAnswer = false;
            // Each entry holds a document DTO with its original Path and FileName. File moves are
            // not part of the database transaction, so the catch block uses this list to move
            // files back after a failure.
            List<Tuple<McsSelfRegDocDto, string, string>> movedDocs = new List<Tuple<McsSelfRegDocDto, string, string>>();
            try
            {
                // TransactionScopeOption.Required joins an ambient transaction if one exists,
                // otherwise it starts a new one. Nothing commits unless Complete is reached.
                using (var suppressScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    #region insert/update mcsSelfRegistrationDto
                    // An id of 0 marks a new submission. The sequence value is written back into
                    // the caller's DTO, and every child row below copies SelfRegUid1 from it.
                    if (mcsSelfRegistrationDto.SelfRegUid1 == 0)
                    {
                        int mcsSelfRegistrationDtoId = _mcsSelfRegistrationDao.getSelfRegUIDSeqId();
                        mcsSelfRegistrationDto.SelfRegUid1 = mcsSelfRegistrationDtoId;
                        _mcsSelfRegistrationDao.insertMcsSelfRegistrationDto(mcsSelfRegistrationDto);
                    }
                    else
                    {
                        // The stored row is read and turned into a history row before the update,
                        // so the history keeps the values as they were before this submission.
                        McsSelfRegistrationHistDto mcsSelfRegistrationHistDto = new McsSelfRegistrationHistDto(_mcsSelfRegistrationQueryService.getMcsSelfRegistrationDto(mcsSelfRegistrationDto.SelfRegUid1));
                        int mcsSelfRegistrationHistDtoId = _mcsSelfRegistrationHistDao.getSelfRegHistUIDSeqId();
                        mcsSelfRegistrationHistDto.HistUid1 = mcsSelfRegistrationHistDtoId;
                        _mcsSelfRegistrationHistDao.insertMcsSelfRegistrationHistDto(mcsSelfRegistrationHistDto);
                        _mcsSelfRegistrationDao.updateMcsSelfRegistrationDto(mcsSelfRegistrationDto);
                    }
                    #endregion

                    #region insert/update MvSelfRegUserAnswerDto
                    // The question/answer check is skipped entirely when BaseJuris is "ID"
                    // (case-insensitive). isQuestionAnswerCorrect then stays true for the approval
                    // decision.
                    if (!StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
                    {
                        List<MvSelfRegUserAnswerDto> mvSelfRegUserAnswerDtos = new List<MvSelfRegUserAnswerDto>();
                        // count gives each answer a 1-based position within this submission.
                        // answer starts as "Y" but is overwritten for every question.
                        int count = 0; string answer = "Y";
                        foreach (MvSelfRegQuestionDtoVO item in mvSelfRegQuestionDtoVOs)
                        {
                            count++;
                            MvSelfRegQuestionDto mvSelfRegQuestionDto = _mvSelfRegQuestionListDao.getMvSelfRegQuestionDaoByQuesId(item.QuesId);
                            // Paramiters is a '#'-separated list of placeholder names. For example
                            // "TIN#USDOT" becomes {TIN: Tin, USDOT: UsdotNbr}. Empty segments are
                            // dropped and any other name is ignored, so it gets no value.
                            var params1 = mvSelfRegQuestionDto.Paramiters.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
                            var paramet = new Dictionary<string, object>();
                            foreach (var a in params1)
                            {
                                switch (a)
                                {
                                    case "TIN":
                                        paramet.Add(a, mcsSelfRegistrationDto.Tin); break;
                                    case "USDOT":
                                        paramet.Add(a, mcsSelfRegistrationDto.UsdotNbr); break;
                                }
                            }

                            // Runs the question's stored SQL with those parameters. The result
                            // carries the expected values in its UserAnswer1..5 properties.
                            MvSelfRegQuestionDtoVO mvSelfRegQuestionDtos = _mvSelfRegQuestionListDao.getMvSelfRegUserAnswerDto(mvSelfRegQuestionDto.QuesSql, paramet);

                            #region MvSelfRegUserAnswerDto Assignment
                            MvSelfRegUserAnswerDto mvSelfRegUserAnswerDto = new MvSelfRegUserAnswerDto();
                            mvSelfRegUserAnswerDto.SelfRegUid = mcsSelfRegistrationDto.SelfRegUid1;
                            // With three questions, the answers get AnswerId 1, 2 and 3 in the
                            // order the questions were submitted.
                            mvSelfRegUserAnswerDto.AnswerId = count;
                            mvSelfRegUserAnswerDto.QuesId = item.QuesId;
                            // Returns "Y" only when all five user answers equal the expected ones,
                            // ignoring case.
                            answer = checkAllAnser(mvSelfRegQuestionDtos, item);
                            // All five answers are joined with Constants.CmndStrSep into one
                            // column, in order 1 to 5. The expected answers are stored the same
                            // way, so both can be compared later.
                            mvSelfRegUserAnswerDto.UserAnswer = item.UserAnswer1 + Constants.CmndStrSep.ToString() +
                                                                  item.UserAnswer2 + Constants.CmndStrSep.ToString() +
                                                                  item.UserAnswer3 + Constants.CmndStrSep.ToString() +
                                                                  item.UserAnswer4 + Constants.CmndStrSep.ToString() +
                                                                  item.UserAnswer5;
                            mvSelfRegUserAnswerDto.ActualAnswer = mvSelfRegQuestionDtos.UserAnswer1 + Constants.CmndStrSep.ToString() +
                                                                  mvSelfRegQuestionDtos.UserAnswer2 + Constants.CmndStrSep.ToString() +
                                                                  mvSelfRegQuestionDtos.UserAnswer3 + Constants.CmndStrSep.ToString() +
                                                                  mvSelfRegQuestionDtos.UserAnswer4 + Constants.CmndStrSep.ToString() +
                                                                  mvSelfRegQuestionDtos.UserAnswer5;
                            mvSelfRegUserAnswerDto.IsBothAnsMatch = answer;
                            mvSelfRegUserAnswerDto.WorkstationId = context.WorkstationId;
                            mvSelfRegUserAnswerDto.CreateTs = DateTime.Now;
                            mvSelfRegUserAnswerDto.CreateUserid = context.UserId;
                            mvSelfRegUserAnswerDto.LastUpdTs = DateTime.Now;
                            mvSelfRegUserAnswerDto.Officeid = context.OfficeId;
                            mvSelfRegUserAnswerDto.LastUpdUserid = context.getUserId();
                            #endregion

                            // A single "N" turns off automatic approval for the whole submission.
                            // The answers are still saved.
                            if (StringUtil.equalsIgnoreCase(answer, "N"))
                            {
                                isQuestionAnswerCorrect = false;
                            }

                            mvSelfRegUserAnswerDtos.Add(mvSelfRegUserAnswerDto);
                        }

                        // Rows are inserted only after every question has been queried and
                        // compared, so a failing query stops the method before any answer row is
                        // written.
                        foreach (var item in mvSelfRegUserAnswerDtos)
                        {
                            _mvSelfRegQuestionListDao.insertMvSelfRegUserAnswerDto(item);
                        }
                    }
                    #endregion

                    #region insert/update mcsSelfRegAddrDto
                    // Addresses are inserted in every jurisdiction, including "ID". Existing
                    // address rows are not deleted first, so a resubmission adds more rows under
                    // the same id.
                    foreach (McsSelfRegAddrDto item in mcsSelfRegAddrDtos)
                    {
                        item.SelfRegUid1 = mcsSelfRegistrationDto.SelfRegUid1;
                        _mcsSelfRegAddrDao.insertMcsSelfRegAddrDto(item);
                    }
                    #endregion

                    #region insert/update mcsSelfRegDocDto
                    if (!StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
                    {
                        // Reads the documents already stored for this registration. Any incoming
                        // document whose FileName exactly equals a stored FileName is dropped, so
                        // the same name is not moved or inserted twice.
                        List<McsSelfRegDocDto> mcsSelfRegDocDtostemp = _mcsSelfRegDocDao.getMcsSelfRegDocDtos(mcsSelfRegistrationDto.SelfRegUid1);
                        mcsSelfRegDocDtos = mcsSelfRegDocDtos.Where(p => !mcsSelfRegDocDtostemp.Any(p2 => p2.FileName == p.FileName)).ToList();

                        foreach (McsSelfRegDocDto item in mcsSelfRegDocDtos)
                        {
                            item.SelfRegUid1 = mcsSelfRegistrationDto.SelfRegUid1;
                            // DocNbr must be taken from the sequence before the file name is
                            // built, because the new name embeds it.
                            item.DocNbr = _mcsSelfRegDocDao.getSelfRegDocNbrSeqId();
                            var file = new System.IO.FileInfo(item.FileName);
                            // The stored name is the part of the original name before its first
                            // '.', cut again at the first "__", plus "_uid_docNbr" and the
                            // extension. For example "insurance__copy.pdf" with uid 42 and doc 7
                            // becomes "insurance_42_7.pdf".
                            var name = file.Name.Split('.')[0].Split(new[] { "__" }, StringSplitOptions.RemoveEmptyEntries)[0] + "_" + item.SelfRegUid1.ToString() + "_" + item.DocNbr.ToString() + file.Extension;
                            var ScanningFolderpath = Constants.ReportFolderPath.Enterprise.SelfRegistrationFilePath + name;
                            // Creates the shared self-registration folder on first use, so
                            // File.Move does not fail because the target directory is missing.
                            if (!System.IO.Directory.Exists(Constants.ReportFolderPath.Enterprise.SelfRegistrationFilePath))
                            {
                                System.IO.Directory.CreateDirectory(Constants.ReportFolderPath.Enterprise.SelfRegistrationFilePath);
                            }
                            // Source and target paths are built by plain string concatenation, so
                            // item.Path and SelfRegistrationFilePath must already end with a
                            // directory separator.
                            System.IO.File.Move(item.Path + item.FileName, ScanningFolderpath);
                            // The original location is recorded right after the move and before
                            // the DTO is changed. The rollback can then restore both the file and
                            // the DTO.
                            movedDocs.Add(Tuple.Create(item, item.Path, item.FileName));
                            item.Path = ScanningFolderpath;
                            item.FileName = name;
                            // The DTO now holds the new folder path and the renamed file name, and
                            // these are what the database row stores.
                            _mcsSelfRegDocDao.insertMcsSelfRegDocDto(item);
                        }
                    }
                    #endregion

                    #region delete/insert mcsSelfRegSrvcProviderDto
                    if (!StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
                    {
                        // Providers are replaced rather than merged. All rows for the registration
                        // are deleted, then each submitted provider is inserted with a fresh Uid1.
                        _mcsSelfRegSrvcProviderDao.deleteMcsSelfRegSrvcProviderDtoBySelfRegUid(mcsSelfRegistrationDto.SelfRegUid1);
                        foreach (McsSelfRegSrvcProviderDto item in mcsSelfRegSrvcProviderDtos)
                        {
                            item.SelfRegUid1 = mcsSelfRegistrationDto.SelfRegUid1;
                            item.Uid1 = _mcsSelfRegSrvcProviderDao.getUIDSeqId();
                            _mcsSelfRegSrvcProviderDao.insertMcsSelfRegSrvcProviderDto(item);
                        }
                    }
                    #endregion

                    #region  insert/update commentDto
                    // Comments go in under the "SELFREG" category and subcategory.
                    // CreateNewCustomer later reads them back with the same keys.
                    if (commentList.Count > 0)
                        _CommentCommandService.insertupdateCommentDto("ENT", context, commentList, mcsSelfRegistrationDto.SelfRegUid1,
                        "SELFREG", "SELFREG", GenServiceLayer.Standard.Util.TransLog.BLANK);
                    #endregion


                    #region RADNUM
                    // These extra checks run only while every answer matched. Request types 2 and
                    // 3 then also require the account data for the TIN to be unchanged.
                    if (isQuestionAnswerCorrect)
                    {
                        
                        // Takes the first enterprise client matching the TIN. Types 2 and 3 below
                        // read its CAN.
                        EntClientDto entClient = _entClientQueryService.searchTinEntClientDto(mcsSelfRegistrationDto.Tin).FirstOrDefault();
                        if (StringUtil.equalsIgnoreCase(mcsSelfRegistrationDto.RequestType, "3"))
                        {

							List<EntClientAddressDto> entClientRegPrimaryAddressDto = _entClientDao.getAddrByCAN(entClient.can); 
							// The primary address is the entry whose addrType is "P", ignoring
							// case. checkAddressIschange returns true only when it matches the
							// first submitted address.
							EntClientAddressDto entClientPrimaryAddressDto = entClientRegPrimaryAddressDto.FirstOrDefault(a => StringUtil.equalsIgnoreCase(a.addrType, "P"));
                            isQuestionAnswerCorrect = checkAddressIschange(entClientPrimaryAddressDto, mcsSelfRegAddrDtos);
                        }
                        // Type 3 must pass both the address check and this business contact check.
                        // Type 2 needs only this one.
                        if ((StringUtil.equalsIgnoreCaseOr(mcsSelfRegistrationDto.RequestType, "3", "2")) && isQuestionAnswerCorrect)
                        {
                            Utility.Standard.Dto.Enterprise.BusinessClientDto businessClientDto = _entClientQueryService.getBusinessClientDtoByCan(entClient.can);
                            isQuestionAnswerCorrect = checkBussDetailChange(businessClientDto, mcsSelfRegistrationDto);
                        }
                    }
					#endregion

					#region Insert Radnum - IRP,CMV,PERMIT regtype changed
					// Approval runs only when at least one question was submitted. An "ID"
					// submission therefore depends only on the question list and the type 2/3
					// checks.
					if (isQuestionAnswerCorrect && mvSelfRegQuestionDtoVOs.Count > 0)
                    {
                        // CreateNewCustomer opens its own Required scopes, so they join this
                        // transaction. Its account writes commit or roll back together with the
                        // registration rows. isApprove is true and no rejection comments are
                        // needed.
                        context.AppErrors.addAppErrors(CreateNewCustomer(context, true, StringUtil.ConvertToInt(mcsSelfRegistrationDto.SelfRegUid1), new List<CommentDtoVO>()));
                        showOverlayForBadAnswer = true;
                    }
                    #endregion

                    // Commits the registration rows, and the account changes when approval ran.
                    // Any exception before this point rolls all of them back.
                    suppressScope.Complete();
                }
            }
            catch (Exception e)
            {
                // Undoes the file moves, because the database rows that referenced the moved files
                // were rolled back.
                foreach (var moved in movedDocs)
                {
                    // moved.Item1.Path holds the new location at this point. The file is moved
                    // back only if it still exists there, so a missing file does not stop the
                    // restore loop.
                    if (System.IO.File.Exists(moved.Item1.Path))
                        System.IO.File.Move(moved.Item1.Path, moved.Item2 + moved.Item3);
                    // Restores the caller's DTO to its original Path and FileName, even if the
                    // file itself was not found.
                    moved.Item1.Path = moved.Item2;
                    moved.Item1.FileName = moved.Item3;
                }
                logger.fatal("Exception in fetching McsSelfRegistrationCommandService.InsertSelfRegistrationDetails() -Data[" + AppUtil.GiveStringOfParas(parameters) + "]" + e.Message, e);
                throw new Exception("Exception while McsSelfRegistrationCommandService.InsertSelfRegistrationDetails() from database." + e.Message, e);
            }
            logger.debug("Ending McsSelfRegistrationCommandService.InsertSelfRegistrationDetails()");
            // True means approval was run automatically. False means the registration was only
            // saved and waits for a manual decision.
            return showOverlayForBadAnswer;
        }

        private bool checkAddressIschange(EntClientAddressDto address, List<McsSelfRegAddrDto> mcsSelfRegAddrDtos)
        {
            bool isAddressIschage = true;

            // The two negated groups combine to "not all six fields equal". For example, the same
            // street but a different zip returns false.
            if (!(StringUtil.equalsIgnoreCase(address.addrlineOne, mcsSelfRegAddrDtos[0].AddrLine1) &&
                StringUtil.equalsIgnoreCase(address.zip, mcsSelfRegAddrDtos[0].Zip) &&
                StringUtil.equalsIgnoreCase(address.juris, mcsSelfRegAddrDtos[0].Jur) &&
                StringUtil.equalsIgnoreCase(address.city, mcsSelfRegAddrDtos[0].City) &&
                StringUtil.equalsIgnoreCase(address.county, mcsSelfRegAddrDtos[0].Cnty)) ||
                !(StringUtil.equalsIgnoreCase(address.countyCd, mcsSelfRegAddrDtos[0].CntyCd)))
            {
                isAddressIschage = false;
            }

            return isAddressIschage;
        }

        /// <summary>
        /// Public helper. Returns "Y" when all five expected and user answers are equal ignoring
        /// case, otherwise "N". The split into a four-field group and a fifth field does not change
        /// the result.
        /// </summary>
        public string checkAllAnser(MvSelfRegQuestionDtoVO mvSelfRegQuestionDtos, MvSelfRegQuestionDtoVO item)
        {
            string answer = "Y";
            if (!(StringUtil.equalsIgnoreCase(mvSelfRegQuestionDtos.UserAnswer1, item.UserAnswer1) &&
                StringUtil.equalsIgnoreCase(mvSelfRegQuestionDtos.UserAnswer2, item.UserAnswer2) &&
                StringUtil.equalsIgnoreCase(mvSelfRegQuestionDtos.UserAnswer3, item.UserAnswer3) &&
                StringUtil.equalsIgnoreCase(mvSelfRegQuestionDtos.UserAnswer4, item.UserAnswer4)) ||
                !(StringUtil.equalsIgnoreCase(mvSelfRegQuestionDtos.UserAnswer5, item.UserAnswer5)))
            {
                answer = "N";
            }
            return answer;
        }

        /// <summary>
        /// Approves (isApprove true) or rejects a stored registration. On approval it creates or
        /// reuses the enterprise client by TIN, then provisions the permit and IRP accounts when
        /// those applications are present. It sets the registration status to A if any provisioning
        /// step succeeded, P otherwise, or R on rejection, and sends the matching email. All user
        /// messages are collected in the returned AppErrors. Any failure is rethrown wrapped in an
        /// Exception.
        /// </summary>
        public AppErrors CreateNewCustomer(SessionContext context, bool isApprove, int selfRegUid, List<CommentDtoVO> rejectedCommentList)
        {
            #region Parameter
            logger.debug("Entering in McsSelfRegistrationCommandService.CreateNewCustomer()");
            // Used only to describe the inputs in the outer fatal log entry.
            Dictionary<string, object> parameter = new Dictionary<string, object>();
            parameter.Add(nameof(context), context);
            parameter.Add(nameof(isApprove), isApprove);
            parameter.Add(nameof(selfRegUid), selfRegUid);

            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = new TimeSpan(0, UtilSettings.TransactionTimeout, 0);

            AppErrors appErrors = new AppErrors();
            // One timestamp is taken so that the address, account and history rows written in this
            // call share the same date.
            DateTime todayDttm = DateTime.Now;
            string userId = context.UserId;
            string workstationId = context.WorkstationId;
            string officeId = context.OfficeId;
            // Reused: first it holds the document status for the new client, then the final
            // registration status (A, P or R).
            string status = string.Empty;

            // Makes sure at most one approval-side email goes out. The first section that sends
            // one sets it, and each later section checks it.
            bool isEmailSent = false;
            // Set by the enterprise step only when the IRP application is present, and by the
            // permit and IRP steps. It decides between status "A" and "P".
            bool isInsertUpdateSucces = false;
            // The enterprise account number (CAN). It comes from setAccount for a new client or
            // from the TIN search for an existing one. The permit and IRP steps key on it.
            int newCanAccount = 0;
            bool isAccountCreated =false; 
            bool isAccountExist = false;
            List<DocumentsVo> documents = new List<DocumentsVo>();
            // This one client object is built for the enterprise account and later passed to the
            // IRP setAccount call and to saveEntBussDto.
            EntClientDto entClientDto = new EntClientDto();
            entClientDto.bussClient = new Utility.Standard.Dto.Enterprise.BusinessClientDto();
            List<EntClientAddressDto> entClientAddressDtos = new List<EntClientAddressDto>();
            ODAccountDto oDAccountDto = new ODAccountDto();
            List<McsPermitAddrDto> mcsPermitAddrDtos = new List<McsPermitAddrDto>();
            List<McsPermitContactsDto> mcsPermitContactsDtos = new List<McsPermitContactsDto>();
            List<McsPermitSrvcProviderDto> mcsPermitSrvcProviderDtos = new List<McsPermitSrvcProviderDto>();
            // Filled only when the primary address changed. The existing permit account update
            // receives it in place of the full address list.
            List<McsPermitAddrDto> mcsPermitAddrDtos1 = new List<McsPermitAddrDto>();
            List<McsSelfRegAddrDto> mcsSelfRegAddrDtos = null;
            List<McsSelfRegDocDto> mcsSelfRegDocDtos = null;
            List<McsSelfRegSrvcProviderDto> mcsSelfRegSrvcProviderDtos = new List<McsSelfRegSrvcProviderDto>();
            List<CommentDtoVO> commentList = null;

            #endregion
            
            try
            {
                // The registration is always read back from storage by its id, so this method sees
                // committed or same-transaction data, not the caller's DTO.
                McsSelfRegistrationDto mcsSelfRegistrationDto = _mcsSelfRegistrationQueryService.getMcsSelfRegistrationDto(selfRegUid);

                #region Fetch MCSENT & MCSSELFREG Dto(s)
                // Child rows are loaded only for approval. Documents and providers are skipped for
                // BaseJuris "ID", which leaves mcsSelfRegDocDtos null in that case.
                if (isApprove)
                {
                    mcsSelfRegAddrDtos = _mcsSelfRegAddrDao.getMcsSelfRegAddrDtos(selfRegUid);
                    if (!StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
                    {
                        mcsSelfRegDocDtos = _mcsSelfRegDocDao.getMcsSelfRegDocDtos(selfRegUid);
                        mcsSelfRegSrvcProviderDtos = _mcsSelfRegSrvcProviderDao.getMcsSelfRegSrvcProviderDtos(selfRegUid);
                    }
                    // Reads the comments saved under "SELFREG"/"SELFREG" and passes them on to the
                    // new enterprise account.
                    commentList = _CommentQueryService.getCommentDtosForCommon("ENT", selfRegUid.ToString(), "SELFREG", "SELFREG");
                }
                #endregion

                #region Account Created & Check is Account Exist
                if (isApprove)
                {
                    #region entclientdto & isAccountCreated
                    var parameters = new Dictionary<string, object>();
                    parameters.Add(nameof(entClientDto), entClientDto);
                    parameters.Add(nameof(commentList), commentList);
                    parameters.Add("documentsVos", documents);
                    parameters.Add(nameof(appErrors), appErrors);

                    try
                    {
                        #region getting the value for entclient,entbuss,entaddresss and documents
                        // Every client with this TIN. An empty result means a brand-new customer.
                        List<EntClientDto> entClientDtos = _entClientQueryService.searchTinEntClientDto(mcsSelfRegistrationDto.Tin);

                        // Request type "1" with an existing client sets isAccountCreated. The
                        // permit step then checks the stored address and business data of that
                        // account against the submission.
                        if (entClientDtos.Count > 0 && StringUtil.equalsIgnoreCase(mcsSelfRegistrationDto.RequestType, "1")) ////Registration Type Changed
                            isAccountCreated=true;

                        // A new client is created when none exists. When the IRP application is
                        // present the client data is also rebuilt for an existing CAN. Otherwise
                        // the existing CAN is reused as it is.
                        if (entClientDtos.Count == 0 || Constants.IsIRPAppPresent)
                        {
                            using (var suppressScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                            {
                                #region entClient Detail

                                // Keeps the existing CAN and uses the next UID after the current
                                // maximum for that CAN. isAccountExist tells setAccount that the
                                // account already exists.
                                if (entClientDtos.Count > 0 && Constants.IsIRPAppPresent)
                                {
                                    entClientDto.can = entClientDtos[0].can;
                                    entClientDto.setUid(_entClientDao.getMaxUID(entClientDtos[0].getCan()) + 1);
                                    isAccountExist = true;
                                }

                                // RequestType is matched by substring. Any type containing the IRP
                                // or CMV code marks the client with the IRP type.
                                if (mcsSelfRegistrationDto.RequestType.Contains(Constants.CMV_FLEET_TYPES.IRP) || mcsSelfRegistrationDto.RequestType.Contains(Constants.CMV_FLEET_TYPES.CMV))
                                {
                                    entClientDto.clientType = Constants.CMV_FLEET_TYPES.IRP;
                                }
                                else
                                {
                                    entClientDto.setClientAppType(string.Empty);
                                }

                                entClientDto.usdotNo = mcsSelfRegistrationDto.UsdotNbr;
                                entClientDto.tin = mcsSelfRegistrationDto.Tin;

                                // Fixed defaults for a self-registered client: escrow, bankruptcy,
                                // bond and cash-only flags off, zero amounts, DateTime.MinValue
                                // for unused dates, and a retention date of today.
                                entClientDto.ESCROW_ALLOWED_F = "N";
                                entClientDto.CredLangPref = mcsSelfRegistrationDto.CredLangPref;
                                entClientDto.setRefundToEscrow_F(string.Empty);
                                entClientDto.setPenalty_YR_QTR(string.Empty);
                                entClientDto.BankRPTCY_F = "N";
                                entClientDto.BankRPCT_StartDate = DateTime.MinValue;
                                entClientDto.setBankRPCT_EndDate(DateTime.MinValue);
                                entClientDto.setRecordRetentionF("N");
                                entClientDto.setBadCheckLastDate(DateTime.MinValue);
                                entClientDto.setClientType(string.Empty);
                                entClientDto.OwnerRin = 0;
                                entClientDto.RinCoveInd = string.Empty;
                                entClientDto.NscNo = string.Empty;
                                entClientDto.NscExempCode = "N";
                                entClientDto.UsdotTypeF = string.Empty;
                                entClientDto.PrePaidF = "N";
                                entClientDto.CashOnly_F = "N";
                                entClientDto.setINFO_FRM_GRATIS_F("Y");
                                entClientDto.setComment(string.Empty);
                                entClientDto.ContactSupervisorF = string.Empty;
                                entClientDto.setDupCan(0);
                                entClientDto.BondF = "N";
                                entClientDto.BondExp_Dt = DateTime.MinValue;
                                entClientDto.setRetentionDate(todayDttm);

                                entClientDto.clientStatus = EntClientStatusCodes.ACTIVE;
                                entClientDto.tinType = string.Empty;
                                entClientDto.carrierType = mcsSelfRegistrationDto.BussType;
                                entClientDto.regType = mcsSelfRegistrationDto.RegType;

                                entClientDto.ContactTitle = string.Empty;
                                entClientDto.Bond_M = 0.00M;
                                entClientDto.Bond_Nbr = string.Empty;
                                entClientDto.MinEscrowBalM = 0.00M;
                                                                   #endregion
                                                                   #region businessClient Detail

                                Utility.Standard.Dto.Enterprise.BusinessClientDto businessClientDto = new Utility.Standard.Dto.Enterprise.BusinessClientDto();
                                businessClientDto.BussName = mcsSelfRegistrationDto.BussName;
                                businessClientDto.FirstName = string.Empty;
                                businessClientDto.MiddleName = string.Empty;
                                businessClientDto.LastName = string.Empty;
                                businessClientDto.NameSuffix = string.Empty;
                                businessClientDto.dbaName = mcsSelfRegistrationDto.DbaName;
                                businessClientDto.IrpJur = string.Empty;
                                businessClientDto.IftaJur = string.Empty;
                                businessClientDto.MobileIND = "N";
                                businessClientDto.ApVendorId = string.Empty;
                                businessClientDto.ApVendorAddr = 0;
                                // Each comma-separated part of the business name is turned into an
                                // acronym and the parts are rejoined with commas. A 25-character
                                // result is cut to its first 20 characters. A null name gives an
                                // empty string.
                                businessClientDto.busShortName = mcsSelfRegistrationDto.BussName != null ? StringUtil.join(mcsSelfRegistrationDto.BussName.Trim().Split(',').Select(a => Acronym.getAcronymOf(a)).ToArray(),',') : String.Empty;
                                if (businessClientDto.busShortName.Length > 20)
                                {
                                    businessClientDto.busShortName = businessClientDto.busShortName.Substring(0, 20);
                                }
                                businessClientDto.busPhone = mcsSelfRegistrationDto.BusPhone;
                                businessClientDto.busPhoneExt = mcsSelfRegistrationDto.BusPhoneExt;
                                businessClientDto.cellNo = mcsSelfRegistrationDto.CellPhone;
                                businessClientDto.busFax = mcsSelfRegistrationDto.BusFax;
                                businessClientDto.contactName = mcsSelfRegistrationDto.ContactName;
                                businessClientDto.CellPhoneCarrier = mcsSelfRegistrationDto.CellPhoneCarrier;
                                // Same acronym rule for the DBA name, but it is not trimmed first
                                // and the limit is 30 characters.
                                businessClientDto.DbaShortName = mcsSelfRegistrationDto.DbaName != null ? StringUtil.join(mcsSelfRegistrationDto.DbaName.Split(',').Select(a => Acronym.getAcronymOf(a)).ToArray(), ',') : String.Empty;
                                if (businessClientDto.DbaShortName.Length > 30)
                                {
                                    businessClientDto.DbaShortName = businessClientDto.DbaShortName.Substring(0, 30);
                                }
                                businessClientDto.emailId = mcsSelfRegistrationDto.EmailAddr;

                                string documentsCollected = string.Empty;
                                bool first = true;
                                // Lists the uploaded document types joined by commas. For example
                                // types A, B, C become "A,B,C". Skipped for "ID", where no
                                // documents were loaded.
                                if (!StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
                                {
                                    foreach (var docs in mcsSelfRegDocDtos)
                                    {
                                        documentsCollected += first ? docs.DocType : "," + docs.DocType;
                                        first = false;
                                    }

                                    businessClientDto.setDocsCollected(documentsCollected);
                                }
                                entClientDto.bussClient = businessClientDto;
                                #endregion
                                #region address Detail


                                // Addresses without a jurisdiction are skipped, so only addresses
                                // with a Jur set reach the enterprise account.
                                foreach (McsSelfRegAddrDto item in mcsSelfRegAddrDtos)
                                {
                                    if (item.Jur != null)
                                    {
                                        EntClientAddressDto entClientAddressDto = new EntClientAddressDto();

                                        entClientAddressDto.addrType = item.AddrType;
                                        entClientAddressDto.setAddrlineOne(item.AddrLine1);
                                        entClientAddressDto.setAddrlineTwo(item.AddrLine2);
                                        entClientAddressDto.setJuris(item.Jur);
                                        entClientAddressDto.setCity(item.City);
                                        entClientAddressDto.setZip(item.Zip);
                                        entClientAddressDto.setCounty(item.Cnty);
                                        // The submitted county code is kept only for addresses in
                                        // the base jurisdiction. Others start empty.
                                        entClientAddressDto.countyCd = StringUtil.equalsIgnoreCaseOr(item.Jur, UtilSettings.BaseJuris) ? item.CntyCd : String.Empty;
                                        // When a county name is present, the FIPS code from the
                                        // county lookup replaces the value above. If the lookup
                                        // finds nothing, the code becomes empty.
                                        if (item.Cnty != null)
                                        {
                                            CdCountyDto cdCountyDto = _cdCountyQueryService.getCdCountyDtoByName(item.Cnty);
                                            entClientAddressDto.countyCd = cdCountyDto != null ? cdCountyDto.FipsCntyCd.ToString() : string.Empty;
                                        }
                                        entClientAddressDto.setCountry(item.Country);
                                        entClientAddressDto.ValidAddressInd = item.ValidAddressInd;
                                        entClientAddressDto.setAddEffDate(todayDttm);
                                        entClientAddressDto.setAddExpDate(todayDttm);
                                        entClientAddressDto.AttnTo = item.AttnTo;

                                        entClientAddressDtos.Add(entClientAddressDto);
                                    }
                                }
                                entClientDto.setAddress(entClientAddressDtos);
                                #endregion
                                #region document details Detail

                                status = string.Empty;
                                // SATISFIED if at least one document was uploaded, otherwise
                                // NOTREQUIRED. "ID" always uses NOTREQUIRED.
                                if (!StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
                                {
                                    status = mcsSelfRegDocDtos.Count > 0 ? DocumentStatus.SATISFIED : DocumentStatus.NOTREQUIRED;
                                }
                                else
                                {
                                    status = DocumentStatus.NOTREQUIRED;
                                }
                                // The Articles of Incorporation and Proof of Residency document
                                // records are attached only for a brand-new client when the IRP
                                // application is present. Both share the status computed above.
                                if (entClientDtos.Count == 0 && Constants.IsIRPAppPresent)
                                {
                                    documents.Add(getListofDocumetVo("AOI", "Articles Of Incorporation", status, string.Empty, string.Empty));
                                    documents.Add(getListofDocumetVo("POR", "Proof Of Residency", status, string.Empty, string.Empty));
                                }
                                #endregion
                                // Creates or updates the enterprise account and returns its CAN.
                                // Message ENTCLT66 reports that CAN to the user.
                                newCanAccount = _entClientCommandService.setAccount(entClientDto, commentList, documents, appErrors, "N", context, null, isAccountExist);
                                appErrors.addAppError(ApplicationMessages("ENTCLT66", new[] { newCanAccount.ToString() }));
                                // The enterprise step counts as success on its own only when the
                                // IRP application is present. Otherwise the status depends on the
                                // permit step.
                                if (Constants.IsIRPAppPresent)
                                    isInsertUpdateSucces = true;
                                
                                suppressScope.Complete();
                            }

                            #region Send Email
                            // The approval email goes out after the inner scope completes. If this
                            // runs inside InsertSelfRegistrationDetails' transaction, that outer
                            // transaction can still roll back afterwards.
                            EmailVo emailVo1 = new EmailVo();
                            string code = EmailTemplateTxt.SELF_REG_APPROVE;
                            // The TIN is left-padded with zeros to nine characters, so 12345
                            // becomes "000012345".
                            emailVo1.TIN = mcsSelfRegistrationDto.Tin.ToString().PadLeft(9, '0');
                            emailVo1.Status = "APPROVE";
                            appErrors.addAppErrors(_CorrespondenceCommandService.sendEmailForAllApp(context, "ENT", new List<string> { "" }, emailVo1, mcsSelfRegistrationDto.EmailAddr, code, "Email", null));
                            #endregion

                            isEmailSent = true;
                        }
                        else
                        {
                            // An existing client with no IRP application is not modified. Its CAN
                            // is simply reused for the permit and IRP steps.
                            newCanAccount = entClientDtos[0].can;
                        }
                        #endregion
                    }
                    catch (Exception e)
                    {
                        logger.fatal("Exception in fetching McsSelfRegistrationCommandService.CreateNewCustomer() setAccount() -Data[" + AppUtil.GiveStringOfParas(parameters) + "]" + e.Message, e);
                        throw new Exception("Exception while McsSelfRegistrationCommandService.CreateNewCustomer() setAccount() from database." + e.Message, e);
                    }
                    #endregion

					#region Insert OD Account

					// Provisions the permit (OO) account. If none exists for the CAN, a new one is
					// built. If one exists, its service providers and, when changed, its address
					// are updated.
					if (Constants.IsPermitAppPresent)
                    {
                        var parameter1 = new Dictionary<string, object>();
                        parameter1.Add("odAccountDto", oDAccountDto);
                        parameter1.Add(nameof(mcsPermitAddrDtos), mcsPermitAddrDtos);
                        parameter1.Add(nameof(mcsPermitContactsDtos), mcsPermitContactsDtos);
                        parameter1.Add(nameof(mcsPermitSrvcProviderDtos), mcsPermitSrvcProviderDtos);
                        #region  getting permit insert dtos value                    
                        ODAccountDto oDAccountDto1 = null;
                        try
                        {
                            // A null result means there is no permit account yet. That decides
                            // both what is built here and which branch runs below.
                            oDAccountDto1 = _ooQueryService.getAccount(newCanAccount);
                            if (oDAccountDto1 == null)
                            {
                                #region oDAccountDto
                                oDAccountDto.AccountNbr = newCanAccount;
                                oDAccountDto.AcStatusInd = "A";
                                oDAccountDto.CourierAcctNbr = string.Empty;
                                oDAccountDto.CourierN = string.Empty;
                                oDAccountDto.CourierPh = string.Empty;
                                oDAccountDto.CourierPhExt = string.Empty;
                                oDAccountDto.ServiceLocation = string.Empty;
                                oDAccountDto.CredLangPref = string.Empty;
                                oDAccountDto.ExemptionType = "C";
                                oDAccountDto.EmailInd = "N";
                                oDAccountDto.PurgeInd = "N";
                                oDAccountDto.ViolationF = "N";
                                oDAccountDto.AlertF = "N";
                                oDAccountDto.NsfF = "N";
                                oDAccountDto.BadCheckLastDt = DateTime.MinValue;
                                oDAccountDto.PrepaidThreshold = 0.0M;
                                oDAccountDto.InsCompanyName = mcsSelfRegistrationDto.InsCompanyName;
                                oDAccountDto.InsPolicyNbr = mcsSelfRegistrationDto.InsPolicyNbr;
                                oDAccountDto.InsExpDt = mcsSelfRegistrationDto.InsExpDt;
                                oDAccountDto.CombLiability = mcsSelfRegistrationDto.CombLiability;
                                oDAccountDto.AcStatEffDt = todayDttm;
                                oDAccountDto.OssOrder = "N"; //default No
                                #endregion
                                foreach (McsSelfRegAddrDto item in mcsSelfRegAddrDtos)
                                {
                                    if (item.Jur != null)
                                    {
                                        McsPermitAddrDto mcsPermitAddrDto = new McsPermitAddrDto();
                                        // A mailing address type "M" is stored as "M01" in the
                                        // permit address. Other types pass through unchanged.
                                        mcsPermitAddrDto.AddrTypeInd = item.AddrType == "M" ? "M01" : item.AddrType;
                                        mcsPermitAddrDto.AddrLine1 = item.AddrLine1;
                                        mcsPermitAddrDto.AddrLine2 = item.AddrLine2;
                                        mcsPermitAddrDto.CityCd = string.Empty;
                                        mcsPermitAddrDto.City = item.City;
                                        mcsPermitAddrDto.Jur = item.Jur;
                                        // The zip is converted to the database format here, unlike
                                        // the enterprise address, which stores the submitted zip.
                                        mcsPermitAddrDto.Zip = AppUtil.convertZipCodeForDatabase(item.Zip);
                                        mcsPermitAddrDto.Country = item.Country;
                                        mcsPermitAddrDto.Cnty = item.Cnty;
                                        mcsPermitAddrDto.CntyCd = item.CntyCd;
                                        mcsPermitAddrDto.AddrEffDt = todayDttm;
                                        mcsPermitAddrDtos.Add(mcsPermitAddrDto);
                                    }
                                }
                                #region McsPermitContactsDto
                                McsPermitContactsDto mcsPermitContactsDto = new McsPermitContactsDto();
                                mcsPermitContactsDto.ContactName = mcsSelfRegistrationDto.ContactName;
                                mcsPermitContactsDto.BusPhone = mcsSelfRegistrationDto.BusPhone;
                                mcsPermitContactsDto.BusPhoneExt = mcsSelfRegistrationDto.BusPhoneExt;
                                mcsPermitContactsDto.EmailId = mcsSelfRegistrationDto.EmailAddr;
                                mcsPermitContactsDto.CellPhone = mcsSelfRegistrationDto.CellPhone;
                                mcsPermitContactsDto.Fax = mcsSelfRegistrationDto.BusFax;
                                // One contact row is built from the registration's contact fields.
                                // IsSelect is set explicitly because the column does not allow
                                // null.
                                mcsPermitContactsDto.IsSelect = false; //not null
                                mcsPermitContactsDtos.Add(mcsPermitContactsDto);
                                #endregion
                            }
                            // Built for both new and existing permit accounts. For an existing
                            // account the stored providers are added to this list before the
                            // update.
                            foreach (McsSelfRegSrvcProviderDto item in mcsSelfRegSrvcProviderDtos)
                            {
                                #region McsPermitSrvcProviderDto
                                McsPermitSrvcProviderDto mcsPermitSrvcProviderDto = new McsPermitSrvcProviderDto();
                                mcsPermitSrvcProviderDto.AccountNbr = newCanAccount;
                                mcsPermitSrvcProviderDto.SrvcPrvdrId = item.SrvcPrvdrId;
                                mcsPermitSrvcProviderDto.PwrOfAttorneyF = "N"; //Not Null - Y/N
                                mcsPermitSrvcProviderDtos.Add(mcsPermitSrvcProviderDto);
                                #endregion
                            }
                            #region check need to update address or not
                            // The address is compared only for request type "3" or an existing
                            // client with request type "1". Other types never update the stored
                            // address.
                            if ((StringUtil.equalsIgnoreCase(mcsSelfRegistrationDto.RequestType, "3")) || isAccountCreated)
                            {
                                List<EntClientAddressDto> entClientPermitPrimaryAddressDto = _entClientDao.getAddrByCAN(newCanAccount);
								// This lookup matches addrType "P" case-sensitively, while the one
								// in InsertSelfRegistrationDetails ignores case.
								EntClientAddressDto entClientPrimaryAddressDto1 = entClientPermitPrimaryAddressDto.FirstOrDefault(a => a.addrType == "P");
                                bool isAddressIschange = checkAddressIschange(entClientPrimaryAddressDto1, mcsSelfRegAddrDtos);
                                // false from checkAddressIschange means some field differs, so the
                                // enterprise address is replaced with the first submitted address.
                                if (!isAddressIschange)
                                {
                                    #region Update EntAddress
                                    EntClientAddressDto updateAddressDto = new EntClientAddressDto();
                                    updateAddressDto.addrType = mcsSelfRegAddrDtos[0].AddrType;
                                    updateAddressDto.setAddrlineOne(mcsSelfRegAddrDtos[0].AddrLine1);
                                    updateAddressDto.setAddrlineTwo(mcsSelfRegAddrDtos[0].AddrLine2);
                                    updateAddressDto.setJuris(mcsSelfRegAddrDtos[0].Jur);
                                    updateAddressDto.setCity(mcsSelfRegAddrDtos[0].City);
                                    updateAddressDto.setZip(mcsSelfRegAddrDtos[0].Zip);
                                    updateAddressDto.setCounty(mcsSelfRegAddrDtos[0].Cnty);
                                    updateAddressDto.setCountry(mcsSelfRegAddrDtos[0].Country);
                                    updateAddressDto.setAddEffDate(todayDttm.Date);
                                    updateAddressDto.setAddExpDate(todayDttm.Date);
                                    updateAddressDto.OfficeId = officeId;
                                    updateAddressDto.setLastUpdUserId(context.UserId);
                                    updateAddressDto.WorkStationId = workstationId;
                                    updateAddressDto.lastUpdTs = todayDttm;
                                    // The same county code rule as for new addresses: the
                                    // base-jurisdiction code first, then the FIPS lookup when a
                                    // county name is present.
                                    updateAddressDto.countyCd = StringUtil.equalsIgnoreCaseOr(mcsSelfRegAddrDtos[0].Jur, UtilSettings.BaseJuris) ? mcsSelfRegAddrDtos[0].CntyCd : String.Empty;
                                    if (mcsSelfRegAddrDtos[0].Cnty != null)
                                    {
                                        CdCountyDto cdCountyDto = _cdCountyQueryService.getCdCountyDtoByName(mcsSelfRegAddrDtos[0].Cnty);
                                        updateAddressDto.countyCd = cdCountyDto != null ? cdCountyDto.FipsCntyCd.ToString() : string.Empty;
                                    }
                                    // Writes the changed address to the enterprise account under
                                    // this CAN.
                                    _entClientCommandService.UpdateAddress(updateAddressDto, newCanAccount, 0);
                                    #endregion
                                    #region Insert  McsPermitAddrDto
                                    if (Constants.IsPermitAppPresent)
                                    {
                                        McsPermitAddrDto mcsPermitAddrDto1 = new McsPermitAddrDto();
                                        mcsPermitAddrDto1.AddrTypeInd = updateAddressDto.addrType;
                                        mcsPermitAddrDto1.AddrLine1 = updateAddressDto.addrlineOne;
                                        mcsPermitAddrDto1.AddrLine2 = updateAddressDto.addrlineTwo;
                                        mcsPermitAddrDto1.Zip = updateAddressDto.zip;
                                        mcsPermitAddrDto1.Jur = updateAddressDto.juris;
                                        mcsPermitAddrDto1.City = updateAddressDto.city;
                                        mcsPermitAddrDto1.Cnty = updateAddressDto.county;
                                        mcsPermitAddrDto1.Country = updateAddressDto.country;
                                        mcsPermitAddrDto1.CntyCd = updateAddressDto.countyCd;
                                        mcsPermitAddrDto1.CityCd = string.Empty;
                                        mcsPermitAddrDto1.AccountNbr = newCanAccount;
                                        mcsPermitAddrDto1.PermitTypeInd = AppType.OO;
                                        mcsPermitAddrDto1.ZipDelPoint = string.Empty;
                                        mcsPermitAddrDto1.AddrEffDt = DateTime.Now;
                                        mcsPermitAddrDto1.AddrExpDt = DateTime.Now;
                                        mcsPermitAddrDto1.LastUpdTs = DateTime.Now;
                                        mcsPermitAddrDto1.LastUpdUserid = context.UserId.ToUpper().Trim();
                                        mcsPermitAddrDto1.ValidAddressInd = string.Empty;
                                        mcsPermitAddrDto1.OfficeId = context.OfficeId;
                                        // Collected only for the existing-account update path, so
                                        // an unchanged address leaves the permit address
                                        // untouched.
                                        mcsPermitAddrDtos1.Add(mcsPermitAddrDto1);
                                    }
                                    #endregion
                                }
                            }
                            #endregion
                            #region check need to update businesDetail  or not
                            // Business contact data is compared for request types "2" and "3", or
                            // an existing client with type "1".
                            if ((StringUtil.equalsIgnoreCase(mcsSelfRegistrationDto.RequestType, "3") ||
                                StringUtil.equalsIgnoreCase(mcsSelfRegistrationDto.RequestType, "2")) || isAccountCreated)
                            {
                                EntClientDto entClientAccountDto = _entClientQueryService.getEntDetalsByCAN(newCanAccount);
                                // false means the contact name, email, phone, extension, cell or
                                // fax differs from the stored business record.
                                bool isBusDetailChange = checkBussDetailChange(entClientAccountDto.bussClient, mcsSelfRegistrationDto);
                                if (!isBusDetailChange)
                                {
                                    #region Update EntBuss
                                    Utility.Standard.Dto.Enterprise.BusinessClientDto businessClientDto1 = new Utility.Standard.Dto.Enterprise.BusinessClientDto();
                                    businessClientDto1.BussName = mcsSelfRegistrationDto.BussName;
                                    businessClientDto1.FirstName = string.Empty;
                                    businessClientDto1.MiddleName = string.Empty;
                                    businessClientDto1.LastName = string.Empty;
                                    businessClientDto1.NameSuffix = string.Empty;
                                    businessClientDto1.dbaName = mcsSelfRegistrationDto.DbaName;
                                    businessClientDto1.IrpJur = string.Empty;
                                    businessClientDto1.IftaJur = string.Empty;
                                    businessClientDto1.MobileIND = "N";
                                    businessClientDto1.ApVendorId = string.Empty;
                                    businessClientDto1.ApVendorAddr = 0;
                                    businessClientDto1.busShortName = mcsSelfRegistrationDto.BussName != null ? StringUtil.join(mcsSelfRegistrationDto.BussName.Trim().Split(',').Select(a => Acronym.getAcronymOf(a)).ToArray(), ',') : String.Empty;
                                    if (businessClientDto1.busShortName.Length > 20)
                                    {
                                        businessClientDto1.busShortName = businessClientDto1.busShortName.Substring(0, 20);
                                    }
                                    businessClientDto1.busPhone = mcsSelfRegistrationDto.BusPhone;
                                    businessClientDto1.busPhoneExt = mcsSelfRegistrationDto.BusPhoneExt;
                                    businessClientDto1.cellNo = mcsSelfRegistrationDto.CellPhone;
                                    businessClientDto1.busFax = mcsSelfRegistrationDto.BusFax;
                                    businessClientDto1.contactName = mcsSelfRegistrationDto.ContactName;
                                    businessClientDto1.CellPhoneCarrier = string.Empty;
                                    businessClientDto1.DbaShortName = mcsSelfRegistrationDto.DbaName != null ? StringUtil.join(mcsSelfRegistrationDto.DbaName.Split(',').Select(a => Acronym.getAcronymOf(a)).ToArray(), ',') : String.Empty;
                                    if (businessClientDto1.DbaShortName.Length > 30)
                                    {
                                        businessClientDto1.DbaShortName = businessClientDto1.DbaShortName.Substring(0, 30);
                                    }
                                    businessClientDto1.emailId = mcsSelfRegistrationDto.EmailAddr;
                                    businessClientDto1.lastUpdTs = todayDttm;
                                    businessClientDto1.OfficeId = officeId;
                                    // The shared entClientDto is reused only to carry the new
                                    // business record into saveEntBussDto for this CAN.
                                    entClientDto.bussClient = businessClientDto1;

                                    _entClientDao.saveEntBussDto(entClientDto, newCanAccount, 0);

                                    #endregion
                                }
                            }
							#endregion
						}
                        catch (Exception e)
                        {
                            logger.fatal("Exception in fetching McsSelfRegistrationCommandService.CreateNewCustomer() [AccountDetail] -Data[" + AppUtil.GiveStringOfParas(parameter1) + "]" + e.Message, e);
                            throw new Exception("Exception while McsSelfRegistrationCommandService.CreateNewCustomer()  [AccountDetail] from database." + e.Message, e);
                        }
                        #endregion
                        try
                        {
                            // No permit account: insert a new one with the built account,
                            // addresses, providers and contact. Otherwise update the existing
                            // account.
                            if (oDAccountDto1 == null)
                            {
                                try
                                {
                                    context.AccountNumber = newCanAccount;
                                    // context.AccountNumber is set to the CAN before the insert,
                                    // and the comment and document lists passed are empty.
                                    _ooCommandService.insertAccountDetail(context, oDAccountDto, mcsPermitAddrDtos, workstationId, mcsPermitSrvcProviderDtos, new List<CommentDtoVO>(),new List<McsDocumentDto>(), new List<McsDocumentRelCparsDto>(), mcsPermitContactsDtos);
                                    appErrors.addAppError(ApplicationMessages("PERMITACC13", new[] { newCanAccount.ToString() }));
                                    isInsertUpdateSucces = true;
                                }
                                catch (Exception e)
                                {
                                    isInsertUpdateSucces = false;
                                    logger.fatal("Exception in fetching McsSelfRegistrationCommandService.CreateNewCustomer() insertAccountDetail() -Data[" + AppUtil.GiveStringOfParas(parameter1) + "]" + e.Message, e);
                                    throw new Exception("Exception while McsSelfRegistrationCommandService.CreateNewCustomer() insertAccountDetail() from database." + e.Message, e);
                                }
                                #region Send Email
                                // Sends the account-created email only if the enterprise step did
                                // not already send the approval email.
                                if (!isEmailSent)
                                {
                                    string code = string.Empty;
                                    EmailVo emailVo1 = new EmailVo();
                                    code = EmailTemplateTxt.SELF_REG_ACCOUNT;
                                    emailVo1.TIN = mcsSelfRegistrationDto.Tin.ToString().PadLeft(9, '0');
                                    appErrors.addAppErrors(_CorrespondenceCommandService.sendEmailForAllApp(context, "ENT", new List<string> { "" }, emailVo1, mcsSelfRegistrationDto.EmailAddr, code, "Email", null));
                                    isEmailSent = true;
                                }
                                #endregion
                            }
                            else
                            {
                                try
                                {
                                    // The update runs in its own Required scope, which joins any
                                    // outer transaction.
                                    using (var suppressScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                                    {
                                        context.AccountNumber = newCanAccount;
                                        // The stored providers are appended after the submitted
                                        // ones, so the update receives both sets in one list.
                                        List<McsPermitSrvcProviderDto> oSOWmcsPermitSrvcProviderDtos = _ooQueryService.getMcsPermitSrvcProviderDtosByAccountNbr(newCanAccount);
                                        foreach (McsPermitSrvcProviderDto item in oSOWmcsPermitSrvcProviderDtos)
                                        {
                                            mcsPermitSrvcProviderDtos.Add(item);

                                        }
                                        oDAccountDto = _ooQueryService.getAccountDto(newCanAccount); 
                                        // The account is re-read as stored. mcsPermitAddrDtos1 is
                                        // empty unless the address check above found a change.
                                        _ooCommandService.UpdatePermitAccountDetails(context, oDAccountDto, mcsPermitSrvcProviderDtos, mcsPermitAddrDtos1);
                                     appErrors.addAppError(ApplicationMessages("ENTCLT268", new[] { newCanAccount.ToString(),mcsSelfRegistrationDto.Tin.ToString().PadLeft(9, '0') }));
                                        isInsertUpdateSucces = true;
                                        suppressScope.Complete();
                                    }
                                }
                                catch (Exception e)
                                {
                                    isInsertUpdateSucces = false;
                                    logger.fatal("Exception in fetching McsSelfRegistrationCommandService.CreateNewCustomer() InsertPermitServiceProviderDto() -Data[" + AppUtil.GiveStringOfParas(parameter1) + "]" + e.Message, e);
                                    throw new Exception("Exception while McsSelfRegistrationCommandService.CreateNewCustomer() InsertPermitServiceProviderDto() from database." + e.Message, e);
                                }
                                #region Send Email
                                // A separate service-provider access template is used for an
                                // existing permit account, again only if no email has been sent.
                                if (!isEmailSent)
                                {
                                    string code = string.Empty;
                                    EmailVo emailVo1 = new EmailVo();
                                    code = EmailTemplateTxt.SELF_REG_SP_ACCESS;
                                    emailVo1.TIN = mcsSelfRegistrationDto.Tin.ToString().PadLeft(9, '0');
                                    appErrors.addAppErrors(_CorrespondenceCommandService.sendEmailForAllApp(context, "ENT", new List<string> { "" }, emailVo1, mcsSelfRegistrationDto.EmailAddr, code, "Email", null));
                                    isEmailSent = true;
                                }
                                #endregion
                            }
                        }
                        catch (Exception e)
                        {
                            logger.fatal("Exception in fetching McsSelfRegistrationCommandService.CreateNewCustomer() iAccountDetail() -Data[" + AppUtil.GiveStringOfParas(parameter1) + "]" + e.Message, e);
                            throw new Exception("Exception while McsSelfRegistrationCommandService.CreateNewCustomer() insertAccountDetail() from database." + e.Message, e);
                        }
                    }
                    #endregion

					#region Insert IRP Account
					// Provisions the IRP account only when the IRP application is present and the
					// request type contains the IRP or CMV code.
					if (Constants.IsIRPAppPresent && (mcsSelfRegistrationDto.RequestType.Contains(Constants.CMV_FLEET_TYPES.IRP) || mcsSelfRegistrationDto.RequestType.Contains(Constants.CMV_FLEET_TYPES.CMV)))
                    {
                        var parameter1 = new Dictionary<string, object>();
                        #region  getting IRp insert dtos value   
                        AccountDto irpAccountDto = null;
                        try
                        {
                            // A null result means no IRP account exists for the CAN yet. An
                            // existing IRP account is left unchanged.
                            irpAccountDto = _irpQueryService.getAccountDto(newCanAccount);
                        }
                        catch (Exception e)
                        {
                            logger.fatal("Exception in fetching McsSelfRegistrationCommandService.CreateNewCustomer() [AccountDetail] -Data[" + AppUtil.GiveStringOfParas(parameter1) + "]" + e.Message, e);
                            throw new Exception("Exception while McsSelfRegistrationCommandService.CreateNewCustomer()  [AccountDetail] from database." + e.Message, e);
                        }
                        #endregion
                        try
                        {
                            if (irpAccountDto == null)
                            {
                                #region Insert
                                try
                                {
                                    context.AccountNumber = newCanAccount;
                                    // The label is IRP when the type contains the IRP code,
                                    // otherwise Intrastate. If it contains both the IRP and
                                    // INTRASTATE codes it becomes "IRP/Intrastate".
                                    string appTypeTxt = mcsSelfRegistrationDto.RequestType.Contains(Constants.CMV_FLEET_TYPES.IRP) ? AppResources.lblIRP : AppResources.lblIntrastate;
                                    appTypeTxt = mcsSelfRegistrationDto.RequestType.Contains(Constants.CMV_FLEET_TYPES.IRP) && mcsSelfRegistrationDto.RequestType.Contains(Constants.CMV_FLEET_TYPES.INTRASTATE) ? AppResources.lblIRP + "/" + AppResources.lblIntrastate : appTypeTxt;
                                    

									// Creates the IRP account from the same client object built in
									// the enterprise step, with no comments.
									_irpQueryService.
                                        setAccount(entClientDto, workstationId, new List<CommentDtoVO>());



                                    // PERMITACC13 is added again here when the permit application
                                    // is present, next to the GEN6022 message that names the
                                    // application type and CAN.
                                    if (Constants.IsPermitAppPresent)   appErrors.addAppError(ApplicationMessages("PERMITACC13", new[] { newCanAccount.ToString() }));
                                    if (Constants.IsIRPAppPresent) appErrors.addAppError(ApplicationMessages(ErrorMessages.GEN6022, new[] { appTypeTxt, newCanAccount.ToString() }));
                                    isInsertUpdateSucces = true;
                                }
                                catch (Exception e)
                                {
                                    isInsertUpdateSucces = false;
                                    logger.fatal("Exception in fetching McsSelfRegistrationCommandService.CreateNewCustomer() insertAccountDetail() -Data[" + AppUtil.GiveStringOfParas(parameter1) + "]" + e.Message, e);
                                    throw new Exception("Exception while McsSelfRegistrationCommandService.CreateNewCustomer() insertAccountDetail() from database." + e.Message, e);
                                }
                                #endregion
                                #region Send Email
                                if (!isEmailSent)
                                {
                                    string code = string.Empty;
                                    EmailVo emailVo1 = new EmailVo();
                                    code = EmailTemplateTxt.SELF_REG_ACCOUNT;
                                    emailVo1.TIN = mcsSelfRegistrationDto.Tin.ToString().PadLeft(9, '0');
                                    appErrors.addAppErrors(_CorrespondenceCommandService.sendEmailForAllApp(context, "ENT", new List<string> { "" }, emailVo1, mcsSelfRegistrationDto.EmailAddr, code, "Email", null));
                                    isEmailSent = true;
                                }
                                #endregion
                            }
                        }
                        catch (Exception e)
                        {
                            logger.fatal("Exception in fetching McsSelfRegistrationCommandService.CreateNewCustomer() iAccountDetail() -Data[" + AppUtil.GiveStringOfParas(parameter1) + "]" + e.Message, e);
                            throw new Exception("Exception while McsSelfRegistrationCommandService.CreateNewCustomer() insertAccountDetail() from database." + e.Message, e);
                        }
                    }
                    #endregion
                    // "A" if any step recorded success, otherwise "P". For example, with neither
                    // the permit nor the IRP application present, the status stays "P".
                    status = isInsertUpdateSucces ? "A" : "P"; // active/ pending

                } 
                else
                {
                    // A rejection skips all account work and goes straight to the status update
                    // and the rejection email.
                    status = "R"; //reject
                }
                #endregion


                #region Update McsSelfRegistrationHistDto & McsSelfRegistrationDto

                // The history row and the status update are written in one scope, so they are
                // saved together or not at all.
                using (var suppressScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    // The history row is built from the registration before StatusInd and the
                    // audit fields are changed below.
                    McsSelfRegistrationHistDto mcsSelfRegistrationHistDto = new McsSelfRegistrationHistDto(mcsSelfRegistrationDto);
                    int mcsSelfRegistrationHistDtoId = _mcsSelfRegistrationHistDao.getSelfRegHistUIDSeqId();
                    mcsSelfRegistrationHistDto.HistUid1 = mcsSelfRegistrationHistDtoId;
                    mcsSelfRegistrationHistDto.LastUpdTs = todayDttm;
                    mcsSelfRegistrationHistDto.LastUpdUserid = userId;
                    mcsSelfRegistrationHistDto.WorkstationId = workstationId;
                    mcsSelfRegistrationHistDto.OfficeId = officeId;
                    _mcsSelfRegistrationHistDao.insertMcsSelfRegistrationHistDto(mcsSelfRegistrationHistDto);

                    #region assign the self reg status according to the status values
                    // StatusInd holds the outcome: A (active), P (pending) or R (rejected). The
                    // audit fields come from the session context.
                    mcsSelfRegistrationDto.StatusInd = status;
                    mcsSelfRegistrationDto.LastUpdTs = todayDttm;
                    mcsSelfRegistrationDto.LastUpdUserid = userId;
                    mcsSelfRegistrationDto.WorkstationId = workstationId;
                    mcsSelfRegistrationDto.OfficeId = officeId;
                    _mcsSelfRegistrationDao.updateMcsSelfRegistrationDto(mcsSelfRegistrationDto);
                    #endregion
                    suppressScope.Complete();
                }
                #endregion

                #region Send Rejected email 
                // Only a rejection sends this email. The approval paths have already sent theirs.
                if (status == "R")
                {
                    EmailVo emailVo = new EmailVo();
                    // Client-visible comments are read under the "CLIENT" subcategory, not the
                    // "SELFREG" one used on approval.
                    commentList = _CommentQueryService.getCommentDtosForCommon("ENT", selfRegUid.ToString(), "SELFREG", "CLIENT");
                    // Each comment is HTML-encoded and put in an <li> element. The list is wrapped
                    // in <ul> only when at least one item was added.
                    commentList.ForEach(a => { emailVo.PublicComments += "<li>" + System.Web.HttpUtility.HtmlEncode(a.CommentTxt) + "</li>"; });
                    if (StringUtil.isNotBlank(emailVo.PublicComments))
                    {
                        emailVo.PublicComments = "<ul>" + emailVo.PublicComments + "</ul>";
                    }
                    // The rejection comments passed in by the caller become a second, separate
                    // list in the email.
                    rejectedCommentList.ForEach(a => { emailVo.RejectedPublicComments += "<li>" + System.Web.HttpUtility.HtmlEncode(a.CommentTxt) + "</li>"; });
                    if (StringUtil.isNotBlank(emailVo.RejectedPublicComments))
                    {
                        emailVo.RejectedPublicComments = "<ul>" + emailVo.RejectedPublicComments + "</ul>";
                    }
                    string code = EmailTemplateTxt.SELF_REG_REJECTED;
                    emailVo.TIN = mcsSelfRegistrationDto.Tin.ToString().PadLeft(9, '0');
                    appErrors.addAppErrors(_CorrespondenceCommandService.sendEmailForAllApp(context, "ENT", new List<string> { "" }, emailVo, mcsSelfRegistrationDto.EmailAddr, code, "Email", null));

                    // ENTCLT269 reports the rejected TIN, padded to nine digits.
                    appErrors.addAppError(ApplicationMessages("ENTCLT269", new[] { mcsSelfRegistrationDto.Tin.ToString().PadLeft(9, '0') }));
                }
                #endregion

            }
            catch (Exception e)
            {
                // Inner failures were already logged and wrapped, so they arrive here wrapped a
                // second time, with both messages in the text.
                logger.fatal("Exception in fetching McsSelfRegistrationCommandService.CreateNewCustomer() -Data[" + AppUtil.GiveStringOfParas(parameter) + "]" + e.Message, e);
                throw new Exception("Exception while McsSelfRegistrationCommandService.CreateNewCustomer() from database." + e.Message, e);
            }
            logger.debug("Ending McsSelfRegistrationCommandService.CreateNewCustomer()");
            return appErrors;
        }
        /// <summary>
        /// Returns true when the stored business record matches the registration's contact name,
        /// email, phone, extension, cell and fax, ignoring case. Returns false if any one differs.
        /// Business and DBA names are not compared.
        /// </summary>
        private bool checkBussDetailChange(Utility.Standard.Dto.Enterprise.BusinessClientDto businessClientDto, McsSelfRegistrationDto mcsSelfRegistrationDto)
        {
            bool isBussDetailIschage = true;
            if (!StringUtil.equalsIgnoreCase(businessClientDto.contactName, mcsSelfRegistrationDto.ContactName) ||
                !StringUtil.equalsIgnoreCase(businessClientDto.emailId, mcsSelfRegistrationDto.EmailAddr) ||
                !StringUtil.equalsIgnoreCase(businessClientDto.busPhone, mcsSelfRegistrationDto.BusPhone) ||
                !StringUtil.equalsIgnoreCase(businessClientDto.busPhoneExt, mcsSelfRegistrationDto.BusPhoneExt) ||
                !StringUtil.equalsIgnoreCase(businessClientDto.cellNo, mcsSelfRegistrationDto.CellPhone) ||
                !StringUtil.equalsIgnoreCase(businessClientDto.busFax, mcsSelfRegistrationDto.BusFax))
            {
                isBussDetailIschage = false;
            }
            return isBussDetailIschage;
        }

        /// <summary>
        /// Builds one required-document entry for setAccount with the given code, description and
        /// status.
        /// </summary>
        private DocumentsVo getListofDocumetVo(string docCode, string documentDesc, string status, string docRefNbr, string docNbr)
        {
            DocumentsVo documentsVo = new DocumentsVo();
            documentsVo.DocumentCode = docCode;
            documentsVo.DocumentDesc = documentDesc;
            documentsVo.Status = status;
            // A blank document number gives 0, otherwise it is converted to an int. The callers
            // pass an empty string, so DocNo is 0.
            documentsVo.DocNo = StringUtil.isNotBlank(docNbr) ? StringUtil.ConvertToInt(docNbr) : 0;
            // Only null becomes "0". The empty string passed by the callers is stored as it is.
            documentsVo.DocumentRefNo = docRefNbr == null ? "0" : docRefNbr;
            return documentsVo;
        }
    }
}
