/*
 * Declares the contract for permit special conditions, edits and rule sets. It reads and stores
 * rule parameters, conditions and edits for a permit identified by code and sequence number. It
 * pulls rule-set XML collections and converts their elements to and from typed rule objects, which
 * are then checked against a parameter list. Most validators return an AppErrors plus an out flag,
 * while validateEdits and the forward checks fill AppErrors objects the caller passes in. The
 * dynamic-code members take a variable declaration string built from parameters, alongside a code
 * string to evaluate.
 */
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Xml.Linq;
using PermitGenUtil.Util;
using System.Transactions;
using Newtonsoft.Json.Linq;
using System.Net.Mail;
using GenUtil.Dto;
using Newtonsoft.Json;

namespace PermitServiceLayer.Service
{
    public interface SpecialConditionService
    {
        /// <summary>
        /// Rule parameters for one permit, keyed by permit code plus sequence number; the overload
        /// below also narrows by a status string.
        /// </summary>
        List<McsPermitRuleparamDto> GetPermitRuleparamBypermit(string permitcode, int permitsequence);
        List<McsPermitRuleparamDto> GetPermitRuleparamBypermit(string permitcode, int permitsequence,string status);
        /// <summary>
        /// Checks the rule set named by id and version against the supplied parameter values; the
        /// returned AppErrors holds the messages and isValid holds the overall outcome, so callers
        /// need to read both.
        /// </summary>
        AppErrors ValidatePermitRuleSet(int permitRulesetId, int permitrulesetversion, List<PermitRuleParamVo> permitRuleParamVoList, out bool isValid);
        List<PermitConditionsDtoVo> GetMcsPermitConditionsDtosByPermit(string permitCode, int permitSeqNbr, string cndCategory);
        /// <summary>
        /// Stores the given condition list under the permit code and sequence number.
        /// </summary>
        void insertSpeciolCondition(List<PermitConditionsDtoVo> permitConditionsDtoVos, string permitcode, int permitsequence);
        /// <summary>
        /// Takes the rule group already serialized to a string and hands back the stored rule-set
        /// record through the out parameter rather than a return value.
        /// </summary>
        void insertRuleSet(int rulesetID, string status, string SerializePermitRuleGroupVo, out McsPermitRulesetDto mcsPermitRulesetDto);
        /// <summary>
        /// Edits are filtered by an array of edit types plus one screen id, so a single call can
        /// gather several edit types for that screen.
        /// </summary>
        List<PermitEditsDtoVo> GetMcsPermitEditsDtoByPermit(string permitCode, int permitSeqNbr, string[] edittype, int screenid);
        void insertMcsPermitEditsDto(List<PermitEditsDtoVo> permitEditsDtoVos, string permitcode, int permitsequence);
        /// <summary>
        /// Takes both an old and a new permit sequence number together with a base jurisdiction;
        /// the conditions counterpart below has the same shape.
        /// </summary>
        List<PermitEditsDtoVo> GetMcsPermitEditsDtoExcludeDeleted(string permitCode, string basejurisdiction, int oldpermitSeqNbr, int permitSeqNbr);
        List<PermitConditionsDtoVo> GetMcsPermitConditionsDtoExcludeDeleted(string permitCode, string basejurisdiction, int oldpermitSeqNbr, int permitSeqNbr);
        List<PermitConditionsDtoVo> GetMcsPermitConditionsDtosForLoad();
        /// <summary>
        /// Works on an element collection the caller already holds, narrowing it by reference code
        /// and, when given, a transaction code; the null default leaves the transaction code
        /// unspecified.
        /// </summary>
        IEnumerable<XElement> GetRulsetCollectionByRefCode(IEnumerable<XElement> rulsetCollection,string refcode, string transectioncode = null);
        /// <summary>
        /// Rule-set collection of the chosen element and execution type; when omitted, id defaults
        /// to 0 and the configurability flag to false.
        /// </summary>
        IEnumerable<XElement> GetRulsetCollection(SpecConditionConstants.XmlValidation.XmlCollectionElement collectiontype, SpecConditionConstants.XmlValidation.ExecutionType executionType, int id = 0,
            bool isConfugurability = false);
        /// <summary>
        /// Per-permit variant that returns a List; the screen id is an optional string and the
        /// forwarding flag defaults to false.
        /// </summary>
        List<XElement> GetRulsetCollectionByPermit(SpecConditionConstants.XmlValidation.XmlCollectionElement collectiontype,
            SpecConditionConstants.XmlValidation.ExecutionType executionType, string PermitCode, string screenid = null, bool isForwarding = false);
        /// <summary>
        /// These three validators each check one typed rule object against the parameter list and
        /// report through AppErrors plus the out flag, as ValidatePermitRuleSet does.
        /// </summary>
        AppErrors ValidateXMLEditBusinessRuleVO(XMLEditBusinessRuleVO xMLEditBusinessRuleVO, List<PermitRuleParamVo> permitRuleParamVoList, out bool isValid);
        AppErrors ValidateXMLCondBussinessRuleVO(XMLCondBussinessRuleVO xMLEditBusinessRuleVO, List<PermitRuleParamVo> permitRuleParamVoList, out bool isValid);
        AppErrors ValidateXMLGenericBussinessRuleVO(XMLGenericBussinessRuleVO xMLGenericBussinessRuleVO, List<PermitRuleParamVo> permitRuleParamVoList, out bool isValid);
        /// <summary>
        /// Element-to-object conversions need the session context, while the reverse direction for
        /// edit rules takes only the object.
        /// </summary>
        XMLEditBusinessRuleVO XEelementToXMLEditBusinessRuleVO(XElement xMLEditBusinessRuleVONode, SessionContext context);
        XElement XMLEditBusinessRuleVOToXEelement(XMLEditBusinessRuleVO xMLBusinessRuleVONode);
        XMLCondBussinessRuleVO XEelementToXMLCondBussinessRuleVO(XElement xMLEditBusinessRuleVONode, SessionContext context);
        XMLDocBussinessRuleVO XEelementToXMLDocBussinessRuleVO(XElement xMLBusinessRuleVONode, SessionContext context);
        XMLHolyBussinessRuleVO XEelementToXMLHolyBussinessRuleVO(XElement xMLBusinessRuleVONode, SessionContext context);
        XMLGenericBussinessRuleVO XEelementToXMLGenericBussinessRuleVO(XElement xMLBusinessRuleVONode, SessionContext context);
        /// <summary>
        /// Builds a parameter list from the session and supplement, in the same type that the
        /// validators and dynamic-code members accept.
        /// </summary>
        List<PermitRuleParamVo> getStaticParameters(SessionContext context, ODSupplementDto odSupplementDto);
        /// <summary>
        /// Findings go into three caller-owned AppErrors objects (hard stop, overridable, warning)
        /// instead of a return value; the trailing params array lets callers pass any number of
        /// strings, including none.
        /// </summary>
        void validateEdits(AppErrors appErrorsHardStop, AppErrors appErrorsOverridable, AppErrors appErrorsWarning, SessionContext context, List<PermitRuleParamVo> permitRuleParamVoList ,
            int PermitDefSeqNbr, int Screenid, List<int> screenIDs, List<int> userControlIds, params string[] formatparam);
        /// <summary>
        /// Forwarding check that writes into three caller-supplied AppErrors objects and also
        /// receives the previous parameter list and work-queue reasons.
        /// </summary>
        void validateForward(AppErrors Errors, AppErrors apperrorsForwardToHO, AppErrors appErrorsForwardToIssuer, SessionContext context, List<PermitRuleParamVo> permitRuleParamVoList,
            ODSupplementDto odSupplementDto, List<GenUtil.dto.McsWorkQueueReasonsDto> mcsWorkQueueReasonsDtos, List<PermitRuleParamVo> prevPermitRuleParamVoList);

        /// <summary>
        /// XML variant of the forwarding check that adds an out flag for super load auto issuance
        /// and an upload flag; its previous-state arguments default to null, so callers without
        /// earlier permit data can omit them.
        /// </summary>
        void validateForwardXML(AppErrors Errors, AppErrors apperrorsForwardToHO, AppErrors appErrorsForwardToIssuer, SessionContext context, List<PermitRuleParamVo> permitRuleParamVoList,
            ODSupplementDto odSupplementDto, out bool superLoadAutoIssuance, List<GenUtil.dto.McsWorkQueueReasonsDto> mcsWorkQueueReasonsDtos, bool isfromUploadCer,
            List<PermitRuleParamVo> prevPermitRuleParamVoList = null, ODSupplementDto prevSuppDto = null, ODPermitDto odPermitDtoPrev = null);
        /// <summary>
        /// Condition in the format {EnText|FrText|Category|Notes|CondLink}
        /// </summary>
        /// <param name="condCategory">MCS_CND_CLASSIFCTION DESCRIPTION</param>
        McsPermitConditionsDto GetMcsPermitConditionsDtosByText(string EnText, string FrText, string Category, string Notes, string condCategory);

        XMLAttachmentBussinessRuleVO XEelementToXMLAttachmentBussinessRuleVO(XElement xMLBusinessRuleVONode, SessionContext context);

        List<String> getConditionCategory();
        Boolean ckeckdatesinWeekend(ODPermitDto odPermitDto);
        /// <summary>
        /// Returns a list of string lists rather than AppErrors, taking the supplement, load
        /// dimensions, chart values and two road-restriction flags.
        /// </summary>
        List<List<string>> ValidateSeasonalxml(SessionContext context, ODSupplementDto oDSupplementDto, McsPermitOdowLoadDimDto odLoadDimensionDto,
            List<PermitLoadChartValDtoVo> permitLoadChartValDtoVos, Boolean ReducedLoadRestriction, Boolean LoadRestrictedHighway);
        /// <summary>
        /// The first list is passed by ref, so the method can replace the caller's list reference
        /// as well as returning a list.
        /// </summary>
        List<McsPermitOdowCondDtoVo> removeSameCondition(ref List<McsPermitOdowCondDtoVo> VCEPermitOdowCondDto, List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVo);

        List<McsPermitOdowCondDtoVo> removeSameConditionForVCE(List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVo);

        /// <summary>
        /// MCS_HW_RT_CLS_DEF
        /// </summary>
        IEnumerable<XElement> GetNameValueCollection(SpecConditionConstants.XmlValidation.XmlCollectionElement collectiontype,
                    bool isConfugurability = false);

        XMLNameValueCollectionVo XEelementToXMLNameValueCollection(XElement xnode, SessionContext context);

        XElement XMLNameValueCollectionVoToXEelement(XMLNameValueCollectionVo xmlNameValueCollectionVoNode);

        /// <summary>
        /// Evaluates a dynamic code string for the permit, scoped by lists of screen and
        /// user-control ids, returning errors and a boolean result through isValid.
        /// </summary>
        AppErrors ValidatePermitDynamicCode(string permitcode, int permitsequence, List<int> screenID, List<int> userControlId, string DynamicCode, List<PermitRuleParamVo> permitRuleParamVoList,  out bool isValid);


        /// <summary>
        /// Same inputs as the boolean version, but the out value named isValid is a DateTime
        /// result, not a flag.
        /// </summary>
        AppErrors ValidatePermitDynamicCodeDateTime(string permitcode, int permitsequence, List<int> screenIDs,List<int> userControlIds, string DynamicCode, List<PermitRuleParamVo> permitRuleParamVoList, out DateTime isValid);

        /// <summary>
        /// The returned string has the form that both execute methods take as their first argument.
        /// </summary>
        string GetVarDeclarationString(List<PermitRuleParamVo> Parameters);
        bool ExecuteDynamicCode(string VarDeclarationString, string DynamicCode);
        DateTime ExecuteDynamicCodeDateTime(string VarDeclarationString, string DynamicCode);
        bool isParameterUsedinEditRule(string parameterName, int permitDefSeqNbr, string permitCode);
        /// <summary>
        /// parsedYearFromVIN is passed by ref, so the caller supplies a starting value and reads
        /// back any year the method writes.
        /// </summary>
        AppErrors validateVIN(List<McsPermitSpecialFieldValueDto> PermitSpecialFieldValueDtos, ref int parsedYearFromVIN);
        List<McsPermitCondLnkDefDto> getMcsPermitCondLnkDefDto(string permitCode, int permitSeqNo);
    }
}
