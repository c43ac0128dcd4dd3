/*
 * Declares insert, read and update for CdPermitPropertyValuesDto records. A single record is
 * located by the combination of permit code, property id and sequence number.
 */
using System;
namespace PermitServiceLayer.Service
{
    public interface CdPermitPropertyValuesService
    {
        void insertCdPermitPropertyValuesDto(CdPermitPropertyValuesDto cdPermitPropertyValuesDto);
        CdPermitPropertyValuesDto getCdPermitPropertyValuesDto(String permitCd, int propertyId, int seqNbr);
        void updateCdPermitPropertyValuesDto(CdPermitPropertyValuesDto cdPermitPropertyValuesDto);
    }
}
