/*
 * Holds a single byte array, RouteSolver, which starts as null and is stored and returned by
 * reference without copying.
 */
namespace Utility.Standard.Dto.OO
{
    public class TempDto
    {
        ///<summary>
        /// Default class constructor
        ///</summary>
        public TempDto() { }

        public byte[] RouteSolver 
        {
            set { _RouteSolver = value; }
            get { return _RouteSolver; }
        }

        private byte[] _RouteSolver = null;
    }
}
