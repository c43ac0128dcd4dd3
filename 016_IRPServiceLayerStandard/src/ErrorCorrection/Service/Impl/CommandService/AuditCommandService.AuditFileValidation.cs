/*
 * Validates the fixed-width lines of an audit result file one at a time and builds audit records
 * from them. validateAuditProcessFiles reads the seven-character action code at the start of each
 * line and updates running counters that the caller holds through ref parameters between lines.
 * For detail actions it hands the parsed account, case, fleet expiry and fleet number to
 * validateAuditMOFResultFile, which checks them against fleet, audit and audit-fee data through
 * the DAOs. Each problem is reported twice, as text in batchResponse.Info and as an entry in the
 * shared AppErrors, and some are also written as audit-control rows. getIrpAccountNbr maps the
 * account field, and getMcsIrAuditsDto turns a line into an McsIrAuditsDto using the same column
 * positions.
 */
using IRPDataLayer.Standard.dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPUICOutbound.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService
{
    public partial class AuditCommandService : IAuditCommandService
    {
        #region Queries

        /// <summary>
        /// Handles one input line. closeCount, jurisCount, trailCount, count and trailRecordCount
        /// live with the caller, so lines must be passed in file order for the trailer and
        /// jurisdiction checks to compare the right totals; linenbr is used only to label messages.
        /// </summary>
        public void validateAuditProcessFiles(string line, AppErrors error, ref int closeCount, ref int jurisCount, ref int trailCount, ref int count,ref int trailRecordCount, int linenbr, ref BatchResponse batchResponse)
        {
            try
            {
                int legacyNbr = 0;
                int fleetNumber = 0;
                int fleetExpiryYear = 0;
                int fleetExpiryMonth = 0;
                int caseNumber = 0;
                DateTime processDate = DateTime.MinValue;

                // Every line is counted before its action is looked at, including the trailer
                // itself, so the trailer comparison further down sees a total that includes the
                // trailer line.
                count = count + 1;
                // Columns 0 to 6 hold the action code. A line shorter than seven characters makes
                // Substring throw, which the catch below wraps and rethrows.
                string auditAction = line.Substring(0, 7);
                int irpAccount = 0;
                int legacyIrpAccount = 0;
                int irpFleetNumber = 0;
                int irpFleetExpiryYear = 0;
                int irpfleetExpiryMonth = 0;
                int irpCaseNumber = 0;


                // The code is trimmed first because "CLOSED" is six characters and arrives with a
                // trailing space in the seven-character field.
                if (StringUtil.equalsIgnoreCaseOr(auditAction.Trim(), new string[] { "RCLOSED", "ERROR90", "CLOSED", "REOPEND", "JURRDTL" }))
                {
                    // Column layout shared by every detail action: account at 17 for 9 characters,
                    // case number at 26 for 7, expiry year at 33 for 4, expiry month at 37 for 2,
                    // fleet number at 39 for 3.
                    legacyNbr = getIrpAccountNbr(line.Substring(17, 9));
                    fleetNumber = (short)StringUtil.ConvertToInt(line.Substring(39, 3));
                    fleetExpiryYear = (short)StringUtil.ConvertToInt(line.Substring(33, 4));
                    fleetExpiryMonth = (short)StringUtil.ConvertToInt(line.Substring(37, 2));
                    caseNumber = StringUtil.ConvertToInt(line.Substring(26, 7));
                    // The ten characters at column 7 are split on '-' and the three parts are
                    // rejoined in reverse order with '/', so "YYYY-MM-DD" becomes "DD/MM/YYYY"
                    // before conversion.
                    processDate = StringUtil.ConvertToDateTime(line.Substring(7, 10).Split('-')[2]+"/"+line.Substring(7, 10).Split('-')[1]+"/"+line.Substring(7, 10).Split('-')[0]);
                    int result = 0;
                    string message = "";
                    // The untrimmed auditAction is passed on; the checks inside compare it only
                    // with seven-letter codes, so the padding of "CLOSED" never matters there.
                    validateAuditMOFResultFile(error, result, message, auditAction, processDate, legacyNbr, fleetNumber, fleetExpiryYear, fleetExpiryMonth, caseNumber, linenbr, line, ref batchResponse);


                }

                // A CLOSED line is counted and checked for an existing closed audit-fee record
                // with the same account, fleet, expiry and case.
                if (StringUtil.equalsIgnoreCase(auditAction.Trim(), "CLOSED"))
                {
                    closeCount++;
                    irpAccount = getIrpAccountNbr(line.Substring(17, 9));
                    irpFleetNumber = (short)StringUtil.ConvertToInt(line.Substring(39, 3));
                    irpFleetExpiryYear = (short)StringUtil.ConvertToInt(line.Substring(33, 4));
                    irpfleetExpiryMonth = (short)StringUtil.ConvertToInt(line.Substring(37, 2));
                    irpCaseNumber = StringUtil.ConvertToInt(line.Substring(26, 7));

                    McsIrAuditfeesDto mcsIrAuditfeesDto = null;
                    List<McsIrAuditfeesDto> mcsIrAuditfeesDtoList = new List<McsIrAuditfeesDto>();
                    // The status filter is passed as a quoted list, the same form as the two-value
                    // "'CLOSED', 'RCLOSED'" used further down.
                    _imcsIrAuditfeesDao.getMcsIrAuditfeesDtoForReOpenRecord(mcsIrAuditfeesDtoList, irpAccount, irpFleetNumber, irpFleetExpiryYear, irpfleetExpiryMonth, irpCaseNumber, "'CLOSED'");

                    // Only the first match is used; finding any match is what reports the account
                    // as already closed.
                    if (mcsIrAuditfeesDtoList.Count > 0)
                    {
                        mcsIrAuditfeesDto = mcsIrAuditfeesDtoList[0];
                    }
                    if (mcsIrAuditfeesDto != null)
                    {
                        McsIrAuditcontrolDto mcsIrAuditcontrolDto = new McsIrAuditcontrolDto();
                        // The control row is filled by getMcsIrAuditcontrolDto and then inserted,
                        // before the IRPAUDIT02 and IRPAUDIT10 messages are recorded.
                        getMcsIrAuditcontrolDto(mcsIrAuditcontrolDto, 0, "A", "ACCOUNT ALREADY CLOSED", irpAccount, irpFleetNumber, irpFleetExpiryYear, irpfleetExpiryMonth, irpCaseNumber, DateTime.Now, "CLOSED");
                        _mcsIrAuditcontrolDao.insertMcsIrAuditcontrolDto(mcsIrAuditcontrolDto);

                        batchResponse.Info.AppendLine(UtilSettings.ErrorMessages("IRPAUDIT02"));
                        batchResponse.Info.AppendLine(String.Format(UtilSettings.ErrorMessages("IRPAUDIT10"), linenbr.ToString(),line));

                        error.addAppError(UtilSettings.ApplicationMessages("IRPAUDIT02"));
                        error.addAppError(UtilSettings.ApplicationMessages("IRPAUDIT10",new string[] { linenbr.ToString(),line }));
                    }

                }

                if (StringUtil.equalsIgnoreCase(auditAction.Trim(), "JURRDTL"))
                {
                    irpAccount = getIrpAccountNbr(line.Substring(17, 9));
                    irpFleetNumber = (short)StringUtil.ConvertToInt(line.Substring(39, 3));
                    irpFleetExpiryYear = (short)StringUtil.ConvertToInt(line.Substring(33, 4));
                    irpfleetExpiryMonth = (short)StringUtil.ConvertToInt(line.Substring(37, 2));
                    irpCaseNumber = StringUtil.ConvertToInt(line.Substring(26, 7));

                    // Jurisdiction lines are counted only while exactly one CLOSED line has been
                    // seen so far; with zero or several closed lines the count stays as it is.
                    if (closeCount == 1)
                    {
                        jurisCount++;
                    }
                    // The fields compared here are read from this same line just above, and the
                    // block runs only while no jurisdiction line has been counted.
                    if (jurisCount == 0
                    && (getIrpAccountNbr(line.Substring(17, 9)) != irpAccount
                        || (short)StringUtil.ConvertToInt(line.Substring(39, 3)) != irpFleetNumber
                        || irpFleetExpiryYear != (short)StringUtil.ConvertToInt(line.Substring(33, 4))
                        || irpfleetExpiryMonth != (short)StringUtil.ConvertToInt(line.Substring(37, 2))
                        || irpCaseNumber != StringUtil.ConvertToInt(line.Substring(26, 7))))
                    {
                        McsIrAuditcontrolDto mcsIrAuditcontrolDto = new McsIrAuditcontrolDto();
                        // Unlike the other branches, the messages are recorded before the control
                        // row is inserted.
                        getMcsIrAuditcontrolDto(mcsIrAuditcontrolDto, 0, "A", "CLOSED RECORD HAS NO JURISDICTIONS", irpAccount, irpFleetNumber, irpFleetExpiryYear, irpfleetExpiryMonth, irpCaseNumber, DateTime.Now, "CLOSED");
                        batchResponse.Info.AppendLine(UtilSettings.ErrorMessages("IRPAUDIT12"));
                        error.addAppError(UtilSettings.ApplicationMessages("IRPAUDIT12"));
                        _mcsIrAuditcontrolDao.insertMcsIrAuditcontrolDto(mcsIrAuditcontrolDto);
                    }
                }

                // The trailer holds the expected record count at column 8 for 9 characters.
                if (StringUtil.equalsIgnoreCase(auditAction.Trim(), "TRAILER"))
                {
                    trailCount++;
                    trailRecordCount = (short)StringUtil.ConvertToInt(line.Substring(8, 9));
                    // A second or later trailer is logged as out of sequence but still goes
                    // through the count check below.
                    if (trailCount > 1)
                    {
                        McsIrAuditcontrolDto mcsIrAuditcontrolDto = new McsIrAuditcontrolDto();
                        getMcsIrAuditcontrolDto(mcsIrAuditcontrolDto, 0, "A", "TRAILER RECORD OUT OF SEQUENCE", 0, 0, 0, 0, 0, DateTime.MinValue, "");
                        batchResponse.Info.AppendLine(UtilSettings.ErrorMessages("IRPAUDIT13"));
                        error.addAppError(UtilSettings.ApplicationMessages("IRPAUDIT13"));
                        _mcsIrAuditcontrolDao.insertMcsIrAuditcontrolDto(mcsIrAuditcontrolDto);
                    }
                    // Example: four detail lines and then the trailer give count 4 at the trailer,
                    // so the trailer must carry 4 to pass; no other line types are checked against
                    // this total.
                    if (trailRecordCount != count)
                    {
                        McsIrAuditcontrolDto mcsIrAuditcontrolDto = new McsIrAuditcontrolDto();
                        getMcsIrAuditcontrolDto(mcsIrAuditcontrolDto, 0, "A", "FILE RECORD COUNT DOES NOT MATCH MOF COUNT", 0, 0, 0, 0, 0, DateTime.MinValue, "");
                        batchResponse.Info.AppendLine(UtilSettings.ErrorMessages("IRPAUDIT14"));
                        error.addAppError(UtilSettings.ApplicationMessages("IRPAUDIT14"));
                        _mcsIrAuditcontrolDao.insertMcsIrAuditcontrolDto(mcsIrAuditcontrolDto);

                    }
                }

            }
            catch (Exception e)
            {
                // Any failure, such as a short line in a Substring call, is logged as fatal and
                // rethrown wrapped with the original as its inner exception, so the caller's
                // processing of the file stops at that line.
                Applogger.fatal("Exception in AuditServiceImpl.validateAuditProcessFiles():" + e);
                throw new System.Exception("Exception in AuditServiceImpl.validateAuditProcessFiles():" + e.Message, e);
            }
        }

        /// <summary>
        /// Checks one detail line against stored data in four stages. The first stage always runs;
        /// each later stage runs only while AppUtil.extractErrors(error) returns null, so whatever
        /// is already in error, from this call or from the caller, decides whether later checks
        /// run. Messages land both in batchResponse.Info and in error.
        /// </summary>
        public void validateAuditMOFResultFile(AppErrors error, int result, string message, string auditAction, DateTime processDate, int Irpaccount, int Fleetnumber, int Fleetexpiryyear, int Fleetexpirymonth, int Casenumber,int linenbr, string line, ref BatchResponse batchResponse)
        {

            // The fleet key values are narrowed to short for the fleet lookup; the values come
            // from 2- to 4-digit fields.
            FleetDto fleetDto = _fleetDao.fetchFleet(Irpaccount, (short)Fleetnumber, (short)Fleetexpiryyear, (short)Fleetexpirymonth);


            // A missing fleet is reported as IRPAUDIT01, together with IRPAUDIT10, which carries
            // the line number and the raw line.
            if (fleetDto==null)
            {
                batchResponse.Info.AppendLine(UtilSettings.ErrorMessages("IRPAUDIT01"));
                batchResponse.Info.AppendLine(String.Format(UtilSettings.ErrorMessages("IRPAUDIT10"), linenbr.ToString(), line));

                //Either the account number does not exist in 
                //the IRP or the vehicle is non existent, log an error and continue processing.
                error.addAppError(UtilSettings.ApplicationMessages("IRPAUDIT01"));
                error.addAppError(UtilSettings.ApplicationMessages("IRPAUDIT10", new string[] { linenbr.ToString(), line })); 
            }
            


            if (AppUtil.extractErrors(error) == null)
            {
                // REOPEND and JURRDTL both need an earlier CLOSED or RCLOSED audit-fee record for
                // the same key.
                if (StringUtil.equalsIgnoreCaseOr(auditAction , new string[] { "REOPEND", "JURRDTL" }))
                {
                    List<McsIrAuditfeesDto> mcsIrAuditfeesDtoList = new List<McsIrAuditfeesDto>();
                    _imcsIrAuditfeesDao.getMcsIrAuditfeesDtoForReOpenRecord(mcsIrAuditfeesDtoList, Irpaccount, Fleetnumber, Fleetexpiryyear, Fleetexpirymonth, Casenumber, "'CLOSED', 'RCLOSED'");
                    if (StringUtil.equalsIgnoreCase(auditAction, "REOPEND"))
                    {
                        //MULTI-CLOSED

                        if (mcsIrAuditfeesDtoList.Count > 1)
                        {
                            // More than one closed record for a REOPEND is reported as IRPAUDIT05;
                            // this cannot coincide with the empty-list case below.
                            error.addAppError(UtilSettings.ApplicationMessages("IRPAUDIT05"));
                            batchResponse.Info.AppendLine(UtilSettings.ErrorMessages("IRPAUDIT05"));
                            batchResponse.Info.AppendLine(String.Format(UtilSettings.ErrorMessages("IRPAUDIT10"), linenbr.ToString(), line));
                            error.addAppError(UtilSettings.ApplicationMessages("IRPAUDIT10", new string[] { linenbr.ToString(), line }));      
                        }

                    }
                    // An empty result is reported as IRPAUDIT03 for REOPEND and IRPAUDIT04 for
                    // JURRDTL.
                    if (mcsIrAuditfeesDtoList.Count == 0)
                    {
                        if (StringUtil.equalsIgnoreCase(auditAction, "REOPEND"))
                        {
                            batchResponse.Info.AppendLine(UtilSettings.ErrorMessages("IRPAUDIT03"));
                            batchResponse.Info.AppendLine(String.Format(UtilSettings.ErrorMessages("IRPAUDIT10"), linenbr.ToString(), line));

                            error.addAppError(UtilSettings.ApplicationMessages("IRPAUDIT03"));

                            error.addAppError(UtilSettings.ApplicationMessages("IRPAUDIT10", new string[] { linenbr.ToString(), line }));
                        }
                        else
                        {
                            batchResponse.Info.AppendLine(UtilSettings.ErrorMessages("IRPAUDIT04"));
                            batchResponse.Info.AppendLine(String.Format(UtilSettings.ErrorMessages("IRPAUDIT10"), linenbr.ToString(), line));
                            error.addAppError(UtilSettings.ApplicationMessages("IRPAUDIT04"));

                            error.addAppError(UtilSettings.ApplicationMessages("IRPAUDIT10", new string[] { linenbr.ToString(), line }));
                        }

                    }

                    // For JURRDTL the jurisdiction check runs even when IRPAUDIT04 was just
                    // recorded, because it sits inside the same stage rather than behind a new
                    // error check.
                    if (StringUtil.equalsIgnoreCase(auditAction, "JURRDTL"))
                    {
                        // The two characters at column 46 are the jurisdiction code; a count above
                        // zero reports IRPAUDIT11 with that code in the message.
                        int count = _imcsIrAuditjurisdictionsDao.getMcsIrAuditfeesDtoAndAuditRecord(Irpaccount, Fleetnumber, Fleetexpiryyear, Fleetexpirymonth, Casenumber, line.Substring(46, 2).ToString());
                        if (count > 0)
                        {
                            batchResponse.Info.AppendLine(String.Format(UtilSettings.ErrorMessages("IRPAUDIT11"), line.Substring(46, 2).ToString()));
                            batchResponse.Info.AppendLine(String.Format(UtilSettings.ErrorMessages("IRPAUDIT10"), linenbr.ToString(), line));
                            error.addAppError(UtilSettings.ApplicationMessages("IRPAUDIT11", new string[] { line.Substring(46, 2).ToString() }));
                            error.addAppError(UtilSettings.ApplicationMessages("IRPAUDIT10", new string[] { linenbr.ToString(), line }));
                        }
                    }

                }

            }
            if (AppUtil.extractErrors(error) == null)
            {
                // RCLOSED requires exactly the opposite history: at most one REOPEND record and an
                // existing audit-fee record.
                if (StringUtil.equalsIgnoreCase(auditAction, "RCLOSED"))
                {
                    McsIrAuditfeesDto mcsIrAuditfeesDto = null;
                    List<McsIrAuditfeesDto> mcsIrAuditfeesDtoList = new List<McsIrAuditfeesDto>();
                    _imcsIrAuditfeesDao.getMcsIrAuditfeesDtoForReOpenRecord(mcsIrAuditfeesDtoList, Irpaccount, Fleetnumber, Fleetexpiryyear, Fleetexpirymonth, Casenumber, "'REOPEND'");
                    // Two or more REOPEND records give IRPAUDIT08.
                    if (mcsIrAuditfeesDtoList.Count > 1)
                    {
                        batchResponse.Info.AppendLine(UtilSettings.ErrorMessages("IRPAUDIT08"));
                        batchResponse.Info.AppendLine(String.Format(UtilSettings.ErrorMessages("IRPAUDIT10"), linenbr.ToString(), line));
                        error.addAppError(UtilSettings.ApplicationMessages("IRPAUDIT08"));
                        error.addAppError(UtilSettings.ApplicationMessages("IRPAUDIT10", new string[] { linenbr.ToString(), line }));
                    }


                    // The lookup returns a count and also sets mcsIrAuditfeesDto through ref. A
                    // zero count gives IRPAUDIT09 and a null record gives IRPAUDIT06, so both can
                    // be reported for the same line.
                    int count = _imcsIrAuditfeesDao.getMcsIrAuditfeesDtoAndAuditRecord(ref mcsIrAuditfeesDto, Irpaccount, Fleetnumber, Fleetexpiryyear, Fleetexpirymonth, Casenumber);
                    if (count == 0)
                    {
                        batchResponse.Info.AppendLine(UtilSettings.ErrorMessages("IRPAUDIT09"));
                        batchResponse.Info.AppendLine(String.Format(UtilSettings.ErrorMessages("IRPAUDIT10"), linenbr.ToString(), line));
                        error.addAppError(UtilSettings.ApplicationMessages("IRPAUDIT09"));
                        error.addAppError(UtilSettings.ApplicationMessages("IRPAUDIT10", new string[] { linenbr.ToString(), line }));
                    }
                    if (mcsIrAuditfeesDto == null)
                    {
                        if (StringUtil.equalsIgnoreCase(auditAction, "RCLOSED"))
                        {
                            batchResponse.Info.AppendLine(UtilSettings.ErrorMessages("IRPAUDIT06"));
                            batchResponse.Info.AppendLine(String.Format(UtilSettings.ErrorMessages("IRPAUDIT10"), linenbr.ToString(), line));
                            error.addAppError(UtilSettings.ApplicationMessages("IRPAUDIT06"));
                            error.addAppError(UtilSettings.ApplicationMessages("IRPAUDIT10", new string[] { linenbr.ToString(), line }));
                        }

                    }
                }
            }

            if (AppUtil.extractErrors(error) == null)
            {
                // ERROR90 decides between checking the account lock and checking the action of the
                // existing fee record.
                if(StringUtil.equalsIgnoreCase(auditAction, "ERROR90"))
                {
                    McsIrAuditfeesDto mcsIrAuditfeesDto = null;
                    List<McsIrAuditsDto> mcsIrAuditsDtoList = new List<McsIrAuditsDto>();
                    // The key fields are read again from the line and overwrite the parameters;
                    // they use the same columns the caller used.
                    Irpaccount = getIrpAccountNbr(line.Substring(17, 9));
                    Fleetnumber = (short)StringUtil.ConvertToInt(line.Substring(39, 3));
                    Fleetexpiryyear = (short)StringUtil.ConvertToInt(line.Substring(33, 4));
                    Fleetexpirymonth = (short)StringUtil.ConvertToInt(line.Substring(37, 2));
                    Casenumber = StringUtil.ConvertToInt(line.Substring(26, 7));
                    _imcsIrAuditsDao.getMcsIrAuditsDtobyAccNbrFlnbrFlExpmtnyrCashNbr(mcsIrAuditsDtoList, Irpaccount, Fleetnumber, Fleetexpiryyear, Fleetexpirymonth, Casenumber);
                    int assessCount =  _imcsIrAuditfeesDao.getMcsIrAuditfeesDtoAndAuditRecord(ref mcsIrAuditfeesDto, Irpaccount, Fleetnumber, Fleetexpiryyear, Fleetexpirymonth, Casenumber);
                    // Nothing is reported when no fee record exists and the audit lookup returns
                    // zero or several rows. When the fee record is null, the list must have
                    // exactly one row, which is what makes reading element 0 below possible.
                    if(mcsIrAuditsDtoList.Count == 1||mcsIrAuditfeesDto!=null)
                    {
                        if (mcsIrAuditfeesDto == null)
                        {
                            AccountDto accountDto = new AccountDto();
                            accountDto = _iAccountQueryService.fetchAccount(mcsIrAuditsDtoList[0].Irpaccount);
                            // Only an account with both lock flags set to "Y" and status "L" is
                            // reported, as IRPAUDIT17.
                            if (accountDto.AuditLockF == "Y" && accountDto.AcLockF == "Y" && accountDto.AcStatusInd == "L")
                            {
                                batchResponse.Info.AppendLine(UtilSettings.ErrorMessages("IRPAUDIT17"));
                                batchResponse.Info.AppendLine(String.Format(UtilSettings.ErrorMessages("IRPAUDIT10"), linenbr.ToString(), line));
                                error.addAppError(UtilSettings.ApplicationMessages("IRPAUDIT17"));
                                error.addAppError(UtilSettings.ApplicationMessages("IRPAUDIT10", new string[] { linenbr.ToString(), line }));
                            }

                        }
                        else
                        {
                            // An existing fee record whose action is neither REOPEND nor CLOSED is
                            // reported as IRPAUDIT07.
                            if (!StringUtil.equalsIgnoreCaseOr(mcsIrAuditfeesDto.Auditaction , new string[] { "REOPEND", "CLOSED" }))
                            {
                                batchResponse.Info.AppendLine(UtilSettings.ErrorMessages("IRPAUDIT07"));
                                batchResponse.Info.AppendLine(String.Format(UtilSettings.ErrorMessages("IRPAUDIT10"), linenbr.ToString(), line));
                                error.addAppError(UtilSettings.ApplicationMessages("IRPAUDIT07"));
                                error.addAppError(UtilSettings.ApplicationMessages("IRPAUDIT10", new string[] { linenbr.ToString(), line }));
                            }

                        }




                    }

                }

            }
           


        }

        /// <summary>
        /// Converts the account field to an int. When the Audit_Legacy_Check setting is "Y", that
        /// number is treated as a legacy account number and replaced by the value returned from the
        /// customer query service; otherwise it is returned unchanged. Callers invoke it several
        /// times per line, so with the setting on the service is called each time.
        /// </summary>
        public int getIrpAccountNbr(string accountNo)
        {
            int irpAccountNbr = StringUtil.ConvertToInt(accountNo);
            string legacyCheck = UtilSettings.Audit_Legacy_Check;

            if (StringUtil.equalsIgnoreCase(legacyCheck, "Y"))
            {
                

                    //Call UIC Service to retrieve irp account Nbr for corresponding legacy account Nbr.
                    //If succesful ,Assign irpAccountNbr to irp account Nbr retrieved.
                    irpAccountNbr = _iEntCustomerQueryService.getIrpAccountNbr(irpAccountNbr);
            }
            return irpAccountNbr;
        }

        /// <summary>
        /// Fills the DTO passed in with values parsed from the line and returns that same instance.
        /// Field positions match validateAuditProcessFiles, and the account goes through
        /// getIrpAccountNbr, so the fleet lookup uses the mapped number.
        /// </summary>
        public McsIrAuditsDto getMcsIrAuditsDto(ref McsIrAuditsDto mcsIrAuditsDto, string line)
        {
            mcsIrAuditsDto.Id = 0;
            mcsIrAuditsDto.Irpaccount = getIrpAccountNbr(line.Substring(17, 9));
            mcsIrAuditsDto.Fleetnumber = (short)StringUtil.ConvertToInt(line.Substring(39, 3));
            mcsIrAuditsDto.Fleetexpiryyear = (short)StringUtil.ConvertToInt(line.Substring(33, 4));
            mcsIrAuditsDto.Fleetexpirymonth = (short)StringUtil.ConvertToInt(line.Substring(37, 2));
            mcsIrAuditsDto.Casenumber = StringUtil.ConvertToInt(line.Substring(26, 7));
            mcsIrAuditsDto.ProcessDate = StringUtil.ConvertToDateTime(line.Substring(7, 10).Split('-')[2]+"/" + line.Substring(7, 10).Split('-')[1]+"/"+line.Substring(7, 10).Split('-')[0]);
            FleetDto fleetDto = _fleetDao.fetchFleet(mcsIrAuditsDto.Irpaccount, mcsIrAuditsDto.Fleetnumber, mcsIrAuditsDto.Fleetexpiryyear, mcsIrAuditsDto.Fleetexpirymonth);
            // When the fleet exists, Rin and the registration year come from it; otherwise they
            // are set to a single space and 0. Regid is 0 in both cases.
            if (fleetDto != null)
            {
                mcsIrAuditsDto.Regid = 0;
                mcsIrAuditsDto.Rin = fleetDto.FlCvor.ToString();
                mcsIrAuditsDto.Registrationyear = fleetDto.FltEffDate.Year;
            }
            else
            {
                mcsIrAuditsDto.Regid = 0;
                mcsIrAuditsDto.Rin = " ";
                mcsIrAuditsDto.Registrationyear = 0;
            }
            mcsIrAuditsDto.Lastchangedate = DateTime.Now;



            // Actions other than CLOSED and ERROR90 get blank address and detail fields,
            // assessment number 0, the current time as completion date and payment status 1.
            // CLOSED and ERROR90 lines skip this block, so those fields keep whatever the DTO
            // already held.
            if (!StringUtil.equalsIgnoreCaseOr(line.Substring(0, 7).Trim() ,new string[] { "CLOSED", "ERROR90" }))
            {
                mcsIrAuditsDto.Assessmentnumber = 0;
                mcsIrAuditsDto.Auditcompletedate = DateTime.Now;
                mcsIrAuditsDto.Legalname = "";
                mcsIrAuditsDto.Vehapportioned = 0;
                mcsIrAuditsDto.Auditperiod = "";
                mcsIrAuditsDto.Addressline1 = "";
                mcsIrAuditsDto.Addressline2 = "";
                mcsIrAuditsDto.City = "";
                mcsIrAuditsDto.Provincestate = "";
                mcsIrAuditsDto.Postalzipcode = "";
                mcsIrAuditsDto.Country = "";
                mcsIrAuditsDto.Paymentstatus = 1;
            }
            // For the two skipped actions only the payment status is set: 0 for CLOSED and 1 for
            // ERROR90.
            if (StringUtil.equalsIgnoreCaseOr(line.Substring(0, 7).Trim(), new string[] { "CLOSED", "ERROR90" }))
            {
                if (StringUtil.equalsIgnoreCase(line.Substring(0, 7).Trim(), "CLOSED"))
                {
                    mcsIrAuditsDto.Paymentstatus = 0;
                }
                else
                {
                    mcsIrAuditsDto.Paymentstatus = 1;
                }
            }

                // With the legacy setting on, the unmapped account number from the line is kept in
                // LegacyIrpNbr next to the mapped one; with it off, LegacyIrpNbr is 0.
                if (StringUtil.equalsIgnoreCase(UtilSettings.Audit_Legacy_Check, "Y"))
            {
                mcsIrAuditsDto.LegacyIrpNbr = StringUtil.ConvertToInt(line.Substring(17, 9));
            }
            else
            {
                mcsIrAuditsDto.LegacyIrpNbr = 0;
            }


            return mcsIrAuditsDto;
        }
        #endregion

    }
}
