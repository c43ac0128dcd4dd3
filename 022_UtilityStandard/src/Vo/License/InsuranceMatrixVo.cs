/*
 * A nested rule table: ByAuthorityTypes holds entries keyed by a list of AuthorityType values and
 * a hazardous-material flag. Each entry lists ByVehicleType entries, and each of those pairs a
 * VehicleType and a list of form types with InsuranceRequirement items. Each requirement is an int
 * amount plus a coverage type.
 */
using System.Collections.Generic;

namespace Utility.Standard.Vo.License
{
    public class InsuranceMatrixVo
    {
        public List<ByAuthorityType> ByAuthorityTypes { get; set; }

        public class ByAuthorityType
        {
            public List<AuthorityType> AuthorityTypesAnyOf { get; set; }
            public bool IsHazardousMaterial { get; set; }
            public List<ByVehicleType> ByVehicleTypes { get; set; }
        }

        public class ByVehicleType
        {
            public VehicleType VehicleType { get; set; }
            public List<InsuranceFormType> FormTypesAnyOf { get; set; }
            public List<InsuranceRequirement> InsuranceRequirements { get; set; }
        }

        public class InsuranceRequirement
        {
            public int InsuranceAmount { get; set; }

            public InsuranceCoverageType InsuranceCoverageType { get; set; }
        }
    }
}
