using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace Utility.Core.Models.PwrOfAttorney
{
    /// <summary>
    /// The authorized representatives (powers of attorney) of a fleet: the grid rows and whether
    /// the grid is shown read-only.
    /// </summary>
    public class PwrOfAttorneyVM
    {
        public bool IsViewMode { get; set; }

        public List<PwrOfAttorneyDto> PwrOfAttorneyList { get; set; }

        /// <summary>
        /// The grid rows for the representatives read from the fleet; none gives an empty grid.
        /// </summary>
        public List<PwrOfAttorneyDto> SetPwrOfAttorneyList(List<PwrOfAttorneyDto> pwrOfAttorneyDtos)
        {
            return pwrOfAttorneyDtos ?? new List<PwrOfAttorneyDto>();
        }

        /// <summary>
        /// The rows to save: every row that names a representative.
        /// </summary>
        public List<PwrOfAttorneyDto> getPwrOfAttorneyDtoList()
        {
            return (PwrOfAttorneyList ?? new List<PwrOfAttorneyDto>()).Where(a => a != null && StringUtil.isNotBlank(a.AttroneyName)).ToList();
        }
    }
}
