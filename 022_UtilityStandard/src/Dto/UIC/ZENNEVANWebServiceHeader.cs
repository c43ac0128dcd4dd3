/*
 * Header shared by the ZENNEVAN request and response DTOs; its five int values read as 0 when
 * unset.
 */
namespace Utility.Standard.Dto.UIC
{
   public class ZENNEVANWebServiceHeader
    {
        public int Account_Nbr { get; set; }
        public int Fl_Nbr { get; set; }
        public int Fl_Exp_CcYy { get; set; }
        public int Fl_Exp_Mm { get; set; }
        public int Sup_Nbr { get; set; }
    }
}
