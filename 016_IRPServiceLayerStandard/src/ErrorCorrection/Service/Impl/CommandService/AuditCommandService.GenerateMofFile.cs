/*
 * Writes one fixed-width audit detail text file for a batch of audit requests, then copies it into
 * two output folders. A 000 header opens the file, and each request whose fleet is found adds rows
 * coded 001 to 009 in a fixed nesting: case, registrant, fleet addresses, weight groups, weight by
 * jurisdiction, and then, for each supplement, its summary, mileage jurisdictions, jurisdiction
 * fees and vehicle registrations. Rows point at one another through ids drawn from
 * _mcsIrOnaudRequestDao getters, and two local dictionaries hold those ids so later rows can cite
 * earlier ones. A 999 trailer with the running row count and a JOBCTL control line close the file.
 * Requests whose fleet is missing are reported through batchResponse instead of being written.
 */
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using TPS = System;
using Unity;
using Utility.Standard.Dto.IRP;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using Ionic.Zlib;
using Ionic.Zip;

using McsDenialFeeDetailDto = Utility.Standard.Dto.Enterprise.McsDenialFeeDetailDto;
namespace IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService
{
    public partial class AuditCommandService : IAuditCommandService
    {
        /// <summary>
        /// Of the ref counters, TotalCount grows by one for each request whose fleet cannot be
        /// fetched, and suceessfulRecords grows by one for each request that is written to the
        /// file. The list must not be null. An empty list still yields a file holding only the
        /// header, the trailer and the JOBCTL line. Any exception raised inside is logged and
        /// rethrown wrapped in a plain Exception whose message carries the original one.
        /// </summary>
        public void generateMOFFile(List<McsIrOnaudRequestDto> mcsIrOnaudRequestDtos, List<McsFileUploadDto> mcsFileUploadDtos, BatchResponse batchResponse, ref int TotalCount, ref int totalRecords, ref int suceessfulRecords)
        {
            Applogger.debug("Entering AuditCommandService.generateMOFFile()");
            try
            {
                // The file is first written to the archive folder. It is then copied to a
                // subfolder named for today's day-month-year under the detail-file folder, and to
                // a second fixed folder. Each of the three folders is created when missing, so the
                // StreamWriter and both File.Copy calls find their target.
                string reportFilesFolderPath = ReportFolderPath.IRP.AuditOutputArchive;
                string auditAuditDetailFileFolderLocationBeyondCompare = ReportFolderPath.IRP.AuditGenerateDetailFile + DateTime.Now.ToString("dd-MM-yyyy") + "/";
                string auditAuditDetailFileFolderLocationGoAnywhere = ReportFolderPath.IRP.AuditGenerateDetailFileSFTP;
                if (!Directory.Exists(auditAuditDetailFileFolderLocationBeyondCompare))
                {
                    Directory.CreateDirectory(auditAuditDetailFileFolderLocationBeyondCompare);
                }

                if (!Directory.Exists(auditAuditDetailFileFolderLocationGoAnywhere))
                {
                    Directory.CreateDirectory(auditAuditDetailFileFolderLocationGoAnywhere);
                }

                if (!Directory.Exists(reportFilesFolderPath))
                {
                    Directory.CreateDirectory(reportFilesFolderPath);
                }

                // The archive name carries a timestamp down to the second. A second run within the
                // same second gets the same path, and new StreamWriter(path) overwrites an
                // existing file.
                string fileName = "AuditDetail_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");

                fileName = AppUtil.getReportFileName(fileName, IFTAConstants.CredentialFileSuffix.TEXT, "AuditSelct");
                string filepath = reportFilesFolderPath + fileName;

                // Both copies share this second name with a compact timestamp, built through the
                // same helper but with an empty third argument. The two copies therefore have
                // identical names, each in its own folder.
                string mofFileName = "AuditDetail_AUDITSELCT_" + DateTime.Now.ToString("yyyyMMddHHmmss");
                string mofFileNameBeyondCompare = auditAuditDetailFileFolderLocationBeyondCompare + AppUtil.getReportFileName(mofFileName, IFTAConstants.CredentialFileSuffix.TEXT, "");
                string mofFileNameGoAnywhere = auditAuditDetailFileFolderLocationGoAnywhere + AppUtil.getReportFileName(mofFileName, IFTAConstants.CredentialFileSuffix.TEXT, "");

                // The writer is disposed when the using block ends, which is before the copies at
                // the bottom. The copies therefore read fully flushed content.
                using (TPS.IO.StreamWriter sw = new StreamWriter(filepath))
                {
                // auditResultId goes into both the header and the JOBCTL line, which ties the
                // control line to this file. txnCount counts every row from the header on. It is
                // incremented after each WriteLine so the trailer can report it.
                int auditResultId = _mcsIrOnaudRequestDao.getAuditResultFileIdSeq();
                int txnCount = 0;

                // Header row: "000 ", the result id zero-padded to 9 digits, the title padded to
                // 23 characters, today's date as yyyy/MM/dd in 10 characters, then 520 spaces of
                // filler to the fixed record width.
                sw.WriteLine("000 "
                           + StringUtil.leftPad(auditResultId.ToString(), 9, '0')
                           + StringUtil.rightPad("MOF AUDIT DETAIL FILE", 23, ' ')
                           + StringUtil.rightPad(DateTime.Today.ToString("yyyy/MM/dd"), 10)
                           + StringUtil.leftPad("", 520, ' '));
                txnCount++;

                int count = 1;

                // The run number is read once per file and is used only in the JOBCTL line at the
                // end.
                int runNbr = _mcsIrOnaudRequestDao.getAuditGenerateRunNbr();

                for (int x = 0; x < mcsIrOnaudRequestDtos.Count; x++)
                {
                    count++;
                    int suppFirstTimeInd = 0;
                    // The fleet is looked up by account, fleet number, expiry year and expiry
                    // month. A null result sends the request to the else branch, which writes no
                    // rows and only logs the request and counts it in TotalCount.
                    FleetDto fleetDto = _fleetDao.fetchFleet(mcsIrOnaudRequestDtos[x].AccountNbr, mcsIrOnaudRequestDtos[x].FlNbr, mcsIrOnaudRequestDtos[x].ExpCcyy, mcsIrOnaudRequestDtos[x].ExpMm);
                    if (fleetDto != null)
                    {
                        suceessfulRecords = suceessfulRecords + 1;
                        // The client and the physical ("P") address are dereferenced directly in
                        // the 002 and 003 rows, so a null from either throws and fails the whole
                        // file. The mailing ("M") address is read through ?. and ??, so a missing
                        // mailing address only leaves those fields blank.
                        EntClientDto entClientDto = _iCustomerQueryService.getEntClientDtoByCan(mcsIrOnaudRequestDtos[x].AccountNbr);
                        
                        AddressDto fleetAddressDto = _iAddressQueryService.getAddress(fleetDto.AccountNbr, "P", "I", fleetDto.FleetNbr, fleetDto.FltExpYear);
                        AddressDto fleetAddressDto2 = _iAddressQueryService.getAddress(fleetDto.AccountNbr, "M", "I", fleetDto.FleetNbr, fleetDto.FltExpYear);
                        // The supplement must exist because SuppTypeInd is read without a check.
                        // An "RWC" supplement sets the first-time indicator written in the 002 row
                        // to 1; every other type leaves it at 0.
                        SupplementDto supp = _supplementDao.getSupplementDtoforAudit(mcsIrOnaudRequestDtos[x].AccountNbr, (int)mcsIrOnaudRequestDtos[x].FlNbr, (int)mcsIrOnaudRequestDtos[x].ExpCcyy, (int)mcsIrOnaudRequestDtos[x].ExpMm);

                        if (supp.SuppTypeInd == "RWC")
                        {
                            suppFirstTimeInd = 1;
                        }

                        // Whatever the first if sets, the if/else that follows decides the value.
                        // "FHR" gives 'H', and every other type, "FOR" included, gives its first
                        // character, so "FOR" ends as 'F'. An empty FltType would throw on the
                        // index.
                        char fltxntype;
                        if (fleetDto.FltType == "FOR")
                        {
                            fltxntype = 'F';
                        }
                        if (fleetDto.FltType == "FHR")
                        {
                            fltxntype = 'H';
                        }
                        else
                        {
                            fltxntype = fleetDto.FltType[0];
                        }

                        // The case number becomes the 7-digit zero-padded case field of the 001
                        // row.
                        int intAuditAuditFreqId= StringUtil.ConvertToInt(mcsIrOnaudRequestDtos[x].CaseNbr);


                        // Both ids are drawn once per fleet. rptId is repeated as the link field
                        // in the 002 and 004 to 009 rows of this fleet, and vrsRegId appears only
                        // in the 003 row.
                        int rptId = _mcsIrOnaudRequestDao.getAuditRegistrantId();
                        int vrsRegId = _mcsIrOnaudRequestDao.getAuditVRSRegId();

                        // The 001 row holds the case id, expiry year (4), expiry month (2) and
                        // fleet number (3), all zero-padded, followed by 583 spaces.
                        sw.WriteLine("001"
                       + StringUtil.leftPad(intAuditAuditFreqId.ToString(), 7, '0')
                       + StringUtil.leftPad(mcsIrOnaudRequestDtos[x].ExpCcyy.ToString(),4,'0')
                       + StringUtil.leftPad(mcsIrOnaudRequestDtos[x].ExpMm.ToString(),2,'0')
                       + StringUtil.leftPad(mcsIrOnaudRequestDtos[x].FlNbr.ToString(),3,'0')
                       + StringUtil.leftPad("", 583, ' '));
                        txnCount++;

                        // In the 002 registrant row, the expiry date is built as year/MM/dd from
                        // the fleet's parts. The two physical address lines are joined, padded and
                        // cut to exactly 40 characters. The language field is "0" only for
                        // CredLangPref "E" and "1" otherwise. An 11-character IFTA account number
                        // contributes its 9 characters starting at index 2; any other length
                        // leaves 9 spaces. A null IftaAcctNbr would throw on Length.
                        sw.WriteLine("002" 
                            + StringUtil.leftPad(rptId.ToString(), 15, '0')
                            + StringUtil.leftPad(fleetDto.FlFleetRin.ToString(), 9, '0')
                            + StringUtil.leftPad(entClientDto.ParentRin.ToString(), 9, '0')
                            + StringUtil.leftPad(fleetDto.FltExpYear.ToString(),4,'0')
                            + StringUtil.leftPad(fleetDto.getFltExpMonth().ToString(),2,'0')
                            + StringUtil.rightPad(fleetDto.FltExpYear.ToString() + "/" + fleetDto.getFltExpMonth().ToString().PadLeft(2,'0') +"/"+ fleetDto.FltExpDay.ToString().PadLeft(2,'0'), 10, ' ')
                            + StringUtil.rightPad(fleetDto.FltEffDate.Year.ToString(), 4, ' ')
                            + StringUtil.rightPad(suppFirstTimeInd.ToString(), 1, ' ')
                            + StringUtil.leftPad(fleetDto.AccountNbr.ToString(), 5, '0')
                            + StringUtil.leftPad(fleetDto.FleetNbr.ToString(), 3, '0') 
                            + StringUtil.rightPad("1", 1) 
                            + StringUtil.rightPad(fleetDto.FltStatus, 1, ' ')
                            + StringUtil.rightPad(fltxntype.ToString(), 1, ' ')
                            + StringUtil.rightPad(fleetDto.ContactName, 50, ' ',true)
                            + StringUtil.rightPad(fleetAddressDto.Line1+fleetAddressDto.Line2, 40, ' ').Substring(0,40)
                            + StringUtil.rightPad(fleetAddressDto.CityDesc, 30, ' ')
                            + StringUtil.rightPad(fleetAddressDto.JUR, 2, ' ')
                            + StringUtil.rightPad("", 28, ' ')
                            + StringUtil.rightPad(fleetAddressDto?.ZIP ?? "", 10, ' ')
                            + StringUtil.rightPad(fleetDto.PhoneNumber, 15, ' ')
                            + StringUtil.rightPad("", 15, ' ')
                            + StringUtil.rightPad(fleetDto.FaxNo, 15, ' ')
                            + StringUtil.rightPad(fleetDto.EMailID, 50, ' ')
                            + StringUtil.rightPad(fleetDto.InsuranceComName, 50, ' ')
                            + StringUtil.rightPad(fleetDto.InsurancePolicyNo, 15, ' ')
                            + StringUtil.rightPad(fleetDto.InsExpDt.ToString("yyyy/MM/dd"), 10, ' ') 

                            + StringUtil.rightPad((fleetDto.CredLangPref == "E" ? "0" : "1"), 1, ' ') 
                            + StringUtil.rightPad(fleetDto.LastUpdTs.ToString("yyyy/MM/dd"), 10)
                            + StringUtil.leftPad(entClientDto.tin.ToString(), 9, '0')
                            + StringUtil.rightPad((fleetDto.IftaAcctNbr.Length == 11 ? fleetDto.IftaAcctNbr.Substring(2, 9) : ""), 9, ' ')
                            + StringUtil.leftPad("", 175, ' '));
                        txnCount++;

                        // Only the count of these denial fee rows matters. Any row at all writes
                        // "Y" into the 003 row, and none writes "N".
                        List<McsDenialFeeDetailDto> reliefCreditDtos = _iMcsDenialFeeDetailQueryService.getMcsDenialFeeDetailDto(fleetDto.AccountNbr, fleetDto.FltExpYear, fleetDto.FleetNbr);

                        // The 003 row repeats the physical address (with a 6-character zip field)
                        // and then adds the mailing address. In the mailing part, concatenating
                        // two null lines yields an empty string, so the 40-character Substring
                        // still has padded text to cut.
                        sw.WriteLine("003"
                            + StringUtil.leftPad(vrsRegId.ToString(), 15, '0')
                            + StringUtil.leftPad(fleetDto.FlFleetRin.ToString(), 9, '0')
                            + StringUtil.rightPad("", 9, ' ')
                            + StringUtil.rightPad(fleetDto.RegistrantName, 50, ' ')
                            + StringUtil.rightPad(fleetAddressDto.Line1+ fleetAddressDto.Line2, 40, ' ').Substring(0, 40)
                            + StringUtil.rightPad(fleetAddressDto.ZIP, 6, ' ')
                            + StringUtil.rightPad(fleetAddressDto.CityDesc, 30, ' ')
                            + StringUtil.rightPad(fleetAddressDto.JUR, 2, ' ')
                            + StringUtil.rightPad(fleetAddressDto2?.Line1+ fleetAddressDto2?.Line2, 40, ' ').Substring(0, 40)
                            + StringUtil.rightPad(fleetAddressDto2?.ZIP ?? "", 6, ' ')
                            + StringUtil.rightPad(fleetAddressDto2?.CityDesc ?? "", 30, ' ')
                            + StringUtil.rightPad(fleetAddressDto2?.JUR ?? "", 2, ' ')
                            + StringUtil.rightPad(fleetDto.DBA, 50, ' ')
                            + StringUtil.leftPad(entClientDto.ParentRin.ToString(), 9, '0')
                            + StringUtil.rightPad(reliefCreditDtos.Count>0? "Y":"N", 1, ' ')
                            + StringUtil.rightPad("P", 1, ' ')
                            + StringUtil.leftPad("", 299, ' '));
                        txnCount++;

                        // Maps each weight group number, as text, to the weight id generated for
                        // its 004 row. The 005 and 009 rows look their group up here. Add throws
                        // if the same group number comes back twice. A 009 row whose group is not
                        // in this list throws KeyNotFoundException.
                        Dictionary<string, string> WeightGroupIds = new Dictionary<string, string>();

                        // Weight groups and mileage jurisdictions are fetched once per fleet and
                        // reused by both loops below.
                        List<WeightGroupDto> weightGroupDtos = _weightGroupDao.fetchWeightGroupForaudit(fleetDto.AccountNbr,fleetDto.FleetNbr,(int)fleetDto.FltExpYear, (int)fleetDto.FltExpMonth);

                        MileageDto[] mileageDtos = _mileageDao.searchMileageForAudit(fleetDto.AccountNbr, fleetDto.FleetNbr, fleetDto.FltExpYear, fleetDto.FltExpMonth);

                        // One 004 row is written per weight group, carrying its new weight id, the
                        // rptId link, the group number and the maximum gross weight in both units.
                        // The square-number and metric-indicator fields are fixed zeros.
                        for (int i = 0; i < weightGroupDtos.Count; i++)
                        {
                            int weightId = _mcsIrOnaudRequestDao.getAuditweightId();
                            WeightGroupIds.Add(weightGroupDtos[i].WgtGroupNbr.ToString(), weightId.ToString());
                            sw.WriteLine("004"
                                         + StringUtil.leftPad(weightId.ToString(), 15, '0')
                                         + StringUtil.leftPad(rptId.ToString(), 15, '0')
                                         + StringUtil.leftPad(weightGroupDtos[i].WgtGroupNbr.ToString(),15,'0')
                                         + StringUtil.leftPad(weightGroupDtos[i].MaxGrossWgtKgs.ToString(), 8, '0')
                                         + StringUtil.leftPad(weightGroupDtos[i].MaxGrossWgtQ.ToString(),8,'0')
                                         + StringUtil.rightPad("0", 5, '0') //$$WgtMaxSquareNbr
                                         + StringUtil.rightPad("0", 2, '0') //$$WgtMaxSquareMtrcInd
                                         + StringUtil.rightPad(weightGroupDtos[i].LastUpdTs.ToString("yyyy/MM/dd"), 10, ' ')
                                         + StringUtil.leftPad("", 521,' '));
                            txnCount++;
                        }

                        // This nested loop writes one 005 row for every pair of weight group and
                        // mileage jurisdiction; for example, 2 groups and 3 jurisdictions give 6
                        // rows. appId and appjurwgtgrp are shared by all rows of a group, while
                        // appjurId and reqjurId are fresh for each pair.
                        for (int i = 0; i < weightGroupDtos.Count; i++)
                        {
                            int appId = _mcsIrOnaudRequestDao.getAuditApplicationId();
                            int appjurwgtgrp = _mcsIrOnaudRequestDao.getAuditJurishWgtGroupId();
                            for (int j = 0; j < mileageDtos.Length; j++)
                            {
                                int appjurId = _mcsIrOnaudRequestDao.getAuditAppJurId();
                                int reqjurId = _mcsIrOnaudRequestDao.getAuditRegJurId();
                                // This fetches the recorded weight for this jurisdiction and group
                                // at the highest supplement. When one exists, its two weight
                                // values fill the row directly.
                                WeightDto weight = _iWeightGroupQueryService.fetchWeightByMaxSuppNbr(fleetDto.AccountNbr, fleetDto.FleetNbr, fleetDto.FltExpYear, fleetDto.FltExpMonth, mileageDtos[j].Jur, weightGroupDtos[i].WgtGroupNbr);
                                if (weight !=null)
                                {
                                    sw.WriteLine("005"
                                         + StringUtil.leftPad(appjurwgtgrp.ToString(),15,'0')
                                         + StringUtil.leftPad(WeightGroupIds[weightGroupDtos[i].WgtGroupNbr.ToString()].ToString(), 15, '0')
                                         + StringUtil.leftPad(rptId.ToString(),15,'0')
                                         + StringUtil.leftPad(reqjurId.ToString(), 15, '0')
                                         + StringUtil.leftPad(appId.ToString(), 15, '0')
                                         + StringUtil.leftPad(appjurId.ToString(), 15, '0')
                                         + StringUtil.rightPad(mileageDtos[j].Jur,2,' ')
                                         + StringUtil.leftPad(weight.WgtKgs.ToString(), 8, '0')
                                         + StringUtil.leftPad(weight.WgtQ.ToString(),8,'0')
                                         + StringUtil.rightPad("0", 5, '0') //$$WgtMaxSquareNbr
                                         + StringUtil.rightPad("0", 2, '0') //$$WgtMaxSquareMtrcInd
                                         + StringUtil.rightPad(weightGroupDtos[i].LastUpdTs.ToString("yyyy/MM/dd"), 10, ' ')
                                         + StringUtil.leftPad("", 474, ' '));
                                }
                                else
                                {
                                    // Without a recorded weight, the group's maximum gross weight
                                    // is used, and only one unit is filled. Jurisdictions that
                                    // AppUtil.getCountryCode maps to "CA" get the Kgs value with
                                    // the other field at "0"; every other jurisdiction gets the Q
                                    // value with Kgs at "0".
                                    string countryCode = "";
                                    string maxGrossWeightKg;
                                    string maxGrossWeightQ;
                                    countryCode = AppUtil.getCountryCode(mileageDtos[j].Jur);
                                    if (countryCode == "CA")
                                    {
                                        maxGrossWeightKg = weightGroupDtos[i].MaxGrossWgtKgs.ToString(); 
                                        maxGrossWeightQ = "0";
                                    }
                                    else
                                    {
                                        maxGrossWeightKg = "0";
                                        maxGrossWeightQ = weightGroupDtos[i].MaxGrossWgtQ.ToString();
                                    }

                                    sw.WriteLine("005"
                                     + StringUtil.leftPad(appjurwgtgrp.ToString(), 15, '0')
                                     + StringUtil.leftPad(WeightGroupIds[weightGroupDtos[i].WgtGroupNbr.ToString()].ToString(), 15, '0')
                                     + StringUtil.leftPad(rptId.ToString(), 15, '0')
                                     + StringUtil.leftPad(reqjurId.ToString(), 15, '0')
                                     + StringUtil.leftPad(appId.ToString(), 15, '0')
                                     + StringUtil.leftPad(appjurId.ToString(), 15, '0')
                                     + StringUtil.rightPad(mileageDtos[j].Jur, 2, ' ')
                                     + StringUtil.leftPad(maxGrossWeightKg, 8, '0')
                                     + StringUtil.leftPad(maxGrossWeightQ, 8, '0')
                                     + StringUtil.rightPad("0", 5, '0') //$$WgtMaxSquareNbr
                                     + StringUtil.rightPad("0", 2, '0') //$$WgtMaxSquareMtrcInd
                                     + StringUtil.rightPad(weightGroupDtos[i].LastUpdTs.ToString("yyyy/MM/dd"), 10, ' ')
                                     + StringUtil.leftPad("", 474, ' '));
                                }
                               
                                // Both branches write exactly one 005 row, so the count is
                                // incremented once per pair, outside the if/else.
                                txnCount++;
                            }
                        }

                        // Each supplement of the requested fleet period produces one 006 row and
                        // then its own 007, 008 and 009 rows, in that order.
                        SupplementDto[] supps = _supplementDao.fetchSupplementForAudit(mcsIrOnaudRequestDtos[x].AccountNbr, mcsIrOnaudRequestDtos[x].FlNbr, mcsIrOnaudRequestDtos[x].ExpCcyy, mcsIrOnaudRequestDtos[x].ExpMm);

                        for (int i = 0; i <supps.Length; i++)
                        {
                            // appSuppId comes from the same getter as the 005 appId. It is the
                            // link that ties this supplement's 006 row to every 007, 008 and 009
                            // row written for it.
                            int appSuppId = _mcsIrOnaudRequestDao.getAuditApplicationId();


                            // The vehicle count for this supplement becomes the 5-digit
                            // vehicle-number field of the 006 row.
                            int noVehQpvMvr = _vehicleSupplementDao.GetCountVehicle(fleetDto.AccountNbr, fleetDto.FleetNbr, fleetDto.FltExpYear, fleetDto.FltExpMonth, (int)supps[i].SuppNbr);

                            // Supplement types map to two-letter transaction codes: AJU to AJ, AFL
                            // to NF, RWC or RNC to RF, and any other type, null included, to AF.
                            string suppTransType = "";
                            if (StringUtil.equalsIgnoreCaseOr(supps[i].SuppTypeInd, "AJU"))
                            {
                                suppTransType = "AJ";
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(supps[i].SuppTypeInd, "AFL"))
                            {
                                suppTransType = "NF";
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(supps[i].SuppTypeInd, "RWC","RNC"))
                            {
                                suppTransType = "RF";
                            }
                            else
                            {
                                suppTransType = "AF";
                            }

                            //get mainframeUserId

                            MvUserDto mvUserDto = _iMvUserQueryService.getMvUserDto(supps[i].LastUpdUserId);
                            // The supplement's last-update user and its financial transaction's
                            // payment record are looked up. Either may be null, and a null leaves
                            // the matching single-character user field blank.
                            MvFinPayDto mvFinPayDto =_iIRPUICPaymentQueryService.getMvFinPayDtoByFinancialTrans(supps[i].FinancialTrans);
                            string lastUpdMainframeUserId = "";
                            if (mvUserDto != null)
                            {
                                // Only the last character of the mainframe user id is written,
                                // since the field is one character wide. An empty id would throw
                                // on the index.
                                lastUpdMainframeUserId = mvUserDto.MainframeUserId[mvUserDto.MainframeUserId.Length - 1].ToString();
                            }
                            string finTransMainframeUserId = "";
                            if(mvFinPayDto != null)
                            {
                                // The payment's own last-update user is looked up, reusing the
                                // mvUserDto variable. The supplement's user character has already
                                // been taken by this point, so overwriting the variable does not
                                // change it.
                                mvUserDto = _iMvUserQueryService.getMvUserDto(mvFinPayDto.LastUpdUserid);
                                if (mvUserDto != null)
                                {
                                    finTransMainframeUserId = mvUserDto.MainframeUserId[mvUserDto.MainframeUserId.Length - 1].ToString();
                                }
                            }

                            // In the 006 row, the supplement effective date fills two consecutive
                            // date fields, and so does the invoice date. The office id and user
                            // character also appear twice. Unused fields are padded with spaces,
                            // or with zeros for the numeric field after the vehicle count.
                            sw.WriteLine("006"
                                         + StringUtil.leftPad(appSuppId.ToString(),15,'0')
                                         + StringUtil.leftPad(rptId.ToString(), 15, '0')
                                         + StringUtil.leftPad(fleetDto.FlFleetRin.ToString(), 9, '0')
                                         + StringUtil.leftPad(fleetDto.FltExpYear.ToString(),4,'0')
                                         + StringUtil.leftPad(fleetDto.FltExpMonth.ToString(),4,'0')
                                         + StringUtil.rightPad(fleetDto.FltExpYear.ToString()+"/"+fleetDto.FltExpMonth.ToString("00")+"/"+fleetDto.FltExpDay.ToString("00"),10)
                                         + StringUtil.leftPad(supps[i].SuppNbr.ToString(),3,'0')
                                         + StringUtil.rightPad("C", 1, ' ')
                                         + StringUtil.rightPad(suppTransType, 2, ' ')
                                         + StringUtil.rightPad(supps[i].SuppEffDate.ToString("yyyy/MM/dd"),10,' ')
                                         + StringUtil.rightPad(supps[i].SuppEffDate.ToString("yyyy/MM/dd"),10,' ')
                                         + StringUtil.leftPad(supps[i].OfficeId,3,'0')
                                         + StringUtil.rightPad(lastUpdMainframeUserId, 1, ' ')
                                         + StringUtil.rightPad(supps[i].LastUpdTs.ToString("yyyy/MM/dd"), 10, ' ')
                                         + StringUtil.rightPad(supps[i].OfficeId,3,' ')
                                         + StringUtil.rightPad(lastUpdMainframeUserId,1,' ')
                                         + StringUtil.rightPad("", 1, ' ')
                                         + StringUtil.rightPad(supps[i].PaymentD.ToString("yyyy/MM/dd"),10,' ')
                                         + StringUtil.rightPad(mvFinPayDto?.OfficeId ?? "", 3, ' ')
                                         + StringUtil.rightPad(finTransMainframeUserId, 1, ' ')
                                         + StringUtil.rightPad("", 10, ' ')
                                         + StringUtil.rightPad("", 10, ' ')
                                         +StringUtil.rightPad("",10,' ')
                                         + StringUtil.rightPad("", 10, ' ')
                                         + StringUtil.rightPad(supps[i].InvoiceD.ToString("yyyy/MM/dd"), 10, ' ')
                                         + StringUtil.rightPad(supps[i].InvoiceD.ToString("yyyy/MM/dd"),10,' ')
                                         + StringUtil.leftPad(noVehQpvMvr.ToString(),5,'0')
                                         + StringUtil.rightPad("",5,'0')
                                         + StringUtil.rightPad(supps[i].LastUpdTs.ToString("yyyy/MM/dd"),10,' ')
                                         + StringUtil.rightPad("",50,' ')
                                         + StringUtil.rightPad("",3,' ')
                                         + StringUtil.rightPad("",1,' ')
                                         + StringUtil.rightPad("",10,' ')
                                         + StringUtil.leftPad("", 339, ' '));
                            txnCount++;

                            // These mileage rows belong to this one supplement, unlike the
                            // fleet-wide mileage used for the 005 rows.
                            MileageDto[] reqMileageDtos = _mileageDao.getMileageFor(fleetDto.AccountNbr, fleetDto.FleetNbr, fleetDto.FltExpYear, fleetDto.FltExpMonth, supps[i].SuppNbr);

                            // This maps each jurisdiction with positive mileage in this supplement
                            // to the id of its 007 row. The 008 loop uses it both as a filter and
                            // as the link value. Add throws if a jurisdiction appears twice.
                            Dictionary<string, string> appJurIds = new Dictionary<string, string>();

                            for (int j = 0; j < reqMileageDtos.Length; j++)
                            {
                                // A jurisdiction with zero mileage gets no 007 row and no entry in
                                // appJurIds. As a result, its vehicle fees are skipped by the 008
                                // loop below.
                                if (reqMileageDtos[j].MileageNumber>0)
                                {
                                    int appJurId = _mcsIrOnaudRequestDao.getAuditAppJurId();
                                    appJurIds.Add(reqMileageDtos[j].Jur, appJurId.ToString());
                                    string countryCode ="";

                                    countryCode = AppUtil.getCountryCode(reqMileageDtos[j].Jur);
                                    // The one-character country field is "1" for jurisdictions
                                    // AppUtil.getCountryCode maps to "CA" and "2" for all others.
                                    if(countryCode == "CA")
                                    {
                                        countryCode = "1";
                                    }
                                    else
                                    {
                                        countryCode = "2";
                                    }

                                    //get FleetAnnuallyBegDt and FleetAnnuallyEndDt based on fleet exp mm/ccyy
                                    string FleetAnnuallyBegDt = "";
                                    string FleetAnnuallyEndDt = "";

                                    // The annual window runs July 1 to June 30 and is picked from
                                    // the month after expiry. For expiry month 3 of year Y, the
                                    // next month is 4 (9 or less), which gives July 1 of Y-2 to
                                    // June 30 of Y-1. For expiry month 10, the next month is 11,
                                    // which gives July 1 of Y-1 to June 30 of Y. For month 12,
                                    // AddMonths rolls into year Y+1 with month 1, which also gives
                                    // July 1 of Y-1 to June 30 of Y.
                                    DateTime currentdate = new DateTime((int)fleetDto.FltExpYear, (int)fleetDto.FltExpMonth, 1);

                                    DateTime fleetExpDate = currentdate.AddMonths(1);
                                    

                                    if (fleetExpDate.Month <= 9)
                                    {
                                        FleetAnnuallyBegDt = new DateTime(fleetExpDate.Year - 2, 7, 1).ToString("yyyy/MM/dd");
                                        FleetAnnuallyEndDt = new DateTime(fleetExpDate.Year - 1, 6, 30).ToString("yyyy/MM/dd");
                                    }
                                    else {
                                        FleetAnnuallyBegDt = new DateTime(fleetExpDate.Year - 1, 7, 1).ToString("yyyy/MM/dd");
                                        FleetAnnuallyEndDt = new DateTime(fleetExpDate.Year, 6, 30).ToString("yyyy/MM/dd");
                                    }

                                    string ProRateFlag = "";

                                    // The annual indicator is "N" only for mileage type "N" and
                                    // "Y" for every other type.
                                    string AnnuallyInd = StringUtil.equalsIgnoreCase(reqMileageDtos[j].MileageType, "N") ? "N" : "Y";

                                    // The prorate flag maps E2 to F, E1 or E to E, and A or N to
                                    // A. Any other type leaves it blank, and the field is then
                                    // written as a single space.
                                    if (StringUtil.equalsIgnoreCase(reqMileageDtos[j].MileageType, "E2"))
                                    {
                                        ProRateFlag = "F"; //E2 --> F
                                    }
                                    else if (StringUtil.equalsIgnoreCaseOr(reqMileageDtos[j].MileageType, new string[] { "E1", "E" }))
                                    {
                                        ProRateFlag = "E"; //E1 --> E
                                    }
                                    else if (StringUtil.equalsIgnoreCaseOr(reqMileageDtos[j].MileageType, new string[] { "A", "N" }))
                                    {
                                        ProRateFlag = "A"; //A      --> A 
                                    }

                                    // The percentage is divided by 100, formatted with five
                                    // decimals, and has its point stripped. For example, 45.5
                                    // becomes 0.455, which formats as 0.45500 and ends as 045500,
                                    // while 100 ends as 100000. The best-of-both field is "Y" only
                                    // for mileage type E2.
                                    sw.WriteLine("007"
                                                + StringUtil.leftPad(appJurId.ToString(), 15, '0')
                                                + StringUtil.leftPad(rptId.ToString(), 15, '0')
                                                + StringUtil.leftPad(appSuppId.ToString(), 15, '0')
                                                + StringUtil.rightPad(reqMileageDtos[j].Jur, 2, ' ')
                                                + StringUtil.rightPad(countryCode, 1, ' ')
                                                + StringUtil.rightPad("", 3, ' ') //$$RTNDISTRICT
                                                + StringUtil.rightPad(reqMileageDtos[j].FltExpYear.ToString() + "/" + reqMileageDtos[j].FltExpMonth.ToString("00") + "/01",10,' ')
                                                + StringUtil.leftPad(reqMileageDtos[j].MileageNumber.ToString(), 9, '0')
                                                + StringUtil.rightPad(FleetAnnuallyBegDt, 10, ' ')
                                                + StringUtil.rightPad(FleetAnnuallyEndDt,10,' ')
                                                + StringUtil.rightPad(ProRateFlag, 1, ' ') // $$ProRateFlg
                                                + StringUtil.rightPad(AnnuallyInd, 1, "N") // $$AnnualInd
                                                + StringUtil.leftPad((reqMileageDtos[j].MileagePercentage/100.0M).ToString("0.00000"), 6, '0').Replace(".","")
                                                + StringUtil.rightPad("0", 1, ' ') //$$PctFlg
                                                + StringUtil.rightPad("", 1, ' ') //$$OtherDistrictInd
                                                + StringUtil.rightPad("", 15, '0') //@@UnladenWgtKg
                                                + StringUtil.rightPad(reqMileageDtos[j].LastUpdTs.ToString("yyyy/MM/dd"), 10, ' ')
                                                + StringUtil.rightPad("", 9, '0') //$$OtherRetRin
                                                + StringUtil.rightPad("", 10, ' ') //$$OtherRetJurisDueDt
                                                + StringUtil.rightPad("", 10, ' ') //$$OtherRetLateDt
                                                + StringUtil.rightPad((StringUtil.equalsIgnoreCase(reqMileageDtos[j].MileageType, "E2")) ? "Y":"", 1, ' ') //$$BestOfBoth
                                                + StringUtil.leftPad("", 444, ' '));
                                    txnCount++;
                                }
                            }

                            // These are the vehicle fee rows for this supplement plus three
                            // supplement-level fees fetched by codes RST, 01H and 08H. The
                            // administration fee total is also fetched. A fee code with no row
                            // counts as zero.
                            VehicleFeeDto[] vehicleFeeDtos = _vehicleFeeDao.getDetailsForAudit(fleetDto.AccountNbr, fleetDto.FleetNbr, fleetDto.FltExpYear, fleetDto.FltExpMonth, supps[i].SuppNbr);
                            SuppFeeDto hstDto = _suppFeeDao.getSuppFee(fleetDto.AccountNbr, fleetDto.FleetNbr, fleetDto.FltExpYear, fleetDto.FltExpMonth, supps[i].SuppNbr, "RST");
                            SuppFeeDto rstDto = _suppFeeDao.getSuppFee(fleetDto.AccountNbr, fleetDto.FleetNbr, fleetDto.FltExpYear, fleetDto.FltExpMonth, supps[i].SuppNbr, "01H");
                            SuppFeeDto luxDto = _suppFeeDao.getSuppFee(fleetDto.AccountNbr, fleetDto.FleetNbr, fleetDto.FltExpYear, fleetDto.FltExpMonth, supps[i].SuppNbr, "08H");
                            decimal admFee = _suppFeeDao.getSuppAdmFeeTotal( fleetDto.AccountNbr, fleetDto.FleetNbr, fleetDto.FltExpYear, fleetDto.FltExpMonth, supps[i].SuppNbr);
                            // The three fee amounts are used only as their sum at the next step,
                            // so the variable each code's amount is stored in does not change the
                            // result.
                            double hstAmount = 0;
                            double rstAmount = 0;
                            double luxAmount = 0;
                            if (hstDto == null)
                            {
                                 luxAmount = 0;
                            }
                            else
                            {
                                luxAmount = StringUtil.ConvertToDouble(hstDto.AdmFeeM.ToString());
                            }
                            if (rstDto == null)
                            {
                                 hstAmount = 0;
                            }
                            else
                            {
                                hstAmount = StringUtil.ConvertToDouble(rstDto.AdmFeeM.ToString());
                            }
                            if (luxDto == null)
                            {
                                rstAmount = 0;
                            }
                            else
                            {
                                rstAmount = StringUtil.ConvertToDouble(luxDto.AdmFeeM.ToString());
                            }

                            string fltTransPrc = string.Empty;
                            double hstAmt= hstAmount + rstAmount + luxAmount;
                            // The three coded fees are subtracted from the administration fee
                            // total. This net figure is written unchanged into every regular 008
                            // row of the supplement.
                            admFee = admFee - (decimal)hstAmt;

                            // An 008 row is written only for fee rows whose jurisdiction has a 007
                            // row in this supplement. The appJurIds lookup in the row cannot fail
                            // for those rows.
                            for (int j = 0; j < vehicleFeeDtos.Length; j++)
                            {
                                if (appJurIds.ContainsKey(vehicleFeeDtos[j].Jur))
                                {
                                    int appJurFeeId = _mcsIrOnaudRequestDao.getAuditAppJurFeeId();
                                    double partialHst = 0;
                                    double partialRst = 0;
                                    // The vehicle's own HST and RST supplement fees feed the
                                    // partial tax amounts. Either may be missing, and a missing
                                    // fee counts as zero.
                                    VehicleSuppFeeDto vehicleSuppFeeDto = _vehSupFeeDao.getVehicleSupplementFee(vehicleFeeDtos[j].CarrierAcNbr, vehicleFeeDtos[j].FltNbr, vehicleFeeDtos[j].FltExpCcYy, vehicleFeeDtos[j].FltExpMm, vehicleFeeDtos[j].SupNbr, vehicleFeeDtos[j].VehId, "HST");
                                    VehicleSuppFeeDto vehicleSuppFees = _vehSupFeeDao.getVehicleSupplementFee(vehicleFeeDtos[j].CarrierAcNbr, vehicleFeeDtos[j].FltNbr, vehicleFeeDtos[j].FltExpCcYy, vehicleFeeDtos[j].FltExpMm, vehicleFeeDtos[j].SupNbr, vehicleFeeDtos[j].VehId, "RST");
                                
                                    VehicleSupplementDto vehicleSuppDtos = _vehicleSupplementDao.getVehicleSupplementDetails(vehicleFeeDtos[j].CarrierAcNbr, vehicleFeeDtos[j].FltNbr, vehicleFeeDtos[j].FltExpCcYy, vehicleFeeDtos[j].FltExpMm, vehicleFeeDtos[j].SupNbr, vehicleFeeDtos[j].VehId);
                                    // The purchase location, the flag and the tax amount are reset
                                    // for each fee row. This keeps one vehicle's purchase data
                                    // from carrying into the next row.
                                    string purLoc = string.Empty;
                                    fltTransPrc = string.Empty;
                                    bool isCanadaFlag = false;
                                    double luxRstAmt = 0; 
                                    // The purchase location is taken from the text after the first
                                    // '-' when one is present. Any value containing "PQ" becomes
                                    // "QC", and exactly "OT" becomes "ON" and sets the Canada flag
                                    // passed to calculateHSTRST. For example, a value ending in
                                    // "-OT" yields "ON" with the flag set. The vehicle supplement
                                    // must exist because PurchLoc is read without a check.
                                    if (StringUtil.isNotBlank(vehicleSuppDtos.PurchLoc))
                                    {
                                        if (vehicleSuppDtos.PurchLoc.Contains('-'))
                                        {
                                            purLoc = vehicleSuppDtos.PurchLoc.Split('-')[1];
                                        }
                                        else
                                        {
                                            purLoc = vehicleSuppDtos.PurchLoc;
                                        }

                                        if (StringUtil.containsIgnoreCase(purLoc, "PQ"))
                                        {
                                            purLoc = "QC"; //PQ
                                        }

                                        if (StringUtil.equalsIgnoreCase(purLoc, "OT"))
                                        {
                                            purLoc = "ON"; //OT
                                            isCanadaFlag = true;
                                        }

                                        // The flag is "Y" when the purchase location is one of
                                        // this supplement's mileage jurisdictions and "N"
                                        // otherwise. It stays empty when no purchase location is
                                        // recorded, and then no partial taxes are computed and
                                        // luxRstAmt stays 0.
                                        fltTransPrc = appJurIds.Any(a => StringUtil.equalsIgnoreCase(a.Key, purLoc)) ? "Y" : "N";
                                    }

                                    if (StringUtil.isNotBlank(fltTransPrc))
                                    {
                                        if (vehicleSuppFeeDto == null)
                                        {
                                            partialHst = 0;
                                        }
                                        else
                                        {
                                            partialHst = calculateHSTRST(StringUtil.ConvertToDouble(vehicleSuppFeeDto.AdmFeeM.ToString()), isCanadaFlag);
                                        }

                                        if (vehicleSuppFees == null)
                                        {
                                            partialRst = 0;
                                        }
                                        else
                                        {
                                            partialRst = calculateHSTRST(StringUtil.ConvertToDouble(vehicleSuppFees.AdmFeeM.ToString()), isCanadaFlag);
                                        }

                                        // The partial taxes go onto the regular row only when the
                                        // fee row's jurisdiction is the purchase location itself.
                                        // On every other row, luxRstAmt stays 0.
                                        if (StringUtil.equalsIgnoreCase(purLoc, vehicleFeeDtos[j].Jur))
                                        {
                                            luxRstAmt = partialHst + partialRst;
                                        }
                                    }

                                    // The administration fee waived total is fetched for each fee
                                    // row and fills the other-credit field. The extra row below
                                    // reuses it as well.
                                    string whattoget = getCountryCode(vehicleFeeDtos[j].Jur);
                                    decimal admFeeWaivedTotal = _suppFeeDao.getSuppAdmFeeWaivedTotal(
                                            vehicleFeeDtos[j].CarrierAcNbr, vehicleFeeDtos[j].FltNbr, vehicleFeeDtos[j].FltExpCcYy, vehicleFeeDtos[j].FltExpMm, vehicleFeeDtos[j].SupNbr
                                            );
                                    // Money fields use a sign followed by 13 integer digits and 2
                                    // decimals, and the point is then removed, leaving 16
                                    // characters. For example, 12.5 formats as +0000000000012.50
                                    // and is written as +000000000001250. The taxable and fee-due
                                    // fields both carry IrpFeeM.
                                    sw.WriteLine("008"
                                        + StringUtil.leftPad(appJurFeeId.ToString(), 15, '0')
                                        + StringUtil.leftPad(rptId.ToString(), 15, '0')
                                        + StringUtil.leftPad(appSuppId.ToString(), 15, '0')
                                        + StringUtil.leftPad(appJurIds[vehicleFeeDtos[j].Jur].ToString(),15,'0')
                                        + StringUtil.rightPad(vehicleFeeDtos[j].Jur, 2, ' ')
                                        + StringUtil.rightPad(whattoget, 1, ' ')
                                        + StringUtil.leftPad(vehicleFeeDtos[j].IrpFeeM.ToString("+0000000000000.00;-0000000000000.00"),16,'0').Replace(".","") //$$JurisTaxableAmt
                                        + StringUtil.leftPad(vehicleFeeDtos[j].IrpFeeM.ToString("+0000000000000.00;-0000000000000.00"),16,'0').Replace(".","") //$$FeeDueM
                                        + StringUtil.leftPad(admFee.ToString("+0000000000000.00;-0000000000000.00"),16,'0').Replace(".","")
                                        + StringUtil.leftPad(luxRstAmt.ToString("+0000000000000.00;-0000000000000.00"), 16, '0').Replace(".", "")
                                        + StringUtil.leftPad(vehicleFeeDtos[j].CreditM.ToString("+0000000000000.00;-0000000000000.00"),16,'0').Replace(".","") //$$CreditM
                                        + StringUtil.leftPad("0",16,'0') //$$CreditDirectM
                                        + StringUtil.leftPad("0", 16, '0') //$$CreditOtherDistrictM
                                        + StringUtil.leftPad("0", 16, '0') //$$CreditEstimateM
                                        + StringUtil.leftPad(admFeeWaivedTotal.ToString("+0000000000000.00;-0000000000000.00"), 16, '0').Replace(".", "") //$$CreditOtherM
                                        + StringUtil.leftPad("0", 16, '0') //$$CreditOtherAuthorityM
                                        + StringUtil.rightPad("", 20, ' ') //$$CreditOtherAuthorAllowDesc
                                        + StringUtil.rightPad("", 20, ' ') //$$CreditOtherDesc
                                        + StringUtil.rightPad(vehicleFeeDtos[j].LastUpdTs.ToString("yyyy/MM/dd"),10,' ')
                                        + StringUtil.leftPad("0", 16, '0') //$$CreditPriorFleetM
                                        + StringUtil.leftPad("0", 16, '0') //$$CreditPermitPriorFleetM
                                        + StringUtil.leftPad("0", 16, '0') //$$CreditToapplyM
                                        + StringUtil.leftPad("", 278, ' '));
                                    // When the purchase location is not a mileage jurisdiction,
                                    // every row that reaches this point has a jurisdiction in
                                    // appJurIds. The regular row therefore wrote a zero tax
                                    // amount. This branch writes one extra 008 row for the
                                    // purchase location instead. It is written on the fee row
                                    // whose jurisdiction equals the key Last() returns from
                                    // appJurIds. The row has a zero jurisdiction link, zero fees,
                                    // the partial taxes of this vehicle, and the same waived
                                    // total.
                                    if(fltTransPrc == "N" && StringUtil.equalsIgnoreCase(appJurIds.Last().Key, vehicleFeeDtos[j].Jur))
                                    {
                                        whattoget = getCountryCode(purLoc);
                                        appJurFeeId = _mcsIrOnaudRequestDao.getAuditAppJurFeeId();
                                        luxRstAmt = partialHst + partialRst;
                                        txnCount++;
                                        sw.WriteLine("008"
                                                 + StringUtil.leftPad(appJurFeeId.ToString(), 15, '0')
                                                 + StringUtil.leftPad(rptId.ToString(), 15, '0')
                                                 + StringUtil.leftPad(appSuppId.ToString(), 15, '0')
                                                 + StringUtil.leftPad(0.ToString(), 15, '0')
                                                 + StringUtil.rightPad(purLoc.Trim(), 2, ' ')
                                                 + StringUtil.rightPad(whattoget, 1, ' ')
                                                 + StringUtil.leftPad(0.ToString("+0000000000000.00;-0000000000000.00"), 16, '0').Replace(".", "") //$$JurisTaxableAmt
                                                 + StringUtil.leftPad(0.ToString("+0000000000000.00;-0000000000000.00"), 16, '0').Replace(".", "") //$$FeeDueM
                                                 + StringUtil.leftPad(0.ToString("+0000000000000.00;-0000000000000.00"), 16, '0').Replace(".", "")
                                                 + StringUtil.leftPad(luxRstAmt.ToString("+0000000000000.00;-0000000000000.00"), 16, '0').Replace(".", "")
                                                 + StringUtil.leftPad(0.ToString("+0000000000000.00;-0000000000000.00"), 16, '0').Replace(".", "") //$$CreditM
                                                 + StringUtil.leftPad("0", 16, '0') //$$CreditDirectM
                                                 + StringUtil.leftPad("0", 16, '0') //$$CreditOtherDistrictM
                                                 + StringUtil.leftPad("0", 16, '0') //$$CreditEstimateM
                                                 + StringUtil.leftPad(admFeeWaivedTotal.ToString("+0000000000000.00;-0000000000000.00"), 16, '0').Replace(".", "") //$$CreditOtherM
                                                 + StringUtil.leftPad("0", 16, '0') //$$CreditOtherAuthorityM
                                                 + StringUtil.rightPad("", 20, ' ') //$$CreditOtherAuthorAllowDesc
                                                 + StringUtil.rightPad("", 20, ' ') //$$CreditOtherDesc
                                                 + StringUtil.rightPad(vehicleFeeDtos[j].LastUpdTs.ToString("yyyy/MM/dd"), 10, ' ')
                                                 + StringUtil.leftPad("0", 16, '0') //$$CreditPriorFleetM
                                                 + StringUtil.leftPad("0", 16, '0') //$$CreditPermitPriorFleetM
                                                 + StringUtil.leftPad("0", 16, '0') //$$CreditToapplyM
                                                 + StringUtil.leftPad("", 278, ' '));
                                    }
                                    // This counts the regular 008 row. The extra row is counted
                                    // separately inside the branch above.
                                    txnCount++;
                                }
                            }


                            // One 009 row is written per registration in this supplement.
                            RegistrantDto[] regDtos = _iVehicleQueryService.fetchRegDetails( fleetDto.AccountNbr, fleetDto.FleetNbr, fleetDto.FltExpYear, fleetDto.FltExpMonth, supps[i].SuppNbr);

                            for(int j=0; j < regDtos.Length; j++)
                            {
                                // Each registration gets a new vehicle-row id. It also needs a
                                // weight group present in WeightGroupIds, a vehicle record and a
                                // vehicle supplement record, because all three are dereferenced
                                // without checks.
                                int appVehID = _mcsIrOnaudRequestDao.getAuditApplicationVehId();
                                string noOfDays = "";
                                McsIrRegOwnerAddrDto pysicalAddress = _iMcsIrRegOwnerAddrQueryService.getMcsIrRegAddrDto("P",regDtos[j].RegID);

                                

                                string pysicalAdr ="";
                              

                                if (pysicalAddress != null)
                                {
                                    if (StringUtil.isNotBlank(pysicalAddress.AddrLine1))
                                        pysicalAdr = pysicalAdr + pysicalAddress.AddrLine1;
                                    if(StringUtil.isNotBlank(pysicalAddress.City))
                                        pysicalAdr = pysicalAdr + ", "+pysicalAddress.City;
                                    if (StringUtil.isNotBlank(pysicalAddress.Jur))
                                        pysicalAdr = pysicalAdr +", "+ pysicalAddress.Jur;
                                    if (StringUtil.isNotBlank(pysicalAddress.Country))
                                        pysicalAdr = pysicalAdr + ", "+ pysicalAddress.Country;
                                }
                                // The day count of the expiry month becomes the two-digit day of
                                // the expiry date at the end of the 009 row. For example, month 2
                                // of a leap year yields 29.
                                noOfDays = AppUtil.getNoOfDaysForMonth(regDtos[j].FltExpMm,regDtos[j].FlExpCcYy).ToString("00");

                                VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(regDtos[j].VehicleID);
                                VehicleSupplementDto vehicleSupplementDto = _iVehicleQueryService.fetchVehicleSupplementDetails(regDtos[j].AccountNo,regDtos[j].FleetNo, regDtos[j].FlExpCcYy, regDtos[j].FltExpMm, regDtos[j].SupNo, vehicleDto.VehicleID);
                                string plateTansType = "";

                                string stickerPlateNbr = "";
                                // The sticker plate number is filled only when the supplement
                                // state indicator is "C"; otherwise it is written as spaces.
                                if (StringUtil.equalsIgnoreCase(supps[i].SuppStateInd, "C"))
                                {
                                    stickerPlateNbr = regDtos[j].PlateNbr;
                                }

                                // The plate transaction type comes from the AuditVehicleTxnType
                                // table keyed by service type. An unknown service type gives an
                                // empty two-character field.
                                plateTansType = Utility.Standard.Util.Constants.AuditVehicleTxnType.ContainsKey(vehicleSupplementDto.SrvcTypeInd) ? Utility.Standard.Util.Constants.AuditVehicleTxnType[vehicleSupplementDto.SrvcTypeInd] :string.Empty;

                                // The insurance policy number is cut to its first 15 characters to
                                // fit the fixed field. A null policy number would throw on Length.
                                string insurancePolicyNo = regDtos[j].InsurancePolicyNo.Length > 15 ? regDtos[j].InsurancePolicyNo.Substring(0,15): regDtos[j].InsurancePolicyNo;

                                // In the 009 row, DateTime.MinValue dates are written as blanks.
                                // The plate number fills two consecutive fields. A taxable amount
                                // of 1234.5 formats as 001234.50 and becomes 00123450, and a null
                                // amount writes eight zeros. The IFTA number is taken from index 2
                                // for 9 characters only when it has at least 11 characters. The
                                // sticker number is padded and cut to 7 characters.
                                sw.WriteLine("009"
                                    + StringUtil.leftPad(appVehID.ToString(), 15, '0')
                                    + StringUtil.leftPad(rptId.ToString(), 15, '0')
                                    + StringUtil.leftPad(appSuppId.ToString(), 15, '0')
                                    + StringUtil.leftPad("", 15, '0') //@@MileagePeriodId
                                    + StringUtil.leftPad("", 4, '0') //$$DisposedMms$$CanadaIndMMYY
                                    + StringUtil.rightPad(vehicleDto.PhoenixVehId.ToString(), 9, ' ')                          
                                    + StringUtil.leftPad(WeightGroupIds[regDtos[j].WeightGroupNo.ToString()].ToString(),15,'0') 
                                    + StringUtil.rightPad(regDtos[j].UnitNo, 10, ' ')
                                    + StringUtil.rightPad(plateTansType,2,' ')
                                    + StringUtil.rightPad(vehicleDto.VIN,17,' ')
                                    + StringUtil.rightPad(regDtos[j].PlateNbr,10,' ')
                                    + StringUtil.rightPad(regDtos[j].PlateNbr, 10, ' ')
                                    + StringUtil.rightPad(regDtos[j].RegIssueDate== DateTime.MinValue? "" :regDtos[j].RegIssueDate.ToString("yyyy/MM/dd"), 10, ' ')
                                    + " 1"
                                    + StringUtil.rightPad("1",1,' ') 
                                    + StringUtil.leftPad(regDtos[j].OwnerRin.ToString(), 9, '0')
                                    + StringUtil.rightPad(regDtos[j].OwnerName, 50, ' ')
                                    + StringUtil.rightPad(pysicalAdr, 100, ' ')
                                    + StringUtil.rightPad(pysicalAddress?.Zip ?? "", 10, ' ')
                                    + StringUtil.rightPad(vehicleDto.BodyStyleInd,2,' ') 
                                    + StringUtil.leftPad(regDtos[j].PurchaseMCad.ToString("00000000"),8,'0')
                                    + StringUtil.leftPad(vehicleSupplementDto.TaxableM==null? "00000000":vehicleSupplementDto.TaxableM.Value.ToString("000000.00").Replace(".",""), 8, '0')
                                    + StringUtil.rightPad(regDtos[j].PurchaseDt== DateTime.MinValue? "" : regDtos[j].PurchaseDt.ToString("yyyy/MM/dd"), 10, ' ')
                                    + StringUtil.leftPad("",8,'0')
                                    + StringUtil.rightPad("",10,' ')
                                    + StringUtil.rightPad(vehicleDto.FuelTypeInd,1,' ')
                                    + StringUtil.leftPad(regDtos[j].FactoryPrice.ToString("000000.00;000000.00").Replace(".",""),8,'0')
                                    + StringUtil.rightPad(regDtos[j].InsuranceComName,50,' ')
                                    + StringUtil.rightPad(insurancePolicyNo, 15, ' ')
                                    + StringUtil.rightPad(regDtos[j].InsuranceExpiryDate==DateTime.MinValue? "" :regDtos[j].InsuranceExpiryDate.ToString("yyyy/MM/dd"), 10, ' ')
                                    + StringUtil.rightPad(regDtos[j].CabCardNbr.ToString(),7,' ') 
                                    + " "
                                    + StringUtil.rightPad(regDtos[j].SSCNbr, 10, ' ')
                                    + StringUtil.rightPad(regDtos[j].SSCDt== DateTime.MinValue? "":regDtos[j].SSCDt.ToString("yyyy/MM/dd"), 10, ' ')
                                    + StringUtil.rightPad(regDtos[j].VICNNbr.ToString(),17,' ')
                                    + StringUtil.rightPad("",10,' ')
                                    + StringUtil.rightPad("",15,' ')
                                    + StringUtil.rightPad(vehicleSupplementDto.LastUpdTs.ToString("yyyy/MM/dd"),10,' ')
                                    + StringUtil.rightPad((StringUtil.isNotBlank(vehicleSupplementDto.HstSalesTypeInd)? vehicleSupplementDto.HstSalesTypeInd.Substring(0,1):""),1,' ')
                                    + StringUtil.rightPad((StringUtil.isNotBlank(regDtos[j].IftaAcctNbr) && regDtos[j].IftaAcctNbr.Length >= 11? regDtos[j].IftaAcctNbr.Substring(2,9):""),9,' ')
                                    + " "
                                    + StringUtil.rightPad(regDtos[j].SSCNbr == null? "" :StringUtil.rightPad(regDtos[j].SSCNbr,7, ' ').Substring(0,7),7,' ')
                                    + StringUtil.rightPad(regDtos[j].SSCDt==DateTime.MinValue? "" : regDtos[j].SSCDt.ToString("yyyy/MM/dd"),10,' ')
                                    +StringUtil.rightPad(stickerPlateNbr,10,' ')
                                    + StringUtil.rightPad("",5,' ')
                                    + StringUtil.rightPad(regDtos[j].StickerIssueDt== DateTime.MinValue? "" : regDtos[j].StickerIssueDt.ToString("yyyy/MM/dd"),10,' ')
                                    + StringUtil.rightPad(regDtos[j].FlExpCcYy.ToString()+"/"+ regDtos[j].FltExpMm.ToString("00") +"/"+ noOfDays,10,' ')
                                    + StringUtil.rightPad(regDtos[j].StkrNbr,7,' ').Substring(0,7)); 
                                // This counts the 009 row.
                                txnCount++;
                            }
                        }
                    }
                    else
                    {
                        // The unmatched request is logged with its account, three-digit fleet
                        // number and expiry. No rows are written for it.
                        batchResponse.Info.AppendLine("Record not Found for Account Number : " + mcsIrOnaudRequestDtos[x].AccountNbr.ToString() + " Fleet No : " + mcsIrOnaudRequestDtos[x].FlNbr.ToString("000") + " Expiry Year : " + mcsIrOnaudRequestDtos[x].ExpCcyy.ToString() + " Expiry Month : " + mcsIrOnaudRequestDtos[x].ExpMm.ToString());
                        TotalCount = TotalCount + 1;
                    }
                }


                // The trailer count covers the header and every data row but not the trailer
                // itself. For example, a header plus three data rows gives 000000004.
                sw.WriteLine("999 "
                           + StringUtil.leftPad(txnCount.ToString(), 9, '0')
                           + StringUtil.rightPad("MOF AUDIT DETAIL FILE", 23, ' ')
                           + StringUtil.leftPad("", 530, ' '));
                // The control line records the run number, the same result id as the header, and
                // the row count including the trailer, which is txnCount plus one. In the example
                // above, that is 000000005.
                sw.WriteLine(StringUtil.rightPad("JOBCTL", 6, ' ')
                            + StringUtil.rightPad("MOFDETLS-CTL.txt", 30, ' ')
                            + StringUtil.leftPad(runNbr.ToString(), 9, '0')
                            + StringUtil.leftPad(auditResultId.ToString(), 9, '0')
                            + StringUtil.leftPad((txnCount+1).ToString(), 9, '0'));



                sw.Close();
                }


                // Both copies overwrite any existing file of the same name. They run only after
                // writing completes, so a failure while writing leaves both output folders without
                // a copy.
                File.Copy(filepath, mofFileNameBeyondCompare, true);
                File.Copy(filepath, mofFileNameGoAnywhere, true);
            }
            catch (Exception e)
            {
                // Any failure from writing, a lookup or a copy is logged as fatal and rethrown
                // with the method name prefixed to its message.
                Applogger.fatal("Exception in AuditCommandService.generateMOFFile():" + e.Message, e);
                throw new Exception("Exception in AuditCommandService.generateMOFFile():" + e.Message, e);
            }
            // The exit message is logged only on success, because the catch always rethrows.
            Applogger.debug("Exiting AuditCommandService.generateMOFFile()");
        }
    }
}
