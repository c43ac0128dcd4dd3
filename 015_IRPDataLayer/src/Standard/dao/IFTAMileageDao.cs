/*
 * Declares access to IFTA mileage rows keyed by tin and registration expiration year: an array
 * read, a single-jurisdiction read, a renewal read narrowed by can, single insert and update, and
 * a bulk insert from a List returning an int.
 */
using Utility.Standard.Dto.IFTA;

namespace IRPDataLayer.Standard.Dao
{
    public interface IFTAMileageDao
    {
        /// <summary>
        /// Gets ifMileageDto details.
        /// </summary> 
        /// <param name="tin">tin</param>
        /// <param name="regExpYr">regExpYr</param>
        /// <returns>ifMileageDto details </returns>
        IfMileageDto[] getIfMlgDetails(int tin, short regExpYr);
        /// <summary>
        /// Adding jur turns the getIfMlgDetails result from an array into one dto.
        /// </summary>
        IfMileageDto getIfMlgDetails(int tin, short regExpYr, string jur);
        void insertIntoIFTAMileage(IfMileageDto ifMileageDto);
        IfMileageDto[] getIfMlgDetailsForRenewal(int tin, short regExpYr, int can);
        void updateIFTAMileage(IfMileageDto ifMileageDto);
        int InsertMileageDtosNew(System.Collections.Generic.List<IfMileageDto> ifMileageDtos);
    }
}
