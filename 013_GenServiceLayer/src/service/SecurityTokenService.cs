/*
 * Declares the contract for storing security tokens and generating new token strings.
 */
using GenUtil.Dto;

namespace GenServiceLayer.service
{
    public interface SecurityTokenService
    {
        void insertSecurityTokenDto(SecurityTokenDto securityTokenDto);
        string generateToken();
    }
}
