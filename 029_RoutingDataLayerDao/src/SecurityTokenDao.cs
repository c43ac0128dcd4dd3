/*
 * Declares storing, fetching by user and token id, and updating of security tokens, with
 * generation of a new token as a separate call from storing it.
 */
using GenUtil.Dto;

namespace RoutingDataLayer.Dao
{
    public interface SecurityTokenDao
    {
        void insertSecurityTokenDto(SecurityTokenDto securityTokenDto);
        SecurityTokenDto getSecurityTokenDto(string userId, string tokenId);
        void updateSecurityTokenDto(SecurityTokenDto securityTokenDto);
        string generateToken();
    }
}
