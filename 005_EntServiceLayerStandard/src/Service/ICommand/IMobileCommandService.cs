using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Dto.User;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.ICommand
{
    /// <summary>
    /// Entry points for requests from the mobile app. Each one pairs a request DTO with the session
    /// context.
    /// </summary>
    public interface IMobileCommandService
    {
        /// <summary>
        /// Takes Invoice ID and adds that invoice to the cart - CPO return type.
        /// </summary>
        /// <param name="mInitPaymentReqDto"></param>
        /// <param name="sessionContext"></param>
        /// <returns></returns>
        MPaymentRespDto InitPaymentAddToCart(MInitPaymentReqDto mInitPaymentReqDto, SessionContext sessionContext);

        /// <summary>
        /// Takes a CAN account and gets all payments in the last 30 days - CPO return type.
        /// </summary>
        /// <param name="mAccountReqDto"></param>
        /// <param name="sessionContext"></param>
        /// <returns></returns>
        MPaymentHistListDto GetPaymentHistory(MAccountReqDto mAccountReqDto, SessionContext sessionContext);

        /// <summary>
        /// Registers the Mobile User.
        /// </summary>
        /// <param name="mRegRequestpDto"></param>
        /// <param name="sessionContext"></param>
        /// <returns></returns>
        MRegistrationRespDto ExecuteRegistration(MRegistrationReqDto mRegRequestpDto, SessionContext sessionContext);

        /// <summary>
        /// Authenticates a mobile user from a JSON request and returns that user's DTO.
        /// </summary>
        MUserDto UserAuthJSONService(MAuthRequestDto mAuthRequestDto, SessionContext sessionContext);

        /// <summary>
        /// AlertsStatusProcess updates statuses and returns a response. GetAlertsStatus returns the
        /// same list type it receives.
        /// </summary>
        MAlertStatusRespDto AlertsStatusProcess(MAlertStatusDtoList mdAlertStatusDto, SessionContext sessionContext);

        MAlertStatusDtoList GetAlertsStatus(MAlertStatusDtoList mdAlertStatusDto, SessionContext sessionContext);
        
        /// <summary>
        /// Sends Email to user with password. 
        /// </summary>
        /// <param name="mForgotPasswordReqDto"></param>
        /// <param name="sessionContext"></param>
        /// <returns></returns>
        MForgotPasswordRespDto ExecuteForgotPassword(MForgotPasswordReqDto mForgotPasswordReqDto, SessionContext sessionContext);
    

        /// <summary>
        /// Saves the Crash Detail for Mobile User.
        /// </summary>
        /// <param name="mblErrorLogReqDto"></param>
        /// <param name="sessionContext"></param>
        /// <returns></returns>
        Boolean SendUserErrorLogDetail(MblErrorLogReqDto mblErrorLogReqDto , SessionContext sessionContext);
        
    }
        
    }
