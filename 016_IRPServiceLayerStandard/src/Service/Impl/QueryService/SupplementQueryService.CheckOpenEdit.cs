/*
 * Decides whether a new supplement may be opened on a fleet, and collects each finding into one
 * AppErrors collection instead of throwing. checkOpenEdit reads the account, fleet and function
 * code from the session. It may ask the UIC connector for CVOR data and grade the reply with
 * validateCVORStatus, and it runs USDOT and customer checks when configuration flags are "Y". It
 * then tests the requested effective date against the fetched supplement, the fleet expiry and
 * earlier supplements, and runs each open earlier supplement through an EditParser action matrix.
 * The validateForVehicleSuspensionInMCS overloads fold every VIN whose registrant status is "SUS"
 * into one comma-separated message.
 */
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Util.IRP;
using Constants = Utility.Standard.Util.Constants;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using static Utility.Standard.Util.Constants;
using System.Xml.Linq;
using Microsoft.AspNetCore.Hosting;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class SupplementQueryService : ISupplementQueryService
    {
        /// <summary>
        /// This method perform editcheck for supplement.
        /// </summary>
        /// <param name="irpSessionContext"></param>
        /// <returns> An AppErrors collection holding any validations errors encountered</returns>

        public AppErrors checkOpenEdit(SessionContext irpSessionContext, string path, string baseJuris, DateTime suppEffDt)
        {
            int accountId = Convert.ToInt32(irpSessionContext.getAccountNumber());
            AppErrors appErrors = new AppErrors();
            string operationLevel = "";
            string irpFunction = irpSessionContext.getIrpFunction();
            if (irpSessionContext.getOperationLevel() != null)
                operationLevel = irpSessionContext.getOperationLevel().Trim();
            // The account number, fleet number and expiry month come straight from the session,
            // and every DAO lookup below uses them. Only the expiry year is chosen later, per
            // function.
            int acctNbr = irpSessionContext.getAccountNumber();
            short flNbr = irpSessionContext.getFleetNumber();
            short flExpMo = irpSessionContext.getFleetExpMm();
            // flExpYr stays 0 until the try block sets it. After that it is the year passed to
            // every later fleet, vehicle and supplement lookup; the first fetchFleet call is the
            // only lookup that does not use it.
            short flExpYr = 0;


            try
            {


                // RWC, RNC and REI work against the session's old fleet expiry year; every other
                // function uses the current one. For example, a renewal with an old year one lower
                // than the current year makes the supplement searches below read the older fleet
                // year.
                if (StringUtil.equalsIgnoreCaseOr(irpFunction, "RWC", "RNC") || StringUtil.equalsIgnoreCase(irpFunction, "REI"))
                {

                    flExpYr = irpSessionContext.getOldFleetExpCcYy();
                }
                else
                {

                    flExpYr = irpSessionContext.getFleetExpCcYy();
                }

                AppErrors cviewAppErrors = new AppErrors();
                // This label is passed as the first AppError argument for the date errors and as
                // the transaction name to EditParser, which ties these messages and the matrix
                // lookup to supplements.
                string transaction = "supplement";
                //To check if the CVOR number is available in Client account
                //And also throw an override message , when CVOR is suspended or in terminated status
                FleetDto fleet = _fleetDao.fetchFleet(acctNbr, flNbr, irpSessionContext.getFleetExpCcYy(), flExpMo);
                // The CVOR lookup runs only when this fleet exists and has a positive CVOR number.
                // It reads the fleet with the session's current expiry year, so for RWC, RNC and
                // REI it can look at a different fleet year than the checks that follow.
                if (fleet != null && fleet.FlCvor > 0)
                {
                    // Added below code to do cvor validation only for IRP-Supplement 
                    if (irpSessionContext.IrpFunction != "CFN")
                    {
                        UICInput input = null;
                        UICOutput output = null;
                        // The request sends the fleet's CVOR number as rin, an empty dl and the
                        // overridable message type. UICInput names the interface, the user and the
                        // GetCvorInfo operation, and the connector service runs the call using the
                        // session.
                        GetCvorInfoRequest getcvorinfoRequest = new GetCvorInfoRequest();
                        getcvorinfoRequest.rin=fleet.FlCvor;
                        getcvorinfoRequest.dl="";
                        getcvorinfoRequest.messageType=Constants.MessageType.ERROR_OVERRIDABLE;
                        input = new UICInput { ParameterDto = getcvorinfoRequest, InterfaceName = "VELLENOService", UNAME=irpSessionContext.UserId,OperationName="GetCvorInfo"};
                        output = _iUICConnectorQueryService.execute(input, irpSessionContext);

                        if (output != null)
                        {

                            if (output.AppErrors != null)
                            {
                                // Connector-side findings are copied only when at least one of the
                                // error, message or overridable-error extractions is non-null, so
                                // an AppErrors object with nothing in those categories adds
                                // nothing.
                                if (AppUtil.extractErrors(output.AppErrors) != null || AppUtil.extractMessages(output.AppErrors) != null || AppUtil.extractOverridableErrors(output.AppErrors) != null)
                                {
                                    appErrors.addAppErrors(output.AppErrors, true);
                                }
                            }
                            // The LcsCvorDto created here is replaced by the response when the
                            // connector returns one. With no response, no CVOR status check runs
                            // at all.
                            LcsCvorDto lcsCvorDto = new LcsCvorDto();
                            if (output.ResponseDto != null)
                            {
                                // The response object is cast directly, so a response of another
                                // type raises InvalidCastException. The outer catch logs it and
                                // rethrows it wrapped.
                                lcsCvorDto = (LcsCvorDto)output.ResponseDto;
                                if (lcsCvorDto != null)
                                {
                                    MessageType messageType = MessageType.ERROR_OVERRIDABLE;
                                    if (!irpSessionContext.IrpFunction.Equals("CFN"))
                                    {
                                        messageType = MessageType.ERROR_OVERRIDABLE;
                                    }
                                    else if (irpSessionContext.IrpFunction.Equals("CFN"))
                                    {
                                        messageType = MessageType.ERROR;
                                    }
                                    // The message type decides how validateCVORStatus reports a
                                    // bad CVOR: as an overridable error or as a blocking error.
                                    // The false argument labels the number as the fleet CVOR
                                    // rather than the client CVOR.
                                    appErrors.addAppErrors(validateCVORStatus(lcsCvorDto, messageType, false));
                                }
                                else
                                {
                                    appErrors.addAppError(new Utility.Standard.Util.AppError(string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPCVOR02))));
                                    appErrors.addAppError(new Utility.Standard.Util.AppError(string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPACC36))));
                                }
                            }
                        }
                    }
                }

                // Vehicle-level USDOT validation runs only for RWC, RNC and AJU, and only when at
                // least one of the two validation flags is "Y". Both flags are compared without
                // regard to case.
                if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), "RWC", "RNC", "AJU"))
                {
                    // Either CViewValidationCheckFlag or PrismValidationCheckFlag enables this
                    // block.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.CViewValidationCheckFlag, "Y") || StringUtil.equalsIgnoreCase(Constants.UtilSettings.PrismValidationCheckFlag, "Y"))
                    {
                        // Active vehicles are read with flExpYr, so renewals check the vehicles of
                        // the fleet year chosen above.
                        FleetVehicleDto[] fleetVehicle = _fleetVehicleDao.fetchActiveVehicle(acctNbr, flNbr, flExpYr, flExpMo);
                        List<FleetVehicleDto> fleetVehicleDao = new List<FleetVehicleDto>();
                        fleetVehicleDao.AddRange(fleetVehicle);
                        // The USDOT results go into cviewAppErrors before they are merged. The
                        // customer check further down reads that collection to decide whether it
                        // runs at all.
                        cviewAppErrors.addAppErrors(_iIRPCViewQueryService.validateForUsdot(fleetVehicleDao, "V", "IRP", irpSessionContext.OfficeId, irpSessionContext));
                        appErrors.addAppErrors(cviewAppErrors);

                        // NON CVIEW VIN CHECK
                        appErrors.addAppErrors(validateForVehicleSuspensionInMCS(fleetVehicle));
                    }




                }

                // This reads supplement number 0 under flExpYr. The reinstatement check at the end
                // of the method treats number 0 as the original supplement, and the date checks
                // below compare against this one.
                SupplementDto suppDto = _supplementDao.getSupplement(acctNbr, flNbr, flExpYr, flExpMo, 0);
                // The fleet is fetched again with flExpYr, replacing the one used for CVOR.
                // fleetExpDate is built from its year, month and day at midnight, and it bounds
                // the effective date below.
                fleet = _fleetDao.fetchFleet(acctNbr, flNbr, flExpYr, flExpMo);
                DateTime fleetExpDate = new DateTime(fleet.getFltExpYear(), fleet.getFltExpMonth(), fleet.getFltExpDay());

                if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), "AVE", "AXV", "CVF", "CVN", "DEV", "AJU", "CWT", "CFF", "CFN", "VRE", "REI", "RTG", "RCC", "CMB", "XFF", "VCV", "EOD", "EOU", "AUD", "RWC", "RNC"))
                {
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.CViewValidationCheckFlag, "Y") || StringUtil.equalsIgnoreCase(Constants.UtilSettings.PrismValidationCheckFlag, "Y"))
                    {
                        // The customer-level USDOT/TIN check runs only when the vehicle USDOT step
                        // put no errors and no messages into cviewAppErrors. This avoids a second
                        // round of findings once vehicle checks have already flagged something.
                        if (AppUtil.extractErrors(cviewAppErrors) == null && AppUtil.extractMessages(cviewAppErrors) == null)
                        {
                            appErrors.addAppErrors(_iCViewQueryService.validateCustomerInCViewOrPrism(fleet.getUsdotNbr(), fleet.getTinNbr(), "F", "IRP", irpSessionContext.OfficeId, irpSessionContext));
                        }
                    }
                }
                // The date checks are skipped for RWC, RNC, REI, EOD, EOU and SFN. AUD skips only
                // the inner date comparisons and still gets the REI-type check.
                if (!StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), "RWC", "RNC", "REI", "EOD", "EOU","SFN"))
                {
                    if (!StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AUD"))
                    {
                     
                            //JIRA 055766 - Fails Back to 1 SUPP for fleet created 31 Aug 2020 even if there is 0 SUPP
                            bool allowedSuppDt = false;
                            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), "AVE") && allowedSuppDt)
                             {
                                if (fleet != null && suppEffDt.Date < new DateTime(fleet.getFltExpYear(), fleet.getFltExpMonth(), 1).AddMonths(-18))
                                {                                   
                                    appErrors.addAppError(new Utility.Standard.Util.AppError(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPSUPP39)));
                                }
                            }
                            else
                            {
                                // The requested date must not come before the fetched supplement's
                                // effective date, and both sides are compared by .Date. For
                                // example, a date five days before that supplement's date adds
                                // IRPSUPP14 with code 00020.
                                if (suppDto != null && suppEffDt.Date < suppDto.getSuppEffDate().Date)
                                {
                                    AppError err = new AppError(transaction, Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPSUPP14), "00020");
                                    appErrors.addAppError(err);
                                }
                            }
                            // suppEffDt is compared with its time of day against fleetExpDate at
                            // midnight. A value on the expiry day itself passes only when its time
                            // is exactly midnight; a value of 10:00 on that day compares greater
                            // and adds IRPSUPP15 with code 00030.
                            if (suppDto != null && suppEffDt.CompareTo(fleetExpDate) > 0)
                            {
                                AppError err = new AppError(transaction, Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPSUPP15), "00030");
                                appErrors.addAppError(err);
                            }
                        
                    }

                    // A fetched supplement whose trimmed type is REI blocks the new supplement
                    // with IRPSUPP18. The same message is reused by the "N" matrix action.
                    if (suppDto != null && suppDto.getSuppTypeInd().Trim() == "REI")
                    {
                        appErrors.addAppError(new Utility.Standard.Util.AppError(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPSUPP18)));
                    }
                }

                //Added condition to check the validity status for Acount and Fleet.
                if (!StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), "SFN", "AUD"))
                {
                    // This is the only early return. It fires when any blocking error is present
                    // in appErrors, not only one from CheckStatus. An earlier non-overridable CVOR
                    // or USDOT error therefore also stops the method before the matrix checks run.
                    appErrors.addAppErrors(CheckStatus(irpSessionContext));
                    if (AppUtil.extractErrors(appErrors) != null)
                    {
                        return appErrors;
                    }
                }
                if (irpSessionContext.IsFRPFleet && StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AJU"))
                {
                    // An FRP fleet cannot take an AJU supplement. The message is added by its text
                    // alone, without a key or code.
                    appErrors.addAppError(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPSUPP62));
                }

                string suppWorkTypeInd = "";
                string suppWorkTypeStat = "";

                // suppNbr is the number the DAO gives for a new supplement. It is passed to
                // searchPreviousSupplements and is one side of each vehicle-overlap count in the
                // matrix loop.
                short suppNbr = _supplementDao.getNewSupplementNbr(acctNbr, flNbr, flExpYr, flExpMo);

                // The base jurisdiction is upper-cased before the parser is built, so callers may
                // pass it in any case. A null value throws and is wrapped by the outer catch.
                EditParser parser = new EditParser(transaction, baseJuris.ToUpper(), path);
                SupplementDto[] suppDtoArry = _supplementDao.searchPreviousSupplements(acctNbr, flNbr, flExpYr, flExpMo, suppNbr);
                ArrayList arrList = new ArrayList();

                

                // The first pass over earlier supplements raises date warnings and gathers
                // candidates for the matrix. Null entries are skipped, and the loop condition also
                // handles a null array by running zero times.
                for (int i = 0; (suppDtoArry != null && i < suppDtoArry.Length); i++)
                {
                    SupplementDto supp = suppDtoArry[i];
                    // Handle empty supplements
                    if (supp == null)
                        continue;

                    // The warning is skipped when no date was given (MinValue) and for VCV and
                    // AVE. It runs before the state filter, so closed and R-state supplements can
                    // also trigger it. For example, supplement 3 dated after suppEffDt yields an
                    // overridable "SUPP EFF DATE OVER" warning naming number 3 and its date.
                    if (suppEffDt != DateTime.MinValue && !StringUtil.equalsIgnoreCase(irpFunction, "VCV") && !StringUtil.equalsIgnoreCase(irpFunction, "AVE") && suppEffDt.CompareTo(supp.getSuppEffDate().Date) < 0)
                    {
                        appErrors.addAppError(new Utility.Standard.Util.AppError("SUPP EFF DATE OVER", string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPSUPP45), supp.getSuppNbr(), StringUtil.DateToString(supp.getSuppEffDate())), true, true, (irpSessionContext.IsInternal)));
                    }

                    // Supplements in state C or R, compared trimmed and without regard to case,
                    // take no part in the matrix checks.
                    if (StringUtil.equalsIgnoreCaseOr(StringUtil.trim(supp.getSuppStateInd()), "C", "R"))
                        continue;


                    //Saves the supp. records into Array list.
                    arrList.Add(supp);
                }

                // Checks whether vehicles are being added to the new Supplement, using data from supplements with open statuses.
                if (arrList != null)
                {
                    // Each remaining supplement is matched by its type against the current
                    // function to get an action letter. The first supplement that sets returnOut
                    // false ends the loop, so this pass adds at most one blocking message. A null
                    // letter, or a letter with no branch, lets the supplement pass.
                    for (int i = 0; (arrList != null && i < arrList.Count); i++)
                    {
                        string matrixTran = null;
                        Boolean returnOut = true;

                        SupplementDto supp = (SupplementDto)arrList[i];
                        if (supp != null)
                        {
                            suppWorkTypeInd = supp.getSuppTypeInd();
                            suppWorkTypeStat = supp.getSuppStateInd();
                            // matrixTran stays null for a null entry, and a null letter falls
                            // through every branch that tests for null first.
                            matrixTran = parser.getMatrixAction(irpFunction, suppWorkTypeInd);
                        }

                       

                        if (matrixTran != null && StringUtil.equalsIgnoreCase(matrixTran, "P"))
                        {
                            if (StringUtil.equalsIgnoreCase(suppWorkTypeStat, "O") || StringUtil.equalsIgnoreCase(suppWorkTypeStat, "I") || (StringUtil.equalsIgnoreCase(suppWorkTypeStat, "F")))
                            {
                                AppError err = null;
                                if (irpFunction == "EOD" || irpFunction == "EOU")
                                {
                                    err = new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPERRCORR67), supp.getSuppNbr(), suppWorkTypeInd, suppWorkTypeStat));
                                }
                                else if (irpFunction == "AUD")
                                {
                                    err = new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPERRCORR68), supp.getSuppNbr(), suppWorkTypeInd, suppWorkTypeStat));
                                }
                                else
                                {
                                    err = new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPERRCORR33), supp.getSuppNbr(), suppWorkTypeInd, suppWorkTypeStat));
                                }

                                if (err != null) appErrors.addAppError(err);
                                returnOut = false;

                            }

                        }
                        else if (matrixTran != null && StringUtil.equalsIgnoreCase(matrixTran, "I"))
                        {
                            if (StringUtil.equalsIgnoreCase(suppWorkTypeStat, "O") || StringUtil.equalsIgnoreCase(suppWorkTypeStat, "F"))
                            {
                                AppError err = new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPSUPP17), supp.getSuppNbr(), suppWorkTypeInd, suppWorkTypeStat));
                                appErrors.addAppError(err);

                                returnOut = false;
                            }
                        }
                        else if (matrixTran != null && StringUtil.equalsIgnoreCase(matrixTran, "V"))
                        {
                            // For "V" the overlap count is fetched even when the earlier
                            // supplement is in state P, but only a non-P supplement sharing at
                            // least one vehicle with the new supplement number blocks.
                            int vehcnt = _vehicleSupplementDao.fetchVehicleExistInBothSupplement(acctNbr, flNbr, flExpYr, flExpMo, suppNbr, supp.getSuppNbr());

                            if (!StringUtil.equalsIgnoreCase(suppWorkTypeStat, "P"))
                            {
                                if (vehcnt > 0)
                                {
                                    // The vehicle count is appended directly after the formatted
                                    // text with no separator. For example, supplement 2 with 3
                                    // shared vehicles yields the IRPSUPP25 text for 2 followed
                                    // immediately by "3".
                                    AppError err = new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPSUPP25), supp.getSuppNbr().ToString()) + vehcnt.ToString());
                                    appErrors.addAppError(err);
                                    returnOut = false;
                                }

                            }

                        }
                        else if (matrixTran != null && StringUtil.equalsIgnoreCase(matrixTran, "Y"))
                        {
                            // "Y" and "X" let the supplement pass whatever its state, and the loop
                            // moves on to the next one.
                            returnOut = true;
                        }
                        else if (matrixTran != null && StringUtil.equalsIgnoreCase(matrixTran, "X"))
                        {
                            returnOut = true;
                        }
                        else if (matrixTran != null && StringUtil.equalsIgnoreCase(matrixTran, "N"))
                        {
                            // "N" blocks every state except P, using IRPSUPP18 with code 00010.
                            if (!StringUtil.equalsIgnoreCase(suppWorkTypeStat, "P"))
                            {
                                AppError err = new AppError("", Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPSUPP18), "00010");
                                appErrors.addAppError(err);
                                returnOut = false;
                            }
                        }
                        else if (StringUtil.equalsIgnoreCase(matrixTran, "R"))
                        {

                            // "R" blocks only an open (O) supplement, and the error carries
                            // "payment" as its first argument.
                            if (StringUtil.equalsIgnoreCase(suppWorkTypeStat, "O"))
                            {
                                AppError err = new AppError("payment", Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPSUPP19), "00010");
                                appErrors.addAppError(err);
                                returnOut = false;
                            }
                        }
                        else if (StringUtil.equalsIgnoreCase(matrixTran, "B"))
                        {

                            // For Apply/Cancel/Select/Retrieve surcharge on Accept supp 2 with partial supp
                            if (irpFunction == "AJU" || irpFunction == "CFF" || irpFunction == "SFN" || irpFunction == "RWC" || irpFunction == "CFN")
                            {
                                if (StringUtil.equalsIgnoreCase(suppWorkTypeStat, "O") || StringUtil.equalsIgnoreCase(suppWorkTypeStat, "I") || StringUtil.equalsIgnoreCase(suppWorkTypeStat, "P"))
                                {
                                    AppError err = new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPPAY20), supp.SuppNbr, supp.SuppTypeInd), true);
                                    returnOut = false;
                                    appErrors.addAppError(err);
                                }
                            }
                        }
                        // RENEWAL GROSS ADJUSTMENT  -  NO VEHICLES
                        else if (StringUtil.equalsIgnoreCase(matrixTran, "Q"))
                        {
                            // For Apply/Cancel/Select/Retrieve surcharge on Accept supp 2 with partial supp
                            if (irpFunction == "AJU" || irpFunction == "CFF" || irpFunction == "SFN" || irpFunction == "RWC" || irpFunction == "CFN")
                            {
                                int vehcnt = _vehicleSupplementDao.fetchVehicleExistInBothSupplement(acctNbr, flNbr, flExpYr, flExpMo, suppNbr, supp.getSuppNbr());
                                if (StringUtil.equalsIgnoreCase(suppWorkTypeStat, "O") || StringUtil.equalsIgnoreCase(suppWorkTypeStat, "I"))
                                {
                                    if (vehcnt > 0)
                                    {

                                        AppError err = new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPPAY23)), true);
                                        returnOut = false;
                                        appErrors.addAppError(err);
                                    }
                                }
                            }
                        }

                        // Stopping here keeps the result to the first conflicting supplement.
                        // Later supplements are not examined once one blocks.
                        if (!returnOut)
                        {
                            break;
                        }


                    }

                }

                // When the configured base jurisdiction is MO, functions other than RWC, REI, AAC,
                // AFL and VCV cannot use an effective date too far in the past.
                if (!StringUtil.equalsIgnoreCaseOr(irpSessionContext.IrpFunction, "RWC", "REI", "AAC", "AFL", "VCV"))
                {
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                    {
                        // pastDt keeps the current time of day. With a 30-day setting, a date at
                        // midnight exactly 30 days back is earlier than pastDt and fails; a date
                        // 29 days back passes.
                        DateTime pastDt = DateTime.Now.AddDays(-Constants.IrpSettings.SuppEffeAllowDaysPast);
                        if (suppEffDt < pastDt)
                        {
                            AppError err = new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPSUPP53), Constants.IrpSettings.SuppEffeAllowDaysPast));
                            appErrors.addAppError(err);
                        }
                    }
                }

                /// prevent from resetting the original supplement effective date on REIN transactions
                if (StringUtil.equalsIgnoreCase(irpFunction, "AVE") &&
                    StringUtil.equalsIgnoreCase(irpSessionContext.Action, "VEHICLE REINSTATEMENT"))
                {
                    // The original supplement is taken from the earlier-supplement search as the
                    // entry numbered 0. A null array becomes an empty list, so the check is then
                    // skipped.
                    List<SupplementDto> suppList = suppDtoArry != null ? suppDtoArry.ToList<SupplementDto>() : new List<SupplementDto>();
                    SupplementDto originalSuppDto = suppList.Where(a => a != null && a.SuppNbr == 0).FirstOrDefault();
                    if (originalSuppDto != null && suppEffDt != DateTime.MinValue && suppEffDt.CompareTo(originalSuppDto.getSuppEffDate().Date) != 0)
                    {
                        // This error is added to the session's AppErrors, not to the collection
                        // this method returns. Callers therefore see it only through the session
                        // context.
                        irpSessionContext.AppErrors.addAppError(new Utility.Standard.Util.AppError(string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPSUPP71), suppEffDt.Date.ToString(Constants.DateFormat), (originalSuppDto.getSuppEffDate().Date).ToString(Constants.DateFormat)), false));
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including casts and null dereferences inside the checks, is logged
                // as fatal and rethrown as a new Exception. The method name is prefixed to the
                // message and the original is kept as the inner exception.
                logger.fatal("Entering at SupplementQueryService.checkOpenEdit()" + e.Message);
                throw new Exception("SupplementQueryService:checkOpenEdit() " + e.Message, e);
            }
            finally
            {
            }
            return appErrors;
        }

        /// <summary>
        /// Grades a CVOR record in two steps: first decide whether it is invalid, then word the
        /// message by messageType and by whose CVOR it is. A null record yields only IRPCVOR02. A
        /// valid record, or a message type other than ERROR_NO_OVERRIDE, ERROR or
        /// ERROR_OVERRIDABLE, yields an empty collection.
        /// </summary>
        private AppErrors validateCVORStatus(LcsCvorDto lcsCvorDto, MessageType messageType, bool isItAccountCVOR)
        {
            AppErrors appErrors = new AppErrors();
            bool invalidCVOR = false;
            if (lcsCvorDto != null)
            {
                // A status of N, E, C or T (trimmed, any case) makes the record invalid. Only when
                // the status is not one of those does a non-blank sanction description or a
                // trimmed safety rating of exactly "UN" also make it invalid.
                if (lcsCvorDto.CvorStatus != null && StringUtil.equalsIgnoreCaseOr(lcsCvorDto.CvorStatus.Trim(), "N", "E", "C", "T"))
                {
                    invalidCVOR = true;
                }
                // Added lcsCvorDto.SanctionDesc.Trim()!="" to show override message if SanctionDesc is not blank or null
                else if (StringUtil.isNotBlank(lcsCvorDto.SanctionDesc) || (lcsCvorDto.SafetyRating != null && lcsCvorDto.SafetyRating.Trim().Equals("UN")))
                {
                    invalidCVOR = true;
                }
              
            }
            else
            {
                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPCVOR02)));
            }
            if (invalidCVOR)
            {
                if (lcsCvorDto != null)
                {
                    // All three message types use IRPCVOR01, filled with a client or fleet label
                    // plus the number, the status, the safety rating and the sanction description.
                    // They differ in form: ERROR_NO_OVERRIDE adds the plain string, ERROR adds an
                    // AppError flagged false, and ERROR_OVERRIDABLE adds an "OVERRIDE CVOR" keyed
                    // AppError flagged true, true.
                    if (messageType == MessageType.ERROR_NO_OVERRIDE)
                    {
                        // isItAccountCVOR picks the client CVOR label over the fleet CVOR label.
                        // checkOpenEdit always passes false.
                        if (isItAccountCVOR)
                        {
                            appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPCVOR01), AppResources.lblClientCVOR + " - " + lcsCvorDto.Rin.ToString(), lcsCvorDto.CvorStatus, lcsCvorDto.SafetyRating, lcsCvorDto.SanctionDesc));
                        }
                        else
                        {
                            appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPCVOR01), AppResources.lblFleetCVOR + " - " + lcsCvorDto.Rin.ToString(), lcsCvorDto.CvorStatus, lcsCvorDto.SafetyRating, lcsCvorDto.SanctionDesc));
                        }
                    }
                    else if (messageType == MessageType.ERROR)
                    {
                        if (isItAccountCVOR)
                        {
                            appErrors.addAppError(new Utility.Standard.Util.AppError(string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPCVOR01), AppResources.lblClientCVOR + " - " + lcsCvorDto.Rin.ToString(), lcsCvorDto.CvorStatus, lcsCvorDto.SafetyRating, lcsCvorDto.SanctionDesc), false));
                        }
                        else
                        {
                            appErrors.addAppError(new Utility.Standard.Util.AppError(string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPCVOR01), AppResources.lblFleetCVOR + " - " + lcsCvorDto.Rin.ToString(), lcsCvorDto.CvorStatus, lcsCvorDto.SafetyRating, lcsCvorDto.SanctionDesc), false));
                        }
                    }
                    else if (messageType == MessageType.ERROR_OVERRIDABLE)
                    {
                        if (isItAccountCVOR)
                        {
                            appErrors.addAppError(new Utility.Standard.Util.AppError("OVERRIDE CVOR", string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPCVOR01), AppResources.lblClientCVOR + " - " + lcsCvorDto.Rin.ToString(), lcsCvorDto.CvorStatus, lcsCvorDto.SafetyRating, lcsCvorDto.SanctionDesc), true, true));
                        }
                        else
                        {
                            appErrors.addAppError(new Utility.Standard.Util.AppError("OVERRIDE CVOR", string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPCVOR01), AppResources.lblFleetCVOR + " - " + lcsCvorDto.Rin.ToString(), lcsCvorDto.CvorStatus, lcsCvorDto.SafetyRating, lcsCvorDto.SanctionDesc), true, true));
                        }
                    }
                }
            }
            return appErrors;
        }

        //350169-BEGIN:MCS SUSPEND
        public AppErrors validateForVehicleSuspensionInMCS(FleetVehicleDto[] fleetVehicleDtos)
        {
            // Each fleet vehicle is resolved through its registrant to the vehicle record, and
            // registrants whose status code is "SUS" contribute their VIN. The VINs are joined by
            // trailing commas, and all of them are reported in one IRPVEH238 error flagged false.
            AppErrors appErrors = new AppErrors();
            string vin = "";
            for (int i = 0; i < fleetVehicleDtos.Length; i++)
            {
                // A vehicle whose registrant is not found is skipped, as is one whose vehicle
                // record is not found.
                RegistrantDto regDto = _registrantDao.fetchRegistrantDetails(fleetVehicleDtos[i].RegId);
                //This is used for non cview VIN,.. since registrant holds the mca suspend status
                if (regDto != null)
                {
                    VehicleDto vehicleDto = _vehicleDao.getAllVehicleDetails(regDto.VehicleID);
                    if (vehicleDto != null)
                    {

                        if (StringUtil.equalsIgnoreCaseOr(regDto.RegStsCd, "SUS"))
                        {
                            vin = vin + vehicleDto.VIN.ToString() + ",";
                        }
                    }
                }
            }
            // The string keeps a comma after every VIN, so the final Substring drops only the last
            // one. For example, "A1,B2," becomes "A1,B2" in the message.
            if (vin != "")
            {
                appErrors.addAppError(new Utility.Standard.Util.AppError(string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPVEH238), vin.Substring(0,vin.Length-1)), false));
            }
            return appErrors;
        }
        //350169-END:MCS SUSPEND

        //350169-BEGIN:MCS SUSPEND

        public AppErrors validateForVehicleSuspensionInMCS(VehicleSupplementDto[] vehicleSupplementDtos)
        {

            // Does the same VIN collection for supplement vehicles. The results differ from the
            // fleet overload: they go into IRPVEH239 flagged true, and failures are logged and
            // rethrown wrapped instead of propagating as they are.
            AppErrors appErrors = new AppErrors();
            string vin = "";





            try
            {
                for (int i = 0; i < vehicleSupplementDtos.Length; i++)
                {
                    RegistrantDto regDto = _registrantDao.fetchRegistrantDetails(vehicleSupplementDtos[i].RegId);
                    // The vehicle lookup runs only when a registrant was found. Both records must
                    // be present before the status is tested.
                    VehicleDto vehicleDto = regDto != null ? _vehicleDao.getAllVehicleDetails(regDto.VehicleID) : null;
                    if (regDto != null && vehicleDto != null)
                    {

                        if (StringUtil.equalsIgnoreCaseOr(regDto.RegStsCd, "SUS"))
                        {

                            vin = vin + vehicleDto.VIN.ToString() + ",";
                        }
                    }
                }


                //Changed the appErrors msg generated  from validateForVehicleSuspensionInMCS function to  Comma separated VINs.
                if (vin != "")
                {
                    // The trailing comma after the last VIN is removed before formatting, so a
                    // single suspended VIN "A1," is reported as "A1".
                    appErrors.addAppError(new Utility.Standard.Util.AppError(string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPVEH239), vin.Substring(0, vin.Length - 1)), true));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Entering at SupplementQueryService.validateForVehicleSuspensionInMCS()" + e.Message);
                throw new Exception("SupplementQueryService:validateForVehicleSuspensionInMCS() " + e.Message, e);
            }
            finally
            {
            }
            return appErrors;
        }
        //350169-END:MCS SUSPEND
    }
}
