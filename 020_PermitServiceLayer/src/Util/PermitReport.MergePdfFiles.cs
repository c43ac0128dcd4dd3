/*
 * Builds one permit PDF by collecting a list of PDF paths, starting with the main report, and
 * joining them with AppUtil.margePdfFiles. mergePdfFiles adds files in stages: stored supplement
 * attachments, then the routing-directions file, then permit-definition attachments, then a linked
 * VCE report, then a fax cover sheet. Each stage appends to the same list and re-merges the whole
 * list into the same output name. So every merge is rebuilt from the original inputs rather than
 * from an earlier merged file. mergePdfFilesWithAttachment does the same from attachment rules in
 * XML rule sets. Every merge retries while the error message reports a locked file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;

using PermitServiceLayer.Service;
using System.Xml.Linq;

namespace PermitServiceLayer.Util
{
    public partial class PermitReport
    {
        /// <summary>
        /// Returns the path of the last merge that ran, or the main report path when no stage
        /// merged anything. If no attachment records exist, the result starts as FilePathWithName
        /// and later stages may still replace it. When records exist, either the first stage or the
        /// project/single stage sets the result. appErrors only gains a message when the linked VCE
        /// permit has been cancelled.
        /// </summary>
        private string mergePdfFiles(string FilePathWithName, string pdfFileName, SessionContext context, string RoutingDirectionandRestrictionFilePath, ODSupplementDto odSupplementDto, EntClientDto entClientDto, string ElecDevType, string faxNo, ref AppErrors appErrors, int id = 0)
        {
            string merge = string.Empty;
            List<string> mergePath = new List<string>();
            // The output folder is created here only when attachment records exist; later stages
            // write to it as well.
            string mergeFilePath = ODOWSettings.MergeFilePath;
            mergePath.Add(FilePathWithName);
            List<McsPermitAttachmentsDto> mcsPermitAttachmentsDtos = new List<McsPermitAttachmentsDto>();
            // Attachment records are looked up by the permit key held in the session context:
            // account, year, code, supplement sequence, supplement number and month.
            mcsPermitAttachmentsDtos = odowServiceLocator.getMcsPermitAttachmentsService().getMcsPermitAttachmentsDtoBySuppliment(context.PermitAccountNo, context.PermitCcYy, context.PermitCd, context.getPermitSupSeqNo(),context.SupplementNbr,context.PermitMm);
            if (mcsPermitAttachmentsDtos.Count > 0)
            {
                if (!Directory.Exists(mergeFilePath))
                {
                    Directory.CreateDirectory(mergeFilePath);
                }
                // FileInfo is used only to split the stored name into base and extension; the
                // stored name itself is not checked on disk.
                FileInfo fileInfo = null;
                foreach (var item in mcsPermitAttachmentsDtos)
                {
                    fileInfo = new FileInfo(item.AttachmentName);
                    // Prefers a copy specific to the application, named with "_" and the
                    // application number before the extension. For example, "map.pdf" with
                    // application 123 checks "map_123.pdf" first and falls back to "map.pdf".
                    // Names without an extension go straight to the plain-name check, and records
                    // whose file is in neither place are skipped.
                    if (fileInfo.Extension != string.Empty && File.Exists(ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfPath + item.AttachmentName.Replace(fileInfo.Extension, string.Empty) + "_" + odSupplementDto.ApplicationNbr.ToString() + fileInfo.Extension))
                    {
                        mergePath.Add(ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfPath + item.AttachmentName.Replace(fileInfo.Extension, string.Empty) + "_" + odSupplementDto.ApplicationNbr.ToString() + fileInfo.Extension);
                    }
                    else if (File.Exists(ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfPath + item.AttachmentName))
                    {
                        mergePath.Add(ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfPath + item.AttachmentName);
                    }
                }

                // Project and single permits skip this merge, because the next stage adds the
                // routing file to the same list and merges once for them.
                if (context.PermitCategory != ODOWConstants.PermitCategory.PROJECT && context.PermitCategory != ODOWConstants.PermitCategory.SINGLE)
                {
                    // With only the main report in the list there is nothing to join, so the main
                    // report path itself is the result.
                    if (mergePath.Count > 1)
                    {
                        bool isComplete = false;
                        int count = 0;
                        // Retries only while the message contains the file-lock text, waiting 2
                        // seconds each time. Because the test is count <=
                        // NoOfLoopAllowedForReportExport, a setting of 3 allows retries at counts
                        // 0 to 3, which is four retries and five attempts in total. Any other
                        // error, or a lock that outlasts the retries, is rethrown as a plain
                        // Exception carrying only the original message.
                        while (!isComplete)
                        {
                            try
                            {
                                merge = AppUtil.margePdfFiles(mergePath, mergeFilePath, pdfFileName);
                                isComplete = true;
                            }
                            catch (Exception e)
                            {
                                if (e.Message.Contains("The process cannot access the file") && count <= UtilSettings.NoOfLoopAllowedForReportExport)
                                {
                                    // The pause gives whatever process holds one of the input or
                                    // output files time to release it before the next attempt.
                                    Thread.Sleep(2000);
                                    isComplete = false;
                                    count++;
                                }
                                else
                                {
                                    throw new Exception(e.Message);
                                }
                            }
                        }
                    }
                    else
                    {
                        merge = mergePath[0];
                    }
                }
            }
            else
            {
                merge = FilePathWithName;
            }
            //Permit Category Project and Single,Batch cert, merging of routing directions and restrictrictions with Application doc
            if (context.PermitCategory == ODOWConstants.PermitCategory.PROJECT || context.PermitCategory == ODOWConstants.PermitCategory.SINGLE || (context.PermitCategory == ODOWConstants.PermitCategory.CERTIFICATE && ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(context.PermitCd)))
            {
                // The routing file is appended after any attachments, so its pages follow them in
                // the merged output.
                if (RoutingDirectionandRestrictionFilePath != string.Empty)
                {
                    mergePath.Add(RoutingDirectionandRestrictionFilePath);
                }
                // For a single-trip batch certificate this merge runs a second time over the same
                // list, now including the routing file.
                if (mergePath.Count > 1)
                {
                    bool isComplete = false;
                    int count = 0;
                    while (!isComplete)
                    {
                        try
                        {
                            merge = AppUtil.margePdfFiles(mergePath, mergeFilePath, pdfFileName);
                            isComplete = true;
                        }
                        catch (Exception e)
                        {
                            if (e.Message.Contains("The process cannot access the file") && count <= UtilSettings.NoOfLoopAllowedForReportExport)
                            {
                                Thread.Sleep(2000);
                                isComplete = false;
                                count++;
                            }
                            else
                            {
                                throw new Exception(e.Message);
                            }
                        }
                    }
                }
                else
                {
                    merge = mergePath[0];
                }
            }
            // Definition attachments are skipped for VCE-category permits and for supplements
            // whose type is "CPR", compared without regard to case.
            if (context.PermitCategory != ODOWConstants.PermitCategory.VCE && !StringUtil.equalsIgnoreCase(odSupplementDto.SuppTypeInd, "CPR"))
            {
                // Definition rows are fetched by base jurisdiction, permit code and permit
                // definition sequence.
                List<CdPermitDefinitionDto> cdPermitDefinitionDtos = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDtoList(ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr);
                // After filtering, the PropertyValue of each remaining row is treated as a file
                // name under the AttachmentFiles folder.
                cdPermitDefinitionDtos = cdPermitDefinitionDtos.Where(a => a.PropertyId == 141).ToList();//For SVC permits
                // Permit codes listed in the comma-separated GenericSVC setting are narrowed
                // further, to rows whose GenSvcPermitName matches the supplement's.
                if (ODOWSettings.GenericSVC.Split(',').Contains(context.PermitCd))
                {
                    cdPermitDefinitionDtos = cdPermitDefinitionDtos.Where(a => a.GenSvcPermitName == odSupplementDto.GenSvcPermitName).ToList();
                }

                // With no matching rows, no merge runs in this stage and the result from earlier
                // stages is kept.
                if (cdPermitDefinitionDtos.Count > 0)
                {
                    for (int i = 0; i < cdPermitDefinitionDtos.Count; i++)
                    {
                        // Files named by a definition row but absent from disk are silently left
                        // out.
                        if (File.Exists(ODOWSettings.AttachmentFiles + cdPermitDefinitionDtos[i].PropertyValue))
                        {
                            mergePath.Add(ODOWSettings.AttachmentFiles + cdPermitDefinitionDtos[i].PropertyValue);
                        }
                    }
                    if (mergePath.Count > 1)
                    {
                        bool isComplete = false;
                        int count = 0;
                        while (!isComplete)
                        {
                            try
                            {
                                merge = AppUtil.margePdfFiles(mergePath, mergeFilePath, pdfFileName);
                                isComplete = true;
                            }
                            catch (Exception e)
                            {
                                if (e.Message.Contains("The process cannot access the file") && count <= UtilSettings.NoOfLoopAllowedForReportExport)
                                {
                                    Thread.Sleep(2000);
                                    isComplete = false;
                                    count++;
                                }
                                else
                                {
                                    throw new Exception(e.Message);
                                }
                            }
                        }
                    }
                    else
                    {
                        merge = mergePath[0];
                    }
                }
            }
            // For a new heavy-haul tow truck permit, the linked vehicle combination permit is
            // found through special field "VCE" on the first supplement of the application and its
            // report is appended when a VCE value is found. suppdtoLst[0] assumes the lookup returns
            // at least one row; an empty result throws.
            if (context.PermitCd == ODOWConstants.SVCPermitTypes.HEAVY_HAUL_TOW_TRUCK && StringUtil.equalsIgnoreCase(odSupplementDto.SuppTypeInd, ODOWConstants.PermitSupplementType.NEW_PERMIT))
            {
                // serialNo is passed by reference to generateVCEReport, and malformData stays
                // false here.
                int serialNo = 0;
                bool malformData = false;

                var suppdtoLst = odowServiceLocator.getODSupplementService().getSupplementDtosByApplicationNbr(odSupplementDto.ApplicationNbr);
                // Only values whose FieldName is "VCE" are kept. The first of them is then used as
                // the linked permit number.
                var vce = odowServiceLocator.getPermitSpecialFieldValueService().getPermitSpecialFieldValueVo(suppdtoLst[0].AccountNbr,
                    suppdtoLst[0].PermitCode, suppdtoLst[0].PermitYear, suppdtoLst[0].SupplimentSeqNbr, suppdtoLst[0].SuppNbr,
                    306, 412, suppdtoLst[0].PermitMm, suppdtoLst[0].PermitDefSeqNbr).Where(dto => dto.FieldName == "VCE").Select(dto => ((McsPermitSpecialFieldValueDto)dto).FieldValue).ToList();
                SessionContext vceContext = new SessionContext();
                // If no VCE value is found, no report is generated, but the list is still
                // re-merged below when it holds more than one file.
                ODSupplementDto vceSuppdto = vce.Count > 0 ? odowServiceLocator.getODSupplementService().getPermitDtoByPermitNbr(vce[0]) : null;
                if (vceSuppdto != null)
                {
                    // For a cancelled VCE permit, a GEN4511 message carrying the permit's
                    // last-update date is added to appErrors. The report is then built from the
                    // issued VCE permit found for the same VCE number.
                    if (vceSuppdto.SuppTypeInd == ODOWConstants.PermitSupplementType.CANCEL_PERMIT)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4511", StringUtil.DateToString(vceSuppdto.LastUpdTs)));
                        vceSuppdto = odowServiceLocator.getODSupplementService().getIssuedVCEDtoByVCENbr(vce[0]);
                    }
                    PopulateTempContext(vceContext, vceSuppdto);
                    // The generated VCE report path is appended last, after every file gathered so
                    // far.
                    mergePath.Add(generateVCEReport(vceContext, ref serialNo, malformData, ElecDevType, faxNo));
                }
                if (mergePath.Count > 1)
                {
                    bool isComplete = false;
                    int count = 0;
                    while (!isComplete)
                    {
                        try
                        {
                            merge = AppUtil.margePdfFiles(mergePath, mergeFilePath, pdfFileName);
                            isComplete = true;
                        }
                        catch (Exception e)
                        {
                            if (e.Message.Contains("The process cannot access the file") && count <= UtilSettings.NoOfLoopAllowedForReportExport)
                            {
                                Thread.Sleep(2000);
                                isComplete = false;
                                count++;
                            }
                            else
                            {
                                throw new Exception(e.Message);
                            }
                        }
                    }
                }
                else
                {
                    merge = mergePath[0];
                }
            }
            // The cover sheet is added only for fax delivery ("F") when GenerateCoverSheetReport
            // is set. Inserting it at index 0 makes it the first page. This merge always runs,
            // because the list then holds at least two paths.
            if (ElecDevType == "F" && GenerateCoverSheetReport) //merging of cover sheet in front
            {
                // The cover sheet is built from the current permit context, the client, the
                // supplement and the fax number.
                string cvrsheet = GenerateCoverSheet(context, entClientDto, odSupplementDto, faxNo, null);
                mergePath.Insert(0, cvrsheet);

                bool isComplete = false;
                int count = 0;
                while (!isComplete)
                {
                    try
                    {
                        merge = AppUtil.margePdfFiles(mergePath, mergeFilePath, pdfFileName);
                        isComplete = true;
                    }
                    catch (Exception e)
                    {
                        if (e.Message.Contains("The process cannot access the file") && count <= UtilSettings.NoOfLoopAllowedForReportExport)
                        {
                            Thread.Sleep(2000);
                            isComplete = false;
                            count++;
                        }
                        else
                        {
                            throw new Exception(e.Message);
                        }
                    }
                }
            }
            return merge;
        }

        /// <summary>
        /// Copies the identifying fields of a supplement into a fresh context, so that report
        /// generation works on the linked VCE permit instead of the caller's permit. Both
        /// PermitAccountNo and Can receive the account number. The category is forced to VCE
        /// regardless of the supplement's own category.
        /// </summary>
        private void PopulateTempContext(SessionContext tempContext, ODSupplementDto vceSuppdto)
        {
            tempContext.PermitAccountNo = vceSuppdto.AccountNbr;
            tempContext.Can = vceSuppdto.AccountNbr;
            tempContext.PermitCd = vceSuppdto.PermitCode;
            tempContext.PermitCcYy = vceSuppdto.PermitYear;
            tempContext.PermitMm = vceSuppdto.PermitMm;
            tempContext.SupplementNbr = vceSuppdto.SuppNbr;
            tempContext.PermitSupSeqNo = vceSuppdto.SupplimentSeqNbr;
            tempContext.PermitNo = vceSuppdto.PermitNbr;
            tempContext.PermitSeqNbr = vceSuppdto.PermitDefSeqNbr;
            tempContext.PermitCategory = ODOWConstants.PermitCategory.VCE;
        }

        /// <summary>
        /// Starts from the main report and appends attachment files named by the attachment
        /// business-rule sets for this permit code, keeping only rule sets that match RefCode.
        /// Unlike mergePdfFiles, it adds a fax cover sheet without checking
        /// GenerateCoverSheetReport. It always runs a merge, even when the list holds only the main
        /// report. The output folder comes from the caller and is not created here.
        /// </summary>
        private string mergePdfFilesWithAttachment(EntClientDto entClientDto, ODSupplementDto oDSupplementDto, string FilePathWithName, string mergefFileName, SessionContext context, string mergeFilePath, string ElecDevType, string faxNo, string RefCode)
        {
            List<string> mergePath = new List<string>();
            string merge = string.Empty;
            mergePath.Add(FilePathWithName);

            XMLAttachmentBussinessRuleVO xMLAttachmentBussinessRuleVO = new XMLAttachmentBussinessRuleVO();
            List<XElement> rulsetCollectionXEle = new List<XElement>();
            SpecialConditionService specialConditionService = odowServiceLocator.GetSpecialConditionService();
            // Collects the attachment business-rule sets of the logic execution type for the
            // permit code.
            rulsetCollectionXEle.AddRange(specialConditionService.GetRulsetCollectionByPermit(PermitGenUtil.Util.SpecConditionConstants.XmlValidation.XmlCollectionElement.AttachmentBusinessRule, PermitGenUtil.Util.SpecConditionConstants.XmlValidation.ExecutionType.LogicExe, context.PermitCd, null, false));
            // Keeps only the rule sets that match the given RefCode.
            rulsetCollectionXEle = specialConditionService.GetRulsetCollectionByRefCode(rulsetCollectionXEle, RefCode, null).ToList();

            foreach (XElement xRuleSet in rulsetCollectionXEle)
            {
                // Each rule set is converted using the session context. Its CodeList entries are
                // file names under the AttachmentFiles folder, and entries missing on disk are
                // skipped.
                xMLAttachmentBussinessRuleVO = specialConditionService.XEelementToXMLAttachmentBussinessRuleVO(xRuleSet, context);
                if (xMLAttachmentBussinessRuleVO.CodeList.Count > 0)
                {
                    for (int i = 0; i < xMLAttachmentBussinessRuleVO.CodeList.Count; i++)
                    {
                        if (File.Exists(ODOWSettings.AttachmentFiles + xMLAttachmentBussinessRuleVO.CodeList[i]))
                        {
                            mergePath.Add(ODOWSettings.AttachmentFiles + xMLAttachmentBussinessRuleVO.CodeList[i]);
                        }
                    }
                }
            }
            if (ElecDevType == "F")
            {
                string cvrsheet = GenerateCoverSheet(context, entClientDto, oDSupplementDto, faxNo, null);
                // The cover sheet is inserted ahead of the main report, so it comes first in the
                // merged file.
                mergePath.Insert(0, cvrsheet);
            }

            // Uses the same lock-retry rule as mergePdfFiles: retries continue while count is at
            // most NoOfLoopAllowedForReportExport, with a 2-second wait between attempts, and any
            // other failure is rethrown with its message only.
            bool isComplete = false;
            int count = 0;
            while (!isComplete)
            {
                try
                {
                    merge = AppUtil.margePdfFiles(mergePath, mergeFilePath, mergefFileName);
                    isComplete = true;
                }
                catch (Exception e)
                {
                    if (e.Message.Contains("The process cannot access the file") && count <= UtilSettings.NoOfLoopAllowedForReportExport)
                    {
                        Thread.Sleep(2000);
                        isComplete = false;
                        count++;
                    }
                    else
                    {
                        throw new Exception(e.Message);
                    }
                }
            }
            return merge;
        }
    }
}
