/*
 * Declares one call that turns a mobile registration request into a registration response under a
 * session context.
 */
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.ICommand
{
  public  interface IMRegistrationCommandService
    {
        MRegistrationRespDto ExecuteRegistrationProcess(MRegistrationReqDto mRegRequestpDto, SessionContext context);
    }
}
