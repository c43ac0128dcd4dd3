/*
 * Provides the service layer for special-field values on a permit: saving them, reading them back,
 * and validating what the user entered. Reads and single inserts or updates go straight to the
 * special-field value DAO; each failure is logged at fatal level and rethrown wrapped in a new
 * Exception that keeps the original as its inner exception.
 * InsertUpdateMcsPermitSpecialFieldValueDto decides per row whether to insert or update, and
 * writes transaction-log rows as it goes. The validation methods never throw for bad user data;
 * they add messages to the AppErrors collections the caller passes in. validateEdits also runs
 * ruleset checks through the special condition service.
 */
namespace PermitServiceLayer.Service.Impl
{

    using GenServiceLayer.Util;
    using GenUtil.Dto.OO;
    using GenUtil.Dto.OO.Vo;
    using GenUtil.Util;
    using GenUtil.Util.OO;
    using PermitDataLayer.Dao;
    using static PermitGenUtil.Util.SpecConditionConstants.XmlValidation;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Resources;
    using System.Xml.Linq;
using PermitServiceLayer.Util;

    public class PermitSpecialFieldValueServiceImpl : PermitSpecialFieldValueService
    {
        /// <summary>
        /// One logger shared by every instance; all methods log through it.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(PermitSpecialFieldValueServiceImpl));

        /// <summary>
        /// DAO taken from the factory once, in the constructor, and used by the insert, update and
        /// read methods. InsertUpdateMcsPermitSpecialFieldValueDto fetches its own DAO from the
        /// factory on every call instead.
        /// </summary>
        private PermitSpecialFieldValueDao mcsPermitSpecialFieldValueDao;
        /// <summary>
        /// The DAO comes from odowDaoFactory rather than being passed in, so an instance is usable
        /// as soon as it is constructed.
        /// </summary>
        public PermitSpecialFieldValueServiceImpl()
        {
            mcsPermitSpecialFieldValueDao = odowDaoFactory.getPermitSpecialFieldValueDao();
        }

        public void insertMcsPermitSpecialFieldValueDto(McsPermitSpecialFieldValueDto mcsPermitSpecialFieldValueDto)
        {
            logger.debug("Entering McsPermitSpecialFieldValueServiceImpl : insertMcsPermitSpecialFieldValueDto()");
            try
            {
                mcsPermitSpecialFieldValueDao.insertMcsPermitSpecialFieldValueDto(mcsPermitSpecialFieldValueDto);
            }
            catch (Exception e)
            {
                // StringUtil.InvokeMethods dumps the DTO's contents into the log, so the failing
                // row's values can be seen next to the database error.
                logger.fatal("Error in McsPermitSpecialFieldValueServiceImpl : insertMcsPermitSpecialFieldValueDto()" +
                   "-Data[" + StringUtil.InvokeMethods(mcsPermitSpecialFieldValueDto) + "]" + e.Message, e);
                // The wrapper keeps the original exception as InnerException, so callers can still
                // reach the underlying database error.
                throw new Exception("Error in McsPermitSpecialFieldValueServiceImpl:insertMcsPermitSpecialFieldValueDto() " + e.Message, e);
            }
            logger.debug("Exiting McsPermitSpecialFieldValueServiceImpl : insertMcsPermitSpecialFieldValueDto()");

        }

        public void updateMcsPermitSpecialFieldValueDto(McsPermitSpecialFieldValueDto mcsPermitSpecialFieldValueDto)
        {
            logger.debug("Entering McsPermitSpecialFieldValueServiceImpl : updateMcsPermitSpecialFieldValueDto()");
            try
            {
                mcsPermitSpecialFieldValueDao.updateMcsPermitSpecialFieldValueDto(mcsPermitSpecialFieldValueDto);
            }
            catch (Exception e)
            {
                logger.fatal("Error in McsPermitSpecialFieldValueServiceImpl : updateMcsPermitSpecialFieldValueDto()" +
                 "-Data[" + StringUtil.InvokeMethods(mcsPermitSpecialFieldValueDto) + "]" + e.Message, e);
                // The same wrap-and-rethrow as the insert path, so callers see one exception type
                // for both operations.
                throw new Exception("Error in McsPermitSpecialFieldValueServiceImpl:updateMcsPermitSpecialFieldValueDto() " + e.Message, e);
            }
            logger.debug("Exiting McsPermitSpecialFieldValueServiceImpl : updateMcsPermitSpecialFieldValueDto()");
        }

        /// <summary>
        /// This overload passes screen and user-control ids to the DAO, which narrows the rows to
        /// one screen control.
        /// </summary>
        public List<McsPermitSpecialFieldValueDto> getPermitSpecialFieldValueList(Int32 accountNbr, String permitCD, Int16 permitYear, Int32 seqNbr, Int16 suppNbr, Int32 screenid, Int32 usercontrolid, Int16 permitMm)
        {
            logger.debug("Entering in PermitSpecialFieldValueServiceImpl.getPermitSpecialFieldValueList()");
            // This dictionary only feeds the failure log message. The DAO call below takes its
            // arguments directly.
            Dictionary<String, Object> listOfParas = new Dictionary<string, object>();
            listOfParas.Add("accountNbr", accountNbr);
            listOfParas.Add("permitCD", permitCD);
            listOfParas.Add("permitYear", permitYear);
            listOfParas.Add("seqNbr", seqNbr);
            listOfParas.Add("suppNbr", suppNbr);
            listOfParas.Add("permitMm", permitMm);
            // This empty list is replaced by whatever the DAO returns, so the DAO's result is what
            // the caller receives.
            List<McsPermitSpecialFieldValueDto> mcsPermitSpecialFieldValueDtoList = new List<McsPermitSpecialFieldValueDto>();
            try
            {
                mcsPermitSpecialFieldValueDtoList = mcsPermitSpecialFieldValueDao.getPermitSpecialFieldValueList(accountNbr, permitCD, permitYear, seqNbr, suppNbr,screenid, usercontrolid, permitMm);
            }
            catch (Exception exception)
            {
                logger.fatal("Error in PermitSpecialFieldValueServiceImpl.getPermitSpecialFieldValueList()" +
            "-Data[" + StringUtil.GiveStringOfParas(listOfParas) + "]" + exception.Message, exception);
                throw new Exception("Error in PermitSpecialFieldValueServiceImpl.getPermitSpecialFieldValueList()" + exception.Message, exception);
            }
            logger.debug("Ending of PermitSpecialFieldValueServiceImpl.getPermitSpecialFieldValueList()");
            return mcsPermitSpecialFieldValueDtoList;
        }

        /// <summary>
        /// Like the screen-filtered list read, but it also passes permitDefSeqNbr and returns value
        /// objects rather than plain DTOs.
        /// </summary>
        public List<McsPermitSpecialFieldValueDtoVo> getPermitSpecialFieldValueVo(Int32 accountNbr, String permitCD, Int16 permitYear, Int32 seqNbr, Int16 suppNbr, Int32 screenid, Int32 usercontrolid, Int16 permitMm, Int32 permitDefSeqNbr)
        {
            logger.debug("Entering in PermitSpecialFieldValueServiceImpl.getPermitSpecialFieldValueVo()");
            Dictionary<String, Object> listOfParas = new Dictionary<string, object>();
            listOfParas.Add("accountNbr", accountNbr);
            listOfParas.Add("permitCD", permitCD);
            listOfParas.Add("permitYear", permitYear);
            listOfParas.Add("seqNbr", seqNbr);
            listOfParas.Add("suppNbr", suppNbr);
            listOfParas.Add("permitMm", permitMm);
            List<McsPermitSpecialFieldValueDtoVo> mcsPermitSpecialFieldValueDtoList = new List<McsPermitSpecialFieldValueDtoVo>();
            try
            {
                mcsPermitSpecialFieldValueDtoList = mcsPermitSpecialFieldValueDao.getPermitSpecialFieldValueVo
                 (accountNbr, permitCD, permitYear, seqNbr, suppNbr,screenid, usercontrolid, permitMm, permitDefSeqNbr);
            }
            catch (Exception exception)
            {
                logger.fatal("Error in PermitSpecialFieldValueServiceImpl.getPermitSpecialFieldValueVo()" +
            "-Data[" + StringUtil.GiveStringOfParas(listOfParas) + "]" + exception.Message, exception);
                throw new Exception("Error in PermitSpecialFieldValueServiceImpl.getPermitSpecialFieldValueVo()" + exception.Message, exception);
            }
            logger.debug("Ending of PermitSpecialFieldValueServiceImpl.getPermitSpecialFieldValueVo()");
            return mcsPermitSpecialFieldValueDtoList;
        }

        /// <summary>
        /// This overload has no screen or user-control filter. It reads the values for a permit
        /// supplement and month across all screens the DAO covers.
        /// </summary>
        public List<McsPermitSpecialFieldValueDto> getPermitSpecialFieldValueList(Int32 accountNbr, String permitCD, Int16 permitYear, Int32 seqNbr, Int16 suppNbr, Int16 permitMm)
        {
            logger.debug("Entering in PermitSpecialFieldValueServiceImpl.getPermitSpecialFieldValueList()");
            Dictionary<String, Object> listOfParas = new Dictionary<string, object>();
            listOfParas.Add("accountNbr", accountNbr);
            listOfParas.Add("permitCD", permitCD);
            listOfParas.Add("permitYear", permitYear);
            listOfParas.Add("seqNbr", seqNbr);
            listOfParas.Add("suppNbr", suppNbr);
            List<McsPermitSpecialFieldValueDto> mcsPermitSpecialFieldValueDtoList = new List<McsPermitSpecialFieldValueDto>();
            try
            {
                mcsPermitSpecialFieldValueDtoList = mcsPermitSpecialFieldValueDao.getPermitSpecialFieldValueList
                    (accountNbr, permitCD, permitYear, seqNbr, suppNbr, permitMm);
            }
            catch (Exception exception)
            {
                logger.fatal("Error in PermitSpecialFieldValueServiceImpl.getPermitSpecialFieldValueList()" +
            "-Data[" + StringUtil.GiveStringOfParas(listOfParas) + "]" + exception.Message, exception);
                throw new Exception("Error in PermitSpecialFieldValueServiceImpl.getPermitSpecialFieldValueList()"
                    + exception.Message, exception);
            }
            logger.debug("Ending of PermitSpecialFieldValueServiceImpl.getPermitSpecialFieldValueList()");
            return mcsPermitSpecialFieldValueDtoList;
        }

        /// <summary>
        /// Upserts each DTO in turn and records every change in the transaction log under the
        /// session's transaction id. There is no try/catch here, so a DAO or logging exception
        /// propagates straight out. Items earlier in the list will already have been passed to the
        /// DAO by then.
        /// </summary>
        public void InsertUpdateMcsPermitSpecialFieldValueDto(SessionContext context, List<McsPermitSpecialFieldValueDto>
            McsPermitSpecialFieldValueDtos, string programGrpInd)
        {
            TransLog transLog = new TransLog();
            foreach (McsPermitSpecialFieldValueDto mcsPermitSpecialFieldValueDto in McsPermitSpecialFieldValueDtos)
            {
                // The lookup key is account, permit code, year, supplement sequence, supplement
                // number, screen, user control, special field id, row id and month. Two DTOs that
                // differ only in RowId are therefore separate rows.
                McsPermitSpecialFieldValueDto mcsPermitSpecialFieldValueDtoexist =
                    odowDaoFactory.getPermitSpecialFieldValueDao().getPermitSpecialFieldValueDto
                (mcsPermitSpecialFieldValueDto.AccountNbr, mcsPermitSpecialFieldValueDto.PermitCd, mcsPermitSpecialFieldValueDto.PermitCcyy,
                mcsPermitSpecialFieldValueDto.SupSeqNbr, mcsPermitSpecialFieldValueDto.SupNbr, mcsPermitSpecialFieldValueDto.ScreenId, mcsPermitSpecialFieldValueDto.UserControlId,
                mcsPermitSpecialFieldValueDto.SpecialFieldId, mcsPermitSpecialFieldValueDto.RowId,
                mcsPermitSpecialFieldValueDto.PermitMm);
                // No stored row for this key means this is a new value: insert it and log one "I"
                // entry carrying the new row's string under "A".
                if (mcsPermitSpecialFieldValueDtoexist == null)
                {
                    odowDaoFactory.getPermitSpecialFieldValueDao().insertMcsPermitSpecialFieldValueDto(mcsPermitSpecialFieldValueDto);
                    transLog.insertTransLog(context, context.getTransectionId(),
                           DBTablesNames.MCS_PERMIT_SPL_FIELD_VAL, "I",
                           "A", programGrpInd, mcsPermitSpecialFieldValueDto.getString());
                }
                else
                {
                    // A row exists, so it is updated. Two "U" log entries are written: the stored
                    // row's string under "B", then the incoming row's string under "A".
                    odowDaoFactory.getPermitSpecialFieldValueDao().updateMcsPermitSpecialFieldValueDto(mcsPermitSpecialFieldValueDto);

                    transLog.insertTransLog(context, context.getTransectionId(),
                           DBTablesNames.MCS_PERMIT_SPL_FIELD_VAL, "U",
                           "B", programGrpInd, mcsPermitSpecialFieldValueDtoexist.getString());
                    transLog.insertTransLog(context, context.getTransectionId(),
                           DBTablesNames.MCS_PERMIT_SPL_FIELD_VAL, "U",
                           "A", programGrpInd, mcsPermitSpecialFieldValueDto.getString());
                }

            }
        }

        /// <summary>
        /// Entry point for rule-string validation of entered special-field values. Validation
        /// findings go into appErrrs. Only unexpected exceptions (for example a MAXLENGTH that does
        /// not parse as an integer) are logged and rethrown wrapped.
        /// </summary>
        public void ValidatePermitSpecialFieldValueDtoVO(List<PermitSpecialFieldValueDtoVO> permitSpecialFieldValueDtoVOs, AppErrors appErrrs)
        {
            logger.debug("Entering PermitSpecialFieldValueServiceImpl.ValidatePermitSpecialFieldValueDtoVO()");
            try
            {
                // Validate SF fields mention in MCS Perrmit Special Fields validation
                CheckSFValidation(permitSpecialFieldValueDtoVOs, appErrrs);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PermitSpecialFieldValueServiceImpl.ValidatePermitSpecialFieldValueDtoVO():" + exception);
                throw new Exception("Exception in PermitSpecialFieldValueServiceImpl.ValidatePermitSpecialFieldValueDtoVO():" +
                   exception.Message, exception);
            }

            logger.debug("Exiting PermitSpecialFieldValueServiceImpl.ValidatePermitSpecialFieldValueDtoVO()");
        }

        /// <summary>
        /// Each value object carries its own rules in FieldValidations as '#'-separated KEY=VALUE
        /// pairs. For example, "REQUIRED=Y#DATATYPE=N#MINVALUE=1#MAXVALUE=99#MAXLENGTH=2" is parsed
        /// into required="Y", dataType="N", minvalue="1", maxvalue="99" and maxlength="2". Checks
        /// run only after all pairs are read, so the order of pairs does not matter, except
        /// REQUIRED, which is checked while it is being parsed.
        /// </summary>
        private static void CheckSFValidation(List<PermitSpecialFieldValueDtoVO> permitSpecialFieldValueDtoVOs, AppErrors appErrors)
        {
            foreach (PermitSpecialFieldValueDtoVO permitSpecialFieldValueVO in permitSpecialFieldValueDtoVOs)
            {
                // Fields with no rule string are skipped entirely, including the required check.
                if (!StringUtil.isBlank(permitSpecialFieldValueVO.FieldValidations))
                {
                    // These locals are reset for every field, so one field's rules never carry
                    // over to the next.
                    string dataType = String.Empty;
                    string minvalue = String.Empty;
                    string maxvalue = String.Empty;
                    string maxlength = String.Empty;
                    string ismultiline = String.Empty;
                    string required = String.Empty;
                    foreach (string fieldValidataion in permitSpecialFieldValueVO.FieldValidations.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        // key value pairs stored eg datatype=n
                        string[] val = fieldValidataion.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);

                        // Keys are matched case-insensitively through ToUpper, but the values
                        // below are compared case-sensitively; "datatype=n" sets no data type.
                        // Keys not listed fall to default and are ignored.
                        switch (val[0].ToUpper())
                        {
                            // This check runs for every SFType, not just "T", and uses the trimmed
                            // value, so "   " counts as empty.
                            case "REQUIRED":
                                // field is required and field value is empty then required field error
                                if (val[1] == "Y" && permitSpecialFieldValueVO.FieldValue.Trim() == String.Empty)
                                {
                                    // A positive RowId means the field sits in a repeating row.
                                    // The row number goes into the message so the user can find
                                    // it; otherwise the message names only the field.
                                    if (permitSpecialFieldValueVO.RowId > 0)
                                    {
                                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4062",
                                        new string[] { permitSpecialFieldValueVO.DisplayName, permitSpecialFieldValueVO.RowId.ToString() }));
                                    }
                                    else
                                    {
                                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { permitSpecialFieldValueVO.DisplayName }));
                                    }
                                }
                                required = val[1];
                                break;

                            // Only the listed codes are kept. An unknown code leaves dataType
                            // empty, so no type-specific check runs later.
                            case "DATATYPE":
                                if (permitSpecialFieldValueVO.SFType != "T")
                                {
                                    // This continue applies to the loop over the pairs, so for
                                    // non-"T" fields the DATATYPE pair is skipped and dataType
                                    // stays empty.
                                    continue;
                                }
                                if (val[1] == "A")
                                {
                                    dataType = "A";
                                }
                                else if (val[1] == "D")
                                {
                                    dataType = "D";
                                }
                                else if (val[1] == "KG")
                                {
                                    dataType = "KG";
                                }
                                else if (val[1] == "MTR")
                                {
                                    dataType = "MTR";
                                }
                                else if (val[1] == "MM")
                                {
                                    dataType = "MM";
                                }
                                else if (val[1] == "N")
                                {
                                    dataType = "N";
                                }
                                else if (val[1] == "T")
                                {
                                    dataType = "T";
                                }
                                else if (val[1] == "E")
                                {
                                    dataType = "E";
                                }
                                break;

                            case "ISMULTILINE":
                                ismultiline = val[1];
                                break;

                            case "MINVALUE":
                                minvalue = val[1];
                                break;

                            case "MAXVALUE":
                                maxvalue = val[1];
                                break;

                            case "MAXLENGTH":
                                maxlength = val[1];
                                break;

                            default:
                                break;
                        }
                    }

                    // All checks from here on apply only to "T" fields with a non-blank value.
                    // Blank values were already handled by REQUIRED above.
                    if (permitSpecialFieldValueVO.SFType == "T")
                    {
                        if (permitSpecialFieldValueVO.FieldValue.Trim() != String.Empty)
                        {
                            // Max length must hold only values
                            if (!StringUtil.isBlank(maxlength) && permitSpecialFieldValueVO.FieldValue.Length > Int32.Parse(maxlength))
                            {
                                if (permitSpecialFieldValueVO.RowId > 0)
                                {
                                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4064", new string[] { permitSpecialFieldValueVO.DisplayName, permitSpecialFieldValueVO.RowId.ToString(), maxlength }));
                                }
                                else
                                {
                                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4065", new string[] { permitSpecialFieldValueVO.DisplayName, maxlength }));
                                }
                            }
                            // Type "A" must parse as a decimal. For example, "12.5" passes and
                            // "12a" fails with GEN4066 (row) or GEN4067 (no row), both quoting the
                            // entered value.
                            if (dataType == "A")
                            {
                                Decimal dtt;

                                if (!Decimal.TryParse(permitSpecialFieldValueVO.FieldValue, out dtt))
                                {
                                    if (permitSpecialFieldValueVO.RowId > 0)
                                    {
                                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4066", new string[] { permitSpecialFieldValueVO.DisplayName, permitSpecialFieldValueVO.RowId.ToString(), permitSpecialFieldValueVO.FieldValue }));
                                    }
                                    else
                                    {
                                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4067", new string[] { permitSpecialFieldValueVO.DisplayName, permitSpecialFieldValueVO.FieldValue }));
                                    }
                                }
                            }
                            else if (dataType == "N")
                            {
                                long output;
                                if (!long.TryParse(permitSpecialFieldValueVO.FieldValue, out output))
                                {
                                    if (permitSpecialFieldValueVO.RowId > 0)
                                    {
                                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4066", new string[] { permitSpecialFieldValueVO.DisplayName, permitSpecialFieldValueVO.RowId.ToString(), permitSpecialFieldValueVO.FieldValue }));
                                    }
                                    else
                                    {
                                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4067", new string[] { permitSpecialFieldValueVO.DisplayName, permitSpecialFieldValueVO.FieldValue }));
                                    }
                                }
                            }
                            else if (dataType == "D")
                            {
                                // Min and max bounds are compared only when they are non-blank and
                                // are themselves valid dates; a malformed bound is silently
                                // ignored.
                                if (AppUtil.ValidateDate(permitSpecialFieldValueVO.FieldValue))
                                {
                                    DateTime enteredDate = StringUtil.ConvertToDateTime(permitSpecialFieldValueVO.FieldValue.Trim());
                                    if (minvalue.Trim() != String.Empty && AppUtil.ValidateDate(minvalue))
                                    {
                                        DateTime date1 = StringUtil.ConvertToDateTime(minvalue);
                                        if (enteredDate < date1)
                                        {
                                            if (permitSpecialFieldValueVO.RowId > 0)
                                            {
                                                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4068", new string[] { permitSpecialFieldValueVO.DisplayName, permitSpecialFieldValueVO.RowId.ToString(), minvalue }));
                                            }
                                            else
                                            {
                                                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4069", new string[] { permitSpecialFieldValueVO.DisplayName, minvalue }));
                                            }
                                        }
                                    }
                                    if (maxvalue.Trim() != String.Empty && AppUtil.ValidateDate(maxvalue))
                                    {
                                        DateTime date2 = StringUtil.ConvertToDateTime(maxvalue);
                                        if (enteredDate > date2)
                                        {
                                            if (permitSpecialFieldValueVO.RowId > 0)
                                            {
                                                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4070", new string[] { permitSpecialFieldValueVO.DisplayName, permitSpecialFieldValueVO.RowId.ToString(), maxvalue }));
                                            }
                                            else
                                            {
                                                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4071", new string[] { permitSpecialFieldValueVO.DisplayName, maxvalue }));
                                            }
                                        }
                                    }

                                }
                                else
                                {
                                    // An invalid date is handed to the two-argument
                                    // AppUtil.ValidateDate, which returns the errors to add, using
                                    // the field's display name.
                                    appErrors.addAppErrors(AppUtil.ValidateDate(permitSpecialFieldValueVO.DisplayName, permitSpecialFieldValueVO.FieldValue));
                                }
                            }

                            // Range checks for N, A and MTR. KG, MM and T types get no check
                            // beyond max length.
                            if (dataType == "N" || dataType == "A" || dataType == "MTR")
                            {
                                if (!StringUtil.IsNumber(permitSpecialFieldValueVO.FieldValue.Trim()))
                                {
                                    // A non-numeric "A" value falls through here, because it was
                                    // already reported by the decimal check above.
                                    if (dataType == "N" || dataType == "MTR")
                                    {

                                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN1224",
                                                new string[] { permitSpecialFieldValueVO.DisplayName }));
                                        // This continue applies to the loop over value objects. It
                                        // skips the range check for this field after the
                                        // not-a-number error, so only one error is added here.
                                        continue;
                                    }
                                }
                                // Bounds are compared as decimals. With MINVALUE=10 and a value of
                                // "5", the code adds GEN4068 or GEN4069 quoting "10". With
                                // MAXVALUE=99 and "150", it adds GEN4070 or GEN4071 quoting "99".
                                Decimal dt;
                                if (Decimal.TryParse(permitSpecialFieldValueVO.FieldValue, out dt))
                                {
                                    if (minvalue.Trim() != String.Empty && dt < Convert.ToDecimal(minvalue))
                                    {
                                        if (permitSpecialFieldValueVO.RowId > 0)
                                        {
                                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4068", new string[] { permitSpecialFieldValueVO.DisplayName, permitSpecialFieldValueVO.RowId.ToString(), minvalue }));
                                        }
                                        else
                                        {
                                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4069", new string[] { permitSpecialFieldValueVO.DisplayName, minvalue }));
                                        }
                                    }
                                    if (maxvalue.Trim() != String.Empty && dt > Convert.ToDecimal(maxvalue))
                                    {
                                        if (permitSpecialFieldValueVO.RowId > 0)
                                        {
                                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4070", new string[] { permitSpecialFieldValueVO.DisplayName, permitSpecialFieldValueVO.RowId.ToString(), maxvalue }));
                                        }
                                        else
                                        {
                                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4071", new string[] { permitSpecialFieldValueVO.DisplayName, maxvalue }));
                                        }
                                    }
                                }
                            }
                            else if (dataType == "E")
                            {
                                appErrors.addAppErrors(AppUtil.ValidateEmailId(permitSpecialFieldValueVO.DisplayName,
                                    permitSpecialFieldValueVO.FieldValue.Trim()));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cross-field checks for month and year of manufacture. Field definitions are looked up
        /// for the permit in the session context, and the entered values are matched to them by
        /// SpecialFieldId. Only GEN4273 and GEN4127 errors are added; nothing is saved.
        /// </summary>
        public void validateYearOfManufectureandMonth(AppErrors appErrors, List<PermitSpecialFieldValueDtoVO> PermitSpecialFieldValueDtoVOs)
        {
            // The month label for the error message is read from the web app's global resources by
            // the key "lblMonthofManufacture".
            ResourceManager resManager = new ResourceManager("Resources.Text",
                                System.Reflection.Assembly.Load("App_GlobalResources"));
            SessionContext contx = UtilSettings.SessionContext;
            // Definitions are fetched for the session's permit code and sequence number. The call
            // passes the month-of-manufacture and trailer-type field numbers, the base
            // jurisdiction and active status.
            List<PermitSpecialFieldDto> psfList1 = odowServiceLocator.getPermitSpecialFieldService().getPermitSpecialFieldsDtosBySequenceNo(contx.PermitCd, contx.PermitSeqNbr, (int)PermitSpecialFieldNumbers.MONTH_OF_MANUFACTURE, (int)PermitSpecialFieldNumbers.TRAILER_TYPE, ODOWSettings.BaseJuris, ODOWConstants.Status.ACTIVATE);

            // Find value for Month of Manufacture
            PermitSpecialFieldDto permitSpecialFieldDtoMonth = psfList1.Find(delegate (PermitSpecialFieldDto permitSpecialField) { return StringUtil.equalsIgnoreCase(permitSpecialField.FieldName, "MONTH OF MANUFACTURE"); });
            // Find value for year of Manufacture
            PermitSpecialFieldDto permitSpecialFieldDtoYear = psfList1.Find(delegate (PermitSpecialFieldDto permitSpecialField) { return StringUtil.equalsIgnoreCase(permitSpecialField.FieldName, "Year of Manufacture"); });
            // Find value for TrailerType
            PermitSpecialFieldDto permitSpecialFieldDtoTrailerType = psfList1.Find(delegate (PermitSpecialFieldDto permitSpecialField) { return StringUtil.equalsIgnoreCase(permitSpecialField.FieldName, "Trailer Type"); });

            // Each check runs only when both the field definition and an entered value for it
            // exist. A field with no value object is not checked.
            if (permitSpecialFieldDtoMonth != null)
            {
                PermitSpecialFieldValueDtoVO psfv = PermitSpecialFieldValueDtoVOs.Find(delegate (PermitSpecialFieldValueDtoVO psfValue) { return psfValue.SpecialFieldId == permitSpecialFieldDtoMonth.SpecialFieldId; });
                //Counter means manufacturing field is non hidden
                if (psfv != null)
                {
                    String specialFieldValueMonth = psfv.FieldValue.Trim();
                    // Month value is either blank or between 1 and 12 valided which is months
                    if (StringUtil.ConvertToInt(specialFieldValueMonth) < 1 || StringUtil.ConvertToInt(specialFieldValueMonth) > 12)
                    {
                        if (StringUtil.isNotBlank(specialFieldValueMonth))
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4273", new string[] { resManager.GetString("lblMonthofManufacture"), "1", "12" }));
                        }
                    }
                }
            }
            if (permitSpecialFieldDtoYear != null)
            {
                PermitSpecialFieldValueDtoVO psfv = PermitSpecialFieldValueDtoVOs.Find(delegate (PermitSpecialFieldValueDtoVO psfValue) { return psfValue.SpecialFieldId == permitSpecialFieldDtoYear.SpecialFieldId; });
                // The null check on the trailer definition sits inside the predicate, so with no
                // trailer-type definition psfvTrailer is simply null and no year limits are set.
                PermitSpecialFieldValueDtoVO psfvTrailer = PermitSpecialFieldValueDtoVOs.Find(delegate (PermitSpecialFieldValueDtoVO psfValue) { return permitSpecialFieldDtoTrailerType != null && psfValue.SpecialFieldId == permitSpecialFieldDtoTrailerType.SpecialFieldId; });

                if (psfv != null && StringUtil.isNotBlank(psfv.FieldValue))
                {
                    // The limits stay at 0 unless the trailer type matches one of the two names
                    // below. Both being 0 means the year check is skipped.
                    int minValue = 0;
                    int maxValue = 0;

                    //If its not blank then value of trailer type is validated for Min and max year
                    if (psfvTrailer != null && StringUtil.equalsIgnoreCase(psfvTrailer.FieldValue, "END DUMP SEMI TRAILER"))
                    {
                        minValue = Convert.ToInt32(ODOWSettings.ExtendedSvcEndDumpMinYrOfManf); maxValue = Convert.ToInt32(ODOWSettings.ExtendedSvcEndDumpMaxYrOfManf);
                    }
                    else if (psfvTrailer != null && StringUtil.equalsIgnoreCase(psfvTrailer.FieldValue, "OPEN TOP HOPPER DUMP SEMI TRAILER"))
                    {
                        minValue = Convert.ToInt32(ODOWSettings.ExtendedSvcOpenTopMinYrOfManf); maxValue = Convert.ToInt32(ODOWSettings.ExtendedSvcOpenTopMaxYrOfManf);
                    }

                    //If Year is not between mentioned year then throw error (Regular permit doesnot have this validation hence user free text)
                    if ((minValue != 0 || maxValue != 0) && (System.Convert.ToInt32(psfv.FieldValue) < minValue || System.Convert.ToInt32(psfv.FieldValue) > maxValue))
                    {
                        String specialFieldDisplayName = "";

                        // The error shows the year field's French name when the user's language
                        // preference is French, and the English name otherwise.
                        if (contx.getUserLanguagePref() == Constants.LanguagePreferences.FRENCH)
                        {
                            specialFieldDisplayName = permitSpecialFieldDtoYear.FieldNameF;
                        }
                        else
                        {
                            specialFieldDisplayName = permitSpecialFieldDtoYear.FieldName;
                        }
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4127",
                                new string[] { specialFieldDisplayName, minValue.ToString(), maxValue.ToString() }));
                    }
                }
            }
        }

        /// <summary>
        /// Runs the special-condition rules for the special field screen. It fills the three error
        /// collections by severity, and adds to permitRuleParamVoList, which belongs to the caller
        /// and stays changed after the call.
        /// </summary>
        public void validateEdits(
                AppErrors appErrorsHardStop, AppErrors appErrorsOverridable,
                AppErrors appErrorsWarning, SessionContext context, int parsedYearFromVIN, List<PermitRuleParamVo> permitRuleParamVoList, ODSupplementDto odSupplementDto)
        {
            // Get permit rule parameters for screen 301
            permitRuleParamVoList.AddRange(odowServiceLocator.getPermitSpecialFieldService().getPermitRuleParamVoByScreen(
                new List<int> { (int)ScreenId.SPECIAL_CONDITION_RULESET_PARAMETERS }
                ));
            // Get specialcondition validations
            var accountNo = context.getPermitAccountNo();
            var permitCD = context.PermitCd;
            var permitYear = context.PermitCcYy;
            var permitMm = context.PermitMm;
            var permitSupSeqNbr = context.PermitSupSeqNo;
            var supplementnbr = context.getSupplementNbr();



            SpecialConditionService specialConditionService = odowServiceLocator.GetSpecialConditionService();
            // A parameter named "VIN MODEL YEAR" must be among the static parameters. Its value is
            // overwritten with the year parsed from the VIN before the list is used.
            List<PermitRuleParamVo> staticparameters = specialConditionService.getStaticParameters(context, odSupplementDto);
            PermitRuleParamVo paramModelYear = staticparameters.Find(a => a.ParamName == "VIN MODEL YEAR");
            paramModelYear.ParamValue = parsedYearFromVIN.ToString();
            permitRuleParamVoList.AddRange(staticparameters);

            // The definition sequence number normally comes from the supplement. For the "RWC" IRP
            // function, the session's permit sequence number is used instead.
            int permitDefSeqNbr = odSupplementDto.PermitDefSeqNbr;
            if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "RWC"))
            {
                permitDefSeqNbr = context.PermitSeqNbr; //it should come here but for some issue it is not occuring
            }
            // Delegates the standard edits for the special field management screen, also covering
            // the rule parameter and amendment screens. It receives the parameter list as it
            // stands before HTA_LENGTH_SINGLE_OPERATE is added below.
            specialConditionService.validateEdits(appErrorsHardStop, appErrorsOverridable,
                appErrorsWarning, context, permitRuleParamVoList, permitDefSeqNbr, (int)ScreenId.SPECIAL_FIELD_MANAGEMENT, new List<int> { (int)ScreenId.SPECIAL_CONDITION_RULESET_PARAMETERS, (int)ScreenId.SPECIAL_FIELD_AMENDMENT, (int)ScreenId.SPECIAL_FIELD_MANAGEMENT },
                null, null);
            List<XElement> xelements = new List<XElement>();
            // Loads the ruleset XML elements for this permit code with the PERMIT execution type
            // and the special field management screen id. They are evaluated one by one below.
            xelements.AddRange(specialConditionService.GetRulsetCollectionByPermit(XmlCollectionElement.Ruleset, PermitGenUtil.Util.SpecConditionConstants.XmlValidation.ExecutionType.PERMIT, context.PermitCd, ((int)ScreenId.SPECIAL_FIELD_MANAGEMENT).ToString(), false));
            // The HTA single-operate length is added as a DECIMAL parameter from settings, so the
            // XML rules can compare against it. It is also the value formatted into the
            // TrailerControlLength28 message.
            PermitRuleParamVo permitrulevalue = new PermitRuleParamVo();
            permitrulevalue.DataType = "DECIMAL";
            permitrulevalue.ParamName = "HTA_LENGTH_SINGLE_OPERATE";
            permitrulevalue.ParamValue = ODOWSettings.HTA_LENGTH_SINGLE_OPERATE;
            permitRuleParamVoList.Add(permitrulevalue);
            foreach (XElement validation in xelements)
            {
                bool validationFail = false;
                XMLEditBusinessRuleVO xmlEditBusinessRuleVO = specialConditionService.XEelementToXMLEditBusinessRuleVO(validation, context);
                // Errors returned by the rule evaluation always go to the hard-stop list.
                // validationFail separately reports whether the rule's condition failed.
                appErrorsHardStop.addAppErrors(specialConditionService.ValidateXMLEditBusinessRuleVO(xmlEditBusinessRuleVO, permitRuleParamVoList, out validationFail));
                if (validationFail)
                {
                    // "HS" is checked before "WR", so a rule listing both actions produces only a
                    // hard-stop error.
                    if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("HS"))
                    {
                        if (xmlEditBusinessRuleVO.Id == (int)ValidationType.TrailerControlLength28)
                        {
                            // For the trailer length rule, the message template's placeholder is
                            // filled with the configured HTA length.
                            AppError err = new AppError(string.Format(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message, ODOWSettings.HTA_LENGTH_SINGLE_OPERATE));
                            appErrorsHardStop.addAppError(err);
                        }
                        else
                        {
                            AppError err = new AppError(string.Format(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message, false));
                            appErrorsHardStop.addAppError(err);
                        }
                    }
                    else if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("WR"))
                    {
                        // Warnings use the rule's English message as is, without formatting, and
                        // go to the warning list. They are not added to the hard-stop list.
                        AppError err = new AppError(xmlEditBusinessRuleVO.XMLValCommonVOObj.EnMessage, false);
                        appErrorsWarning.addAppError(err);
                    }
                }

            }
        }
    }
}
