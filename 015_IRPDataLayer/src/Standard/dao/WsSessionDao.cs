/*
 * Maps a user name and password to a session number, and a session number to its dto.
 */
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.Dao
{
    public interface WsSessionDao
    {
        System.String GiveSessionNo(System.String username, System.String password);
        WsSessionDto GiveWsSessionDto(System.String sessionNo);
    }
}
