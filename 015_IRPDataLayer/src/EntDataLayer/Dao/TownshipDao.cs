/*
 * Declares one parameterless read that returns township data transfer objects as a list.
 */
namespace EntDataLayer.Dao
{
    using System.Collections.Generic;
    using Utility.Standard.Dto.Enterprise;

    public interface TownshipDao { 
   
        public List<TownshipDto> getCdTownshipDtos();
    }
}
