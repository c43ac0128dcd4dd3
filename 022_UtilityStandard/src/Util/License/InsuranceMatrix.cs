/*
 * Builds a fixed insurance requirement matrix in code and writes it out as XML with XmlSerializer.
 * The object tree has three levels: the matrix holds authority-type groups, each group holds
 * vehicle-type entries, and each entry lists its form types and one required amount with a
 * coverage type. Serialize adds five groups in order: property or household goods, passenger,
 * household goods, hazardous, and one with no authority types set. Nothing is returned; the file
 * is the only output and is rewritten on every call.
 */
using Utility.Standard.Vo.License;

namespace Utility.Standard.Util.License
{
    public class InsuranceMatrix
    {
        public void Serialize()
        {
            InsuranceMatrixVo insuranceMatrixObj;
            System.Xml.Serialization.XmlSerializer objSerializer;
            System.IO.TextWriter objWriter;
            insuranceMatrixObj = new InsuranceMatrixVo();
            // Every list here is created before its first Add, as are each group's ByVehicleTypes
            // and each entry's InsuranceRequirements below.
            insuranceMatrixObj.ByAuthorityTypes = new System.Collections.Generic.List<InsuranceMatrixVo.ByAuthorityType>();
            InsuranceMatrixVo.ByAuthorityType byAuthorityType = new InsuranceMatrixVo.ByAuthorityType();
            // This first group lists two authority types and has one entry with VehicleType.Any,
            // forms E and G, and a single 450000 BP requirement.
            byAuthorityType.AuthorityTypesAnyOf = new System.Collections.Generic.List<AuthorityType> { AuthorityType.Property , AuthorityType.HouseholdGoods };
            byAuthorityType.IsHazardousMaterial = false;
            byAuthorityType.ByVehicleTypes = new System.Collections.Generic.List<InsuranceMatrixVo.ByVehicleType>();
            InsuranceMatrixVo.ByVehicleType byVehicleType = new InsuranceMatrixVo.ByVehicleType();
            byVehicleType.VehicleType = VehicleType.Any;
            byVehicleType.FormTypesAnyOf = new System.Collections.Generic.List<InsuranceFormType> { InsuranceFormType.E, InsuranceFormType.G };
            byVehicleType.InsuranceRequirements = new System.Collections.Generic.List<InsuranceMatrixVo.InsuranceRequirement>();
            InsuranceMatrixVo.InsuranceRequirement insuranceRequirement = new InsuranceMatrixVo.InsuranceRequirement();
            insuranceRequirement.InsuranceAmount = 450000;
            insuranceRequirement.InsuranceCoverageType = InsuranceCoverageType.BP;
            byVehicleType.InsuranceRequirements.Add(insuranceRequirement);
            byAuthorityType.ByVehicleTypes.Add(byVehicleType);
            insuranceMatrixObj.ByAuthorityTypes.Add(byAuthorityType);
            InsuranceMatrixVo.ByAuthorityType byAuthorityType1 = new InsuranceMatrixVo.ByAuthorityType();
            // The passenger group splits by seat count into two entries, both with forms E and G
            // and coverage BP: 450000 for TwelveOrLessSeats and 650000 for MoreThan12Seats.
            byAuthorityType1.AuthorityTypesAnyOf = new System.Collections.Generic.List<AuthorityType> { AuthorityType.Passenger };
            byAuthorityType1.IsHazardousMaterial = false;
            byAuthorityType1.ByVehicleTypes = new System.Collections.Generic.List<InsuranceMatrixVo.ByVehicleType>();
            InsuranceMatrixVo.ByVehicleType byVehicleType1 = new InsuranceMatrixVo.ByVehicleType();
            byVehicleType1.VehicleType = VehicleType.TwelveOrLessSeats;
            byVehicleType1.FormTypesAnyOf = new System.Collections.Generic.List<InsuranceFormType> { InsuranceFormType.E, InsuranceFormType.G };
            byVehicleType1.InsuranceRequirements = new System.Collections.Generic.List<InsuranceMatrixVo.InsuranceRequirement>();
            InsuranceMatrixVo.InsuranceRequirement insuranceRequirement1 = new InsuranceMatrixVo.InsuranceRequirement();
            insuranceRequirement1.InsuranceAmount = 450000;
            insuranceRequirement1.InsuranceCoverageType = InsuranceCoverageType.BP;
            byVehicleType1.InsuranceRequirements.Add(insuranceRequirement1);
            byAuthorityType1.ByVehicleTypes.Add(byVehicleType1);
            // Reassigning byVehicleType1 leaves the entry added above unchanged, because the list
            // holds that object; the new object becomes the group's second entry, and
            // insuranceRequirement1 is reused the same way.
            byVehicleType1 = new InsuranceMatrixVo.ByVehicleType();
            byVehicleType1.VehicleType = VehicleType.MoreThan12Seats;
            byVehicleType1.FormTypesAnyOf = new System.Collections.Generic.List<InsuranceFormType> { InsuranceFormType.E, InsuranceFormType.G };
            byVehicleType1.InsuranceRequirements = new System.Collections.Generic.List<InsuranceMatrixVo.InsuranceRequirement>();
            insuranceRequirement1 = new InsuranceMatrixVo.InsuranceRequirement();
            insuranceRequirement1.InsuranceAmount = 650000;
            insuranceRequirement1.InsuranceCoverageType = InsuranceCoverageType.BP;
            byVehicleType1.InsuranceRequirements.Add(insuranceRequirement1);
            byAuthorityType1.ByVehicleTypes.Add(byVehicleType1);
            insuranceMatrixObj.ByAuthorityTypes.Add(byAuthorityType1);
            InsuranceMatrixVo.ByAuthorityType byAuthorityType2 = new InsuranceMatrixVo.ByAuthorityType();
            // HouseholdGoods also appears in the first group, so the authority type alone does not
            // single out one group; this one differs by forms H and J and by a 7500 requirement of
            // coverage type CA.
            byAuthorityType2.AuthorityTypesAnyOf = new System.Collections.Generic.List<AuthorityType> { AuthorityType.HouseholdGoods };
            byAuthorityType2.IsHazardousMaterial = false;
            byAuthorityType2.ByVehicleTypes = new System.Collections.Generic.List<InsuranceMatrixVo.ByVehicleType>();
            InsuranceMatrixVo.ByVehicleType byVehicleType2 = new InsuranceMatrixVo.ByVehicleType();
            byVehicleType2.VehicleType = VehicleType.Any;
            byVehicleType2.FormTypesAnyOf = new System.Collections.Generic.List<InsuranceFormType> { InsuranceFormType.H, InsuranceFormType.J };
            byVehicleType2.InsuranceRequirements = new System.Collections.Generic.List<InsuranceMatrixVo.InsuranceRequirement>();
            InsuranceMatrixVo.InsuranceRequirement insuranceRequirement2 = new InsuranceMatrixVo.InsuranceRequirement();
            insuranceRequirement2.InsuranceAmount = 7500;
            insuranceRequirement2.InsuranceCoverageType = InsuranceCoverageType.CA;
            byVehicleType2.InsuranceRequirements.Add(insuranceRequirement2);
            byAuthorityType2.ByVehicleTypes.Add(byVehicleType2);
            insuranceMatrixObj.ByAuthorityTypes.Add(byAuthorityType2);
            InsuranceMatrixVo.ByAuthorityType byAuthorityType3 = new InsuranceMatrixVo.ByAuthorityType();
            byAuthorityType3.AuthorityTypesAnyOf = new System.Collections.Generic.List<AuthorityType> { AuthorityType.Hazardous };
            // This is the only group with IsHazardousMaterial set to true; the first three set it
            // to false, and the last group leaves it unset.
            byAuthorityType3.IsHazardousMaterial = true;
            byAuthorityType3.ByVehicleTypes = new System.Collections.Generic.List<InsuranceMatrixVo.ByVehicleType>();
            InsuranceMatrixVo.ByVehicleType byVehicleType3 = new InsuranceMatrixVo.ByVehicleType();
            // Three entries by weight class, in this order: BulkOnlyGVWR100001OrMore needs
            // 1000000, GVWR100001OrMore needs 5000000, and GVWRLessThan100001 also needs 5000000,
            // all BP with forms E and G.
            byVehicleType3.VehicleType = VehicleType.BulkOnlyGVWR100001OrMore;
            byVehicleType3.FormTypesAnyOf = new System.Collections.Generic.List<InsuranceFormType> { InsuranceFormType.E, InsuranceFormType.G };
            byVehicleType3.InsuranceRequirements = new System.Collections.Generic.List<InsuranceMatrixVo.InsuranceRequirement>();
            InsuranceMatrixVo.InsuranceRequirement insuranceRequirement3 = new InsuranceMatrixVo.InsuranceRequirement();
            insuranceRequirement3.InsuranceAmount = 1000000;
            insuranceRequirement3.InsuranceCoverageType = InsuranceCoverageType.BP;
            byVehicleType3.InsuranceRequirements.Add(insuranceRequirement3);
            byAuthorityType3.ByVehicleTypes.Add(byVehicleType3);
            byVehicleType3 = new InsuranceMatrixVo.ByVehicleType();
            byVehicleType3.VehicleType = VehicleType.GVWR100001OrMore;
            byVehicleType3.FormTypesAnyOf = new System.Collections.Generic.List<InsuranceFormType> { InsuranceFormType.E, InsuranceFormType.G };
            byVehicleType3.InsuranceRequirements = new System.Collections.Generic.List<InsuranceMatrixVo.InsuranceRequirement>();
            insuranceRequirement3 = new InsuranceMatrixVo.InsuranceRequirement();
            insuranceRequirement3.InsuranceAmount = 5000000;
            insuranceRequirement3.InsuranceCoverageType = InsuranceCoverageType.BP;
            byVehicleType3.InsuranceRequirements.Add(insuranceRequirement3);
            byAuthorityType3.ByVehicleTypes.Add(byVehicleType3);
            byVehicleType3 = new InsuranceMatrixVo.ByVehicleType();
            byVehicleType3.VehicleType = VehicleType.GVWRLessThan100001;
            byVehicleType3.FormTypesAnyOf = new System.Collections.Generic.List<InsuranceFormType> { InsuranceFormType.E, InsuranceFormType.G };
            byVehicleType3.InsuranceRequirements = new System.Collections.Generic.List<InsuranceMatrixVo.InsuranceRequirement>();
            insuranceRequirement3 = new InsuranceMatrixVo.InsuranceRequirement();
            insuranceRequirement3.InsuranceAmount = 5000000;
            insuranceRequirement3.InsuranceCoverageType = InsuranceCoverageType.BP;
            byVehicleType3.InsuranceRequirements.Add(insuranceRequirement3);
            byAuthorityType3.ByVehicleTypes.Add(byVehicleType3);
            insuranceMatrixObj.ByAuthorityTypes.Add(byAuthorityType3);
            InsuranceMatrixVo.ByAuthorityType byAuthorityType4 = new InsuranceMatrixVo.ByAuthorityType();
            // The last group sets neither AuthorityTypesAnyOf nor IsHazardousMaterial, and its one
            // entry sets no VehicleType, so those members keep whatever InsuranceMatrixVo gives
            // new instances; only forms E and G and a 500000 BP requirement are filled in.
            byAuthorityType4.ByVehicleTypes = new System.Collections.Generic.List<InsuranceMatrixVo.ByVehicleType>();
            InsuranceMatrixVo.ByVehicleType byVehicleType4 = new InsuranceMatrixVo.ByVehicleType();
            byVehicleType4.FormTypesAnyOf = new System.Collections.Generic.List<InsuranceFormType> { InsuranceFormType.E, InsuranceFormType.G };
            byVehicleType4.InsuranceRequirements = new System.Collections.Generic.List<InsuranceMatrixVo.InsuranceRequirement>();
            InsuranceMatrixVo.InsuranceRequirement insuranceRequirement4 = new InsuranceMatrixVo.InsuranceRequirement();
            insuranceRequirement4.InsuranceAmount = 500000;
            insuranceRequirement4.InsuranceCoverageType = InsuranceCoverageType.BP;
            byVehicleType4.InsuranceRequirements.Add(insuranceRequirement4);
            byAuthorityType4.ByVehicleTypes.Add(byVehicleType4);
            insuranceMatrixObj.ByAuthorityTypes.Add(byAuthorityType4);
            // The serializer is built for the root type and writes each list in the order it was
            // filled above.
            objSerializer = new System.Xml.Serialization.XmlSerializer(typeof(InsuranceMatrixVo));
            // getPhysicalPath maps the app-relative ~/Xml path to a disk path, and StreamWriter
            // given a path creates the file or replaces its contents.
            objWriter = new System.IO.StreamWriter(Constants.AppUtil.getPhysicalPath(@"~/Xml/ValidateOPACredential.XML"));
            objSerializer.Serialize(objWriter, insuranceMatrixObj);
            // Close flushes the buffered text to the file; until then the file may be incomplete.
            objWriter.Close();
        }
    }
}
