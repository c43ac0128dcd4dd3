/*
 * Pairs a jurisdiction string with a weight kept as text; both stay null until set, with no
 * parsing here.
 */
namespace Utility.Standard.Dto.IRP
{
    public class JurWeightFormDto
    {
        private string juris;

        private string weight;

        public string Juris
        {
            get { return juris; }
            set { juris = value; }
        }


        public string Weight
        {
            get { return weight; }
            set { weight = value; }
        }
    }
}
