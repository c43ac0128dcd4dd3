/*
 * Holds validation and list-shaping helpers for permit special conditions. ckeckdatesinWeekend
 * checks permit date ranges for weekend days. removeSameCondition and removeSameConditionForVCE
 * filter condition lists by PrismCondId and EnText, and set CondApplyF on some of the conditions
 * they keep. validateVIN checks the VIN special field and derives a year from it or from the Year
 * of Manufacture field. The other methods wrap DAO lookups, read name/value pairs from the cached
 * settings XML, or convert between XElement and XMLNameValueCollectionVo. Each DAO wrapper logs a
 * failure and rethrows it wrapped with the method name in the message.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices;
using System.Linq;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using GenDataLayer.Dao;
using GenServiceLayer.service;
using GenUtil;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using Newtonsoft.Json;
using PermitDataLayer.Dao;
using static PermitGenUtil.Util.SpecConditionConstants.XmlValidation;
using PermitUICOutbound;

#endregion

namespace PermitServiceLayer.Service.Impl
{
    public partial class SpecialConditionServiceImpl : SpecialConditionService
    {
        /// <summary>
        /// One static logger is shared by every instance and by all parts of this partial class.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(SpecialConditionServiceImpl));

        #region Condition Validation

        public bool ckeckdatesinWeekend(ODPermitDto odPermitDto)
        {
            // Each calendar day of both permit periods is listed one by one, so a period of N days
            // adds N entries.
            List<DateTime> ListOfDates = new List<DateTime>();
            // A period is used only when both of its ends are set; a period whose start falls
            // after its end adds no days.
            if (odPermitDto.PermitEffDT != DateTime.MinValue && odPermitDto.PermitExpDT != DateTime.MinValue)
                for (DateTime date = odPermitDto.PermitEffDT.Date;
                    date <= odPermitDto.PermitExpDT.Date;
                    date = date.AddDays(1))
                    ListOfDates.Add(date);
            if (odPermitDto.PermitEffDt2 != DateTime.MinValue && odPermitDto.PermitExpDt2 != DateTime.MinValue)
                for (DateTime date = odPermitDto.PermitEffDt2.Date;
                    date <= odPermitDto.PermitExpDt2.Date;
                    date = date.AddDays(1))
                    ListOfDates.Add(date);
            // Example: effective Friday and expiring Monday lists Fri, Sat, Sun and Mon, so the
            // result is true.
            return ListOfDates.Any(a => a.DayOfWeek == DayOfWeek.Saturday || a.DayOfWeek == DayOfWeek.Sunday);
        }

        public List<string> getConditionCategory()
        {
            logger.debug("Entering SpecialConditionServiceImpl.getConditionCategory()");
            // The DAO is fetched outside the try, so a failure there is not logged or wrapped
            // here.
            var mcsPermitConditionsDao = odowDaoFactory.GetMcsPermitConditionsDao();
            var conditionCategories = new List<string>();
            try
            {
                conditionCategories = mcsPermitConditionsDao.getConditionCategory();
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in SpecialConditionServiceImpl.getConditionCategory():" + exp);
                throw new Exception("Exception in PermitRulesetServiceImpl.getConditionCategory():" + exp.Message, exp);
            }

            logger.debug("Exiting SpecialConditionServiceImpl.getConditionCategory()");
            return conditionCategories;
        }

        /// <summary>
        /// The ref list is reassigned during the loop, so the caller gets back a filtered copy of
        /// its own list. The returned list holds only the entries of the second list whose EnText
        /// and PrismCondId are both absent from the ref list at the moment they are checked.
        /// </summary>
        public List<McsPermitOdowCondDtoVo> removeSameCondition(ref List<McsPermitOdowCondDtoVo> VCEPermitOdowCondDto,
            List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVo)
        {
            var mcsPermitOdowCondDtoVos = new List<McsPermitOdowCondDtoVo>();
            var NoPlateDealerCondNo = new List<string> {"ST9031", "ST9032", "ST9033"};
            var sameConditions = new List<string> {"CR9017", "VCE0004"};
            // These three flags are computed once from the ref list before the loop, so removing
            // entries from it later does not clear them.
            var isEmergencyBrake = VCEPermitOdowCondDto
                .Where(a => NoPlateDealerCondNo.Any(b => a.PrismCondId == b)).ToList().Count > 0;
            var isInducement = VCEPermitOdowCondDto.Where(a => a.PrismCondId == "VCE0005")
                .ToList().Count > 0;
            var isSetBack = VCEPermitOdowCondDto.Where(a => a.PrismCondId == "VCE0007")
                .ToList().Count > 0;
            foreach (var condDto in mcsPermitOdowCondDtoVo)
            {
                // A condition whose English text already appears in the ref list is dropped, even
                // if its PrismCondId differs.
                if (VCEPermitOdowCondDto.Select(a => a.EnText).ToArray().Contains(condDto.EnText))
                {
                    continue;
                }
                else
                {
                    if (!VCEPermitOdowCondDto.Select(a => a.PrismCondId).ToArray().Contains(condDto.PrismCondId))
                    {
                        if (NoPlateDealerCondNo.Contains(condDto.PrismCondId))
                        {
                            // Any one of the three IDs in the ref list drops every condition in
                            // this group from the result.
                            if (isEmergencyBrake)
                            {
                                continue;
                            }
                        }
                        else if (sameConditions.Contains(condDto.PrismCondId))
                        {
                            // When either ID of this pair comes in, every entry of the pair is
                            // removed from the ref list. The new condition is kept, so at most the
                            // incoming one remains.
                            VCEPermitOdowCondDto =
                                VCEPermitOdowCondDto.Where(a => !sameConditions.Contains(a.PrismCondId))
                                    .ToList();
                        }

                        if (isInducement && condDto.PrismCondId == "CR9021")
                        {
                            // The incoming CR9021 takes the place of VCE0005: VCE0005 leaves the
                            // ref list and CR9021 is marked as applied.
                            VCEPermitOdowCondDto = VCEPermitOdowCondDto.Where(a => a.PrismCondId != "VCE0005").ToList();
                            condDto.CondApplyF = Constants.YES;
                        }

                        if (isSetBack && condDto.PrismCondId == "ST9027")
                        {
                            // The incoming ST9027 takes the place of VCE0007 in the same way.
                            VCEPermitOdowCondDto = VCEPermitOdowCondDto.Where(a => a.PrismCondId != "VCE0007").ToList();
                            condDto.CondApplyF = Constants.YES;
                        }

                        if (condDto.PrismCondId == "ST9001" || condDto.PrismCondId == "ST9002")
                        {
                            // The ST9027 entry is read with its flag as it stands now; a YES set
                            // on it later in this loop is not seen by an ST9001 or ST9002 that
                            // comes earlier in the list.
                            var setBackCond = mcsPermitOdowCondDtoVo
                                .Where(a => a.PrismCondId == "ST9027");
                            if (isSetBack || (setBackCond.Count() > 0 &&
                                              setBackCond.FirstOrDefault().CondApplyF == Constants.YES))
                            {
                                // Example: if VCE0007 was in the ref list, or ST9027 is already
                                // flagged YES, then ST9001 and ST9002 are kept but marked as not
                                // applied.
                                condDto.CondApplyF = Constants.NO;
                            }
                        }

                        mcsPermitOdowCondDtoVos.Add(condDto);
                    }
                }
            }

            return mcsPermitOdowCondDtoVos;
        }

        /// <summary>
        /// Deduplicates a single list, keeping the first entry for each PrismCondId and for each
        /// EnText. For example, [ST9031, ST9032, CR9017, VCE0004] becomes [ST9031, ST9032 with
        /// CondApplyF NO, CR9017].
        /// </summary>
        public List<McsPermitOdowCondDtoVo> removeSameConditionForVCE(
            List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVo)
        {
            var mcsPermitOdowCondDtoVos = new List<McsPermitOdowCondDtoVo>();
            var NoPlateDealerCondNo = new List<string> {"ST9031", "ST9032", "ST9033"};
            var sameConditions = new List<string> {"CR9017", "VCE0004"};
            // These two flags record whether the first member of each ID group has already been
            // kept.
            var IsNoplateDealer = false;
            var IsUnpublicDrive = false;
            var isSetBack = mcsPermitOdowCondDtoVo
                .Where(a => a.PrismCondId == "VCE0007")
                .ToList().Count > 0;
            foreach (var condDto in mcsPermitOdowCondDtoVo)
            {
                // VCE0001 never reaches the result.
                if (condDto.PrismCondId == "VCE0001")
                    continue;
                if (!mcsPermitOdowCondDtoVos.Select(a => a.PrismCondId).ToArray().Contains(condDto.PrismCondId))
                {
                    if (!mcsPermitOdowCondDtoVos.Select(a => a.EnText).ToArray().Contains(condDto.EnText))
                    {
                        // If VCE0007 is anywhere in the input, ST9001 and ST9002 are dropped,
                        // whatever their position in the list.
                        if (isSetBack && (condDto.PrismCondId == "ST9001" || condDto.PrismCondId == "ST9002"))
                            continue;
                        if (NoPlateDealerCondNo.Contains(condDto.PrismCondId))
                        {
                            if (IsNoplateDealer)
                            {
                                // After the first of these three IDs, later ones are still kept
                                // but marked as not applied.
                                condDto.CondApplyF = Constants.NO;
                            }
                            else
                            {
                                IsNoplateDealer = true;
                            }
                        }
                        else if (sameConditions.Contains(condDto.PrismCondId))
                        {
                            if (IsUnpublicDrive)
                            {
                                // Only the first of CR9017 or VCE0004 is kept; the other is
                                // dropped entirely.
                                continue;
                            }
                            IsUnpublicDrive = true;
                        }
                        mcsPermitOdowCondDtoVos.Add(condDto);
                    }
                }
            }
            return mcsPermitOdowCondDtoVos;
        }

        public IEnumerable<XElement> GetNameValueCollection(XmlCollectionElement collectiontype,
            bool isConfugurability = false)
        {
            logger.debug("Entering SpecialConditionServiceImpl.GetNameValueCollection()");
            // Stays null unless the type is nameValueCollection and isConfugurability is true, so
            // callers must handle null.
            IEnumerable<XElement> ListXML = null;
            try
            {
                var xroot = ODOWSettings.getCacheXMLFile;
                if (collectiontype == XmlCollectionElement.nameValueCollection)
                {
                    if (isConfugurability)
                    {
                        // Reads the cached root and returns the "add" children of the elements
                        // named after the enum value. LINQ to XML queries run lazily, so errors
                        // during enumeration happen outside this try.
                        ListXML = xroot.Elements(collectiontype.ToString()).Elements("add");
                    }
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in SpecialConditionServiceImpl.GetNameValueCollection():" + exp);
                throw new Exception("Exception in SpecialConditionServiceImpl.GetNameValueCollection():" + exp.Message,
                    exp);
            }

            logger.debug("Exiting SpecialConditionServiceImpl.GetNameValueCollection()");
            return ListXML;
        }

        public XMLNameValueCollectionVo XEelementToXMLNameValueCollection(XElement xnode, SessionContext context)
        {
            // Attribute returns null when the attribute is missing, so an element without key or
            // value throws NullReferenceException here.
            var xmlNameValueCollectionVoNode = new XMLNameValueCollectionVo
            {
                Key = xnode.Attribute("key").Value, Value = xnode.Attribute("value").Value
            };

            return xmlNameValueCollectionVoNode;
        }

        public XElement XMLNameValueCollectionVoToXEelement(XMLNameValueCollectionVo xmlNameValueCollectionVoNode)
        {
            // Builds <add key="..." value="..."/>, the same shape that
            // XEelementToXMLNameValueCollection reads. XAttribute throws ArgumentNullException on
            // a null Key or Value.
            var XmlRoot = new XElement("add");
            var Key = new XAttribute("key", xmlNameValueCollectionVoNode.Key);
            var Value = new XAttribute("value", xmlNameValueCollectionVoNode.Value);
            XmlRoot.Add(Key);
            XmlRoot.Add(Value);
            XmlRoot.ToString();
            return XmlRoot;
        }

        public bool isParameterUsedinEditRule(string parameterName, int permitDefSeqNbr, string permitCode)
        {
            logger.debug("Entering SpecialConditionServiceImpl.isParameterUsedinEditRule()");
            var isEditRulesContainingParameter = false;
            try
            {
                var seperator = new[] {ODOWConstants.Seperator};
                var dao = odowDaoFactory.GetMcsPermitEditsDao();
                // The direct DAO check runs first; the advanced-option edits are scanned only when
                // it finds nothing.
                isEditRulesContainingParameter = dao.isParameterisUsedinEdits(parameterName, permitDefSeqNbr, permitCode);
                if (!isEditRulesContainingParameter)
                {
                    var mcsPermitEditsDtos = new List<PermitEditsDtoVo>();
                    mcsPermitEditsDtos =
                        dao.isParameterisUsedinEditsofAdvancedOption(parameterName, permitDefSeqNbr, permitCode);
                    foreach (var editsDto in mcsPermitEditsDtos)
                    {
                        // Once a match is found, the inner break leaves the parameter loop, and
                        // this check stops the outer loop at its next pass.
                        if (isEditRulesContainingParameter)
                            break;
                        // DynamicCodeParams is split on the configured separator with empty pieces
                        // removed, then each piece is compared to the name ignoring case.
                        var dynamicCodesParams = editsDto.DynamicCodeParams.Split(seperator,
                            StringSplitOptions.RemoveEmptyEntries).ToList();
                        foreach (var item in dynamicCodesParams)
                        {
                            if (StringUtil.equalsIgnoreCase(item, parameterName))
                            {
                                isEditRulesContainingParameter = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in SpecialConditionServiceImpl.isParameterUsedinEditRule():" + exp);
                throw new Exception("Exception in SpecialConditionServiceImpl.isParameterUsedinEditRule():" +
                                    exp.Message,
                    exp);
            }

            logger.debug("Exiting SpecialConditionServiceImpl.isParameterUsedinEditRule()");
            return isEditRulesContainingParameter;
        }

        #endregion

        /// <summary>
        /// Class template whose Verify body is the func_code token and whose VerifyDateTime returns
        /// DateTime.MinValue; func_var_declaration sits at class level.
        /// </summary>
        private readonly string code = @"
                using System;
                
                namespace Dynamic.Code
                {
                    public class DynamicCode:IDynamicCode
                    {
                        func_var_declaration
                        public bool Verify()
                        {
                            func_code
                        }
                        public DateTime VerifyDateTime()
                        {
                            return DateTime.MinValue;
                        }
                    }
                }
            ";

        /// <summary>
        /// Same template with the roles swapped: Verify returns false and VerifyDateTime holds the
        /// func_code token.
        /// </summary>
        private readonly string codeDateTime = @"
                using System;
                
                namespace Dynamic.Code
                {
                    public class DynamicCode:IDynamicCode
                    {
                        func_var_declaration
                        public bool Verify()
                        {
                            return false;
                        }
                        public DateTime VerifyDateTime()
                        {
                            func_code
                        }
                    }
                }
            ";

        /// <summary>
        /// Returns an empty AppErrors and leaves parsedYearFromVIN untouched when the permit has no
        /// VIN field or the submitted values hold no VIN entry.
        /// </summary>
        public AppErrors validateVIN(List<McsPermitSpecialFieldValueDto> PermitSpecialFieldValueDtos,
            ref int parsedYearFromVIN)
        {
            var appErrs = new AppErrors();
            var context = UtilSettings.SessionContext;
            // Loads the permit's active special fields using the session's permit code and
            // sequence number; VIN and Year of Manufacture are both looked up in this one list.
            var permitSpecialFieldDtos = odowServiceLocator.getPermitSpecialFieldService()
                .getPermitSpecialFieldsDtosBySequenceNo(context.PermitCd, context.PermitSeqNbr,
                    306,
                    412,
                    ODOWSettings.BaseJuris, ODOWConstants.Status.ACTIVATE);
            var permitSpecialFieldDto =
                permitSpecialFieldDtos.Find(a => StringUtil.equalsIgnoreCase(a.FieldName, "VIN"));
            if (permitSpecialFieldDto != null)
            {
                var mcsPermitSpecialFieldValueDto =
                    PermitSpecialFieldValueDtos.Find(a => a.SpecialFieldId == permitSpecialFieldDto.SpecialFieldId);
                if (mcsPermitSpecialFieldValueDto != null)
                {
                    var vin = mcsPermitSpecialFieldValueDto.FieldValue.Trim();
                    var rgx = new Regex("[^a-zA-Z0-9]");

                    if (StringUtil.isNotBlank(vin))
                    {
                        // A VIN passes only if it is 17 or more characters long after trimming and
                        // holds letters and digits only; anything else adds the GEN4251 error.
                        if (vin.Length >= 17 && !rgx.IsMatch(vin))
                        {
                            // The tenth character must be a letter or digit other than I, O, Q, U,
                            // Z and 0.
                            rgx = new Regex("[a-hj-npr-tv-yA-HJ-NPR-TV-Y1-9]");
                            if (!rgx.IsMatch(vin[9].ToString()))
                                appErrs.addAppError(new AppError(
                                    IrpSettings
                                        .ApplicationMessages("GEN4251", context.UserLanguagePref ==
                                                                        Constants.LanguagePreferences.FRENCH
                                            ? permitSpecialFieldDto.FieldNameF
                                            : permitSpecialFieldDto.FieldName).getMessage(), true, true));
                        }
                        else
                        {
                            var errorMessage =
                                IrpSettings.ApplicationMessages("GEN4251", context.UserLanguagePref ==
                                                                           Constants.LanguagePreferences.FRENCH
                                    ? permitSpecialFieldDto.FieldNameF
                                    : permitSpecialFieldDto.FieldName);
                            appErrs.addAppError(new AppError(errorMessage.getMessage(), true, true));
                        }

                        // The year is derived from the VIN only when no error of either kind was
                        // added above.
                        if (AppUtil.extractErrors(appErrs) == null && AppUtil.extractOverridableErrors(appErrs) == null)
                        {
                            string value = "";
                            var y = mcsPermitSpecialFieldValueDto.FieldValue[9];
                            // Picks the first comma-separated entry of the Year2010 list that
                            // starts with the upper-cased tenth character. The text after the
                            // first '-' in that entry is parsed as the year.
                            value = ODOWConstants.SvcVinModelYear.Year2010.Split(',').ToList()
                                .Find(a => a.StartsWith(y.ToString().ToUpper()));

                            if (value != null && value.Trim() != "")
                            {
                                parsedYearFromVIN = Convert.ToInt32(value.Split('-')[1].Trim().ToString());
                                // A year later than the current one means the character belongs to
                                // the earlier cycle, so the Year1980 list is tried instead. If
                                // Year1980 has no matching entry, the later year stays.
                                if (parsedYearFromVIN > DateTime.Now.Year)
                                {
                                    value = ODOWConstants.SvcVinModelYear.Year1980.Split(',').ToList()
                                        .Find(
                                            a => a.StartsWith(y.ToString().ToUpper()));
                                    if (value != null && value.Trim() != "")
                                    {
                                        parsedYearFromVIN = Convert.ToInt32(value.Split('-')[1].Trim().ToString());
                                    }
                                }
                            }
                        }
                        else
                        {
                            // On an invalid VIN, the year comes from the Year of Manufacture field
                            // instead, converted with StringUtil.ConvertToInt.
                            var permitSpecialFieldDtoYearOfManuf =
                                permitSpecialFieldDtos.Find(a =>
                                    StringUtil.equalsIgnoreCase(a.FieldName, "Year of Manufacture"));
                            if (permitSpecialFieldDtoYearOfManuf != null)
                            {
                                var mcsPermitSpecialFieldValueDtoYear = PermitSpecialFieldValueDtos.Find(a =>
                                    a.SpecialFieldId == permitSpecialFieldDtoYearOfManuf.SpecialFieldId);
                                parsedYearFromVIN =
                                    StringUtil.ConvertToInt(
                                        StringUtil.trimToEmpty(mcsPermitSpecialFieldValueDtoYear.FieldValue));
                            }
                        }
                    }
                }
            }

            return appErrs;
        }

        public List<McsPermitCondLnkDefDto> getMcsPermitCondLnkDefDto(string permitCode, int permitSeqNo)
        {
            logger.debug("Entering SpecialConditionServiceImpl.getMcsPermitCondLnkDefDto()");
            // The parameters are collected only so they can be written into the failure log entry.
            var htData = new Dictionary<string, object>();
            htData.Add("permitCode", permitCode);
            htData.Add("permitSeqNo", permitSeqNo);
            List<McsPermitCondLnkDefDto> mcsPermitCondLnkDefDto = null;
            try
            {
                mcsPermitCondLnkDefDto =
                    odowDaoFactory.GetMcsPermitCondLnkDefDao().getMcsPermitCondLnkDefDto(permitCode, permitSeqNo);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception while fetching SpecialConditionServiceImpl.getMcsPermitCondLnkDefDto() -Data[" +
                             StringUtil.GiveStringOfParas(htData) + "]" + exception.Message, exception);
                // Wraps the failure as a BusinessException whose message includes the base
                // exception's full text.
                throw new BusinessException(
                    "Exception while fetching SpecialConditionServiceImpl.getMcsPermitCondLnkDefDto() to database." +
                    exception.GetBaseException().ToString(), exception);
            }

            return mcsPermitCondLnkDefDto;
        }
    }
}
