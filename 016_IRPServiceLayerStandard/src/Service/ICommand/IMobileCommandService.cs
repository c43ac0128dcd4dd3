using Utility.Standard.Dto.Mobile;
using Utility.Standard.Util;
using Utility.Standard.Vo.IRP;
using System;  

namespace IRPServiceLayer.Standard.Service.ICommand
{
  /// <summary>
  /// Contract for the mobile and kiosk channel. Lookups narrow step by step from account to fleet,
  /// vehicle, supplement and credential. Some lookups take a language preference and workstation
  /// id, and others take a whole session context, so callers must supply whichever each signature
  /// asks for.
  /// </summary>
  public interface IMobileCommandService
  {
    /// <summary>
    /// Get Transaction Reason Code List
    /// </summary>
    /// <param name="mReasonCodeListReqDto"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    MReasonDto GetReasonCodeList(MReasonCodeListReqDto mReasonCodeListReqDto, SessionContext context);

    /// <summary>
    /// METHOD USED TO GET BASIC DETAILS
    /// </summary>
    /// <param name="mBasicReqDto"></param>
    /// <param name="userLanguagePref"></param>
    /// <param name="workstationId"></param>
    /// <returns></returns>
    MBasicDto GetBasicDetails(MBasicReqDto mBasicReqDto, string userLanguagePref, string workstationId);

    /// <summary>
    /// METHOD USED TO GET ACCOUNT DETAILS
    /// </summary>
    /// <param name="mAccountReqDto"></param>
    /// <param name="userLanguagePref"></param>
    /// <param name="workstationId"></param>
    /// <returns></returns>
    MAccountDto GetAccountDetail(MAccountReqDto mAccountReqDto, string userLanguagePref, string workstationId);

    /// <summary>
    /// METHOD USED TO GET LIST OF FLEET DETAILS
    /// </summary>
    /// <param name="mFleetListReqDto"></param>
    /// <param name="workstationId"></param>
    /// <returns></returns>
    MFleetListDto GetFleetList(MFleetListReqDto mFleetListReqDto, string workstationId);

    /// <summary>
    /// METHOD USED TO GET FLEET DETAILS
    /// </summary>
    /// <param name="mFleetReqDto"></param>
    /// <param name="userLanguagePref"></param>
    /// <param name="workstationId"></param>
    /// <returns></returns>
    MFleetDto GetFleetDetail(MFleetReqDto mFleetReqDto, string userLanguagePref, string workstationId);

    /// <summary>
    /// METHOD USED TO GET VEHICLES LIST
    /// </summary>
    /// <param name="mVehicleListReqDto"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    MVehicleListDto GetVehicleList(MVehicleListReqDto mVehicleListReqDto, SessionContext context);

    /// <summary>
    /// METHOD USED TO GET VEHICLE DETAIL WITH LIST OF SUPPLEMENTS
    /// </summary>
    /// <param name="mVehicleListReqDto"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    MVehicleDto GetVehicleDetail(MVehicleListReqDto mVehicleListReqDto, SessionContext context);

    /// <summary>
    /// METHOD USED TO GET LIST OF SUPPLEMENTS
    /// </summary>
    /// <param name="mSupplementReqDto"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    MSupplementListDto GetSupplementList(MSupplementReqDto mSupplementReqDto, SessionContext context);

    /// <summary>
    /// METHOD USED TO GET SUPPLEMENT DETAIL WITH LIST OF CREDENTIALS
    /// </summary>
    /// <param name="mSupplementReqDto"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    MSupplementDto GetSupplementDetail(MSupplementReqDto mSupplementReqDto, SessionContext context);

    /// <summary>
    /// METHOD USED TO GET LIST OF CREDENTIALS
    /// </summary>
    /// <param name="mCredentialReqDto"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    MCredentialListDto GetCredentialList(MCredentialReqDto mCredentialReqDto, SessionContext context);

    /// <summary>
    /// METHOD USED TO DOWNLOAD CREDENTIALS
    /// </summary>
    /// <param name="mCredentialReqDto"></param>
    /// <param name="UserHostAddress"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    MDownCredentialDto DownloadCredential(MCredentialReqDto mCredentialReqDto, String UserHostAddress, SessionContext context);

    /// <summary>
    /// METHOD USED TO COMPLETE TRANSACTION PROCESS
    /// </summary>
    /// <param name="mTranscationReqDto"></param>
    /// <param name="sessionDocumentVo"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    MTranscationRespDto TransactionProcess(MTranscationReqDto mTranscationReqDto, SessionDocumentVo sessionDocumentVo, SessionContext context);

    /// <summary>
    /// METHOD USED TO VALIDATE VEHICLE IS FROM THE SAME INSTATE FLEET
    /// </summary>
    /// <param name="mValidateVehicleReqDto"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    MValidateVehicleRespDto ValidateVehicle(MValidateVehicleReqDto mValidateVehicleReqDto, SessionContext context);

    /// <summary>
    /// METHOD USED TO VALIDATE SUPPLEMENT EFFECTIVE DATE AND CVR DATE
    /// </summary>
    /// <param name="mSuppValReqDto"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    MSuppValRespDto ValidateSupplement(MSuppValReqDto mSuppValReqDto, SessionContext context);
  }
}
