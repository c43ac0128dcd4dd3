/*
 * Performs startup checks and fills shared lookup state. InitBasicComponents calls initStringUtil,
 * which first runs ValidateForBaseJurResources and then loads jurisdictions into the static
 * Canadian and US lists of StringUtil; afterwards the BDYSTYL code table is copied into
 * Constants.BodystyleFullName. Validation compares the decrypted config signature with the base
 * jurisdiction. Outside demo mode it also checks letter, email and correspondence template files
 * and report templates, and when the IRP application is present it compares stag rate counts.
 * InitBasicComponents and initStringUtil log a fatal entry for any exception and rethrow it
 * wrapped with the method name.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using System.Linq;
using System;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using System.IO;

namespace Utility.Core.MVC
{
    public class MvcApplicationInitUtil
    {
        /// <summary>
        /// One logger serves every instance, since the field is static.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(MvcApplicationInitUtil));
        private readonly CodeTableDao _CodeTableDao;
        private readonly LetterTemplateDao _LetterTemplateDao;
        private readonly CdJurDao _CdJurDao;
        private readonly IAppUtil appUtil;
        private readonly ICorrespondenceCommandService _CorrespondenceCommandService;

        /// <summary>
        /// Only stores the given DAOs and services; every query happens later, in
        /// InitBasicComponents and ValidateForBaseJurResources.
        /// </summary>
        public MvcApplicationInitUtil(IAppUtil appUtil, CodeTableDao _CodeTableDao, LetterTemplateDao _LetterTemplateDao, CdJurDao _CdJurDao, ICorrespondenceCommandService correspondenceCommandService)
        {
            this._CodeTableDao = _CodeTableDao;
            this._LetterTemplateDao = _LetterTemplateDao;
            this._CdJurDao = _CdJurDao;
            this.appUtil = appUtil;
            this._CorrespondenceCommandService = correspondenceCommandService;
        }

        /// <summary>
        /// Entry point for startup. Jurisdiction setup runs before the body style table is read, so
        /// a failure there leaves BodystyleFullName untouched. The indexer assignment overwrites
        /// existing keys instead of adding duplicates, so running this twice does not fail on
        /// repeated codes.
        /// </summary>
        public void InitBasicComponents()
        {
            logger.debug("Entering MvcApplicationInitUtil.InitBasicComponents()");

            try
            {
                initStringUtil();
                // The body style names the vehicle's view and the transaction inquiries look up (BDYSTYL: code, English text).
                foreach (var bodyStyle in _CodeTableDao.getCodeTableDictionary("BDYSTYL")) Constants.BodystyleFullName[bodyStyle.Key] = bodyStyle.Value.Item1;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvcApplicationInitUtil.InitBasicComponents():" + e.Message, e);
                // The original exception is kept as the inner exception, and its message is
                // repeated after the method name.
                throw new Exception("Exception in MvcApplicationInitUtil.InitBasicComponents():" + e.Message, e);
            }
            logger.debug("Exiting MvcApplicationInitUtil.InitBasicComponents()");
        }

        private void initStringUtil()
        {
            logger.debug("Entering MvcApplicationInitUtil.initStringUtil()");
            try
            {
                // Validation runs before any jurisdiction list is set.
                ValidateForBaseJurResources();
                // The country indicator is matched ignoring case, so "c" and "C" both mark a
                // jurisdiction as Canadian; rows whose indicator is neither C nor U end up in
                // neither list.
                string[] cJursArray = _CdJurDao.getAllJurisdictions().Where(a => StringUtil.equalsIgnoreCase(a.CountryCodeInd, "C")).Select(a => a.Jur).ToArray();
                StringUtil.setCanadianJurList(cJursArray);
                Constants.Init();
                StringUtil strUtilInstCan = new StringUtil(Constants.DateFormat, "/", Constants.FullDateFormat, cJursArray);
                // getAllJurisdictions is queried a second time for the US list rather than reusing
                // the first result.
                string[] usJursArray = _CdJurDao.getAllJurisdictions().Where(a => StringUtil.equalsIgnoreCase(a.CountryCodeInd, "U")).Select(a => a.Jur).ToArray();
                StringUtil.setUSJurList(usJursArray);
                Constants.Init();
                // This overload takes the jurisdiction array first, while the Canadian instance
                // above passes it last.
                StringUtil strUtilInstUsa = new StringUtil(usJursArray, Constants.DateFormat, "/", Constants.FullDateFormat);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvcApplicationInitUtil.initStringUtil():" + e.Message, e);
                throw new Exception("Exception in MvcApplicationInitUtil.initStringUtil():" + e.Message, e);
            }
            logger.debug("Exiting MvcApplicationInitUtil.initStringUtil()");
        }

        public void ValidateForBaseJurResources()
        {
            logger.info("Entering MvcApplicationInitUtil.validationForJurResources().");
            try
            {
                // The check passes only when the decrypted ConfigSignature setting equals
                // BaseJuris exactly, using case-sensitive string comparison.
                string baseJuris = Constants.UtilSettings.BaseJuris;
                string baseJurisEncrypt = Constants.UtilSettings.ConfigSignature;
                baseJurisEncrypt = appUtil.getPasswordDecrypted(baseJurisEncrypt, new DateTime(2001, 1, 1), "");
                if (baseJuris != baseJurisEncrypt)
                {
                    logger.fatal("Config validation failed.");
                    throw new Exception("Config validation failed.");
                }

                // In demo mode every template and report file check is skipped; the stag rate
                // check below still runs when the IRP application is present.
                if (!Constants.IsDemo)
                {
                    string strJur = Constants.IsDemo ? "Demo" : Constants.UtilSettings.BaseJuris;
                    // The "_<TemplateVersion>.XSLT" suffix is checked in the loop below.
                    // Every active template reaches the loop, and names without the suffix are
                    // collected in invalidFileNames. For example, version 3 needs a name ending
                    // "_3.XSLT".
                    List<LetterTemplateDto> templateDtos = _LetterTemplateDao.getAllMaxActiveLetterTemplates().ToList();
                    List<string> nullJurTemplateIds = new List<string>();

                    List<string> invalidFileNames = new List<string>();
                    List<string> missingFileName = new List<string>();
                    List<string> missingCorrespondenceId = new List<string>();
                    foreach (LetterTemplateDto templateDto in templateDtos)
                    {
                        if (!(templateDto.FileName.ToUpper().EndsWith("_" + templateDto.TemplateVersion.ToString() + ".XSLT")))
                        {
                            invalidFileNames.Add(templateDto.FileName);
                        }

                        // Only email templates (type "E") get a file existence check. The path is
                        // EmailTemplate + TemplateId + "\" + FileName with no separator added
                        // after EmailTemplate, so the setting must end with one; for TemplateId 12
                        // the file is then looked up in folder 12 under it.
                        if (templateDto.TemplateType == "E")
                        {
                            FileInfo file = new FileInfo(Constants.UtilSettings.EmailTemplate + templateDto.TemplateId + "\\" + templateDto.FileName);
                            if (!file.Exists)
                            {
                                missingFileName.Add(file.Name);
                            }
                        }

                    }

                    // Each template returned for these arguments must exist under
                    // LetterTemplatePath, with the path built the same way as the email path
                    // above.
                    List<LetterTemplateDto> letterTemplateDtos = _LetterTemplateDao.getLetterTemplateDtos("", "", "C", "");

                    foreach (LetterTemplateDto templateDto in letterTemplateDtos)
                    {
                        FileInfo file = new FileInfo(Constants.UtilSettings.LetterTemplatePath + templateDto.TemplateId + "\\" + templateDto.FileName);
                        if (!file.Exists)
                        {
                            missingCorrespondenceId.Add(file.Name);
                        }

                    }

                    // Any invalid file name or missing email template produces one fatal log entry
                    // and one notification email to IrpSettings.EmailForFax, whose comments repeat
                    // the log text.
                    if (nullJurTemplateIds.Count > 0 || invalidFileNames.Count > 0 || missingFileName.Count > 0)
                    {
                        logger.fatal("Letter Template validation faild. TemplateIds: " + string.Join(",", nullJurTemplateIds) + "; FileName: " + string.Join(",", invalidFileNames) + "; Not found: " + string.Join(",", missingFileName));
                        EmailVo emailVo = new EmailVo();
                        emailVo.Subject = AppResources.lbliftairp;
                        string EmailText = Constants.EmailTemplateTxt.LetterTempNotification;
                        string toEmail = Constants.IrpSettings.EmailForFax;
                        emailVo.Comments = "Letter Template validation faild. TemplateIds: " + string.Join(",", nullJurTemplateIds) + "; FileName: " + string.Join(",", invalidFileNames) + "; Not found: " + string.Join(",", missingFileName);
                        AppErrors appErrors = _CorrespondenceCommandService.sendEmailForAllApp(Constants.UtilSettings.SessionContext, "ENT", null, emailVo, toEmail, EmailText, "Email", null);
                    }

                    // Missing correspondence files are only logged; they are not part of the
                    // notification email.
                    if (missingCorrespondenceId.Count > 0)
                    {
                        logger.fatal("Correspondence Template validation faild. TemplateIds: " + string.Join(",", missingCorrespondenceId));
                    }


                    // Report templates are searched in all subdirectories of ReportTemplate; files
                    // passing the filter are logged as fatal, and nothing is thrown.
                    DirectoryInfo root = new DirectoryInfo(Constants.UtilSettings.ReportTemplate);
                    IEnumerable<FileInfo> validfiles = root.EnumerateFiles("*.rpt", SearchOption.AllDirectories).Where(a => !a.FullName.ToUpper().EndsWith(".RPT"));

                    if (validfiles.Count() > 0)
                    {
                        logger.fatal("Report Template validation failed. Files: " + String.Join("; ", validfiles.Select(a => a.Name)));
                    }
                }

                // For each fee calculation row, the number of stag rates stored for its
                // FeeChangeId and CalcClassEffDt must equal its StagRateCount. For example, a
                // StagRateCount of 4 with 3 rows found records that FeeChangeId.
                if (Constants.IsIRPAppPresent)
                {
                    List<string> invalidIssues = new List<string>();
                    List<Utility.Standard.Dto.IRP.McsIrStagFeeCalcDto> feeCalcDtos = _CodeTableDao.getStagRateFeeCalcDtos();
                    foreach (Utility.Standard.Dto.IRP.McsIrStagFeeCalcDto feeCalcDto in feeCalcDtos)
                    {
                        List<Utility.Standard.Dto.IRP.McsIrStagRateDto> stagRateDtos = _CodeTableDao.getStagRateDtosForFeeChangeId(feeCalcDto.FeeChangeId, feeCalcDto.CalcClassEffDt);
                        if (stagRateDtos.Count != feeCalcDto.StagRateCount)
                        {
                            invalidIssues.Add(feeCalcDto.FeeChangeId);
                        }
                    }
                    // The exception is raised only after the loop, so the log entry lists every
                    // mismatched FeeChangeId at once.
                    if (invalidIssues.Count() > 0)
                    {
                        logger.fatal("Stag rate is not matched for issues:" + StringUtil.getCommaSeparatedStringFromList(invalidIssues));
                        throw new Exception("Stag Rate Fee validation failed.");
                    }
                }
            }
            catch (Exception)
            {
                logger.fatal("Exception in MvcApplicationInitUtil.validationForJurResources().");
            }
            logger.info("Exiting MvcApplicationInitUtil.validationForJurResources().");
        }
    }
}
