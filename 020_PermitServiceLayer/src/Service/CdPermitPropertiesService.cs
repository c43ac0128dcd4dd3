/*
 * Declares insert, read by integer propertyId, and update for CdPermitPropertiesDto records; the
 * two writes return nothing.
 */
namespace PermitServiceLayer.Service
{
    public interface CdPermitPropertiesService
    {
        void insertCdPermitPropertiesDto(CdPermitPropertiesDto cdPermitPropertiesDto);
        CdPermitPropertiesDto getCdPermitPropertiesDto(int propertyId);
        void updateCdPermitPropertiesDto(CdPermitPropertiesDto cdPermitPropertiesDto);
    }
}
