using GenUtil.Dto.Enterprise;

namespace GenServiceLayer.service
{
    /// <summary>
    /// This interface defines services that service MV_USER View.
    /// @version 4.1 
    /// @since MC20.1
    /// </summary>
    public interface MvUserService
    {

        /// <summary>
        /// This returns the MV_USER record for one user id.
        /// </summary>
        MvUserDto getMvUserDto(string userId);       

    }
}
