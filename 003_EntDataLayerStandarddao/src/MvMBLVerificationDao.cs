/*
 * Mobile verification contract: generate a code from a MobileVerificationDto, look a record up by
 * that code or by user id, and remove every code for a user.
 */
using System;
using Utility.Standard.Dto.Mobile;

namespace EntDataLayer.Standard.Dao
{
    public interface MvMBLVerificationDao
    {
        String GenerateVerificationCode(MobileVerificationDto mblVerificationDto);
        void DeleteAllAuthCodeOfUser(String UserID);
        MobileVerificationDto GetVerificationDto(String authCode);
        MobileVerificationDto GetVerificationDtoByUserid(String UserID);
    }
}
