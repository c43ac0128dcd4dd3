/*
 * Wraps one byte array, stored and returned as the same reference.
 */
namespace GenUtil.Dto.OO
{
    public class TempDto
    {
        private byte[] _RouteSolver;

        public byte[] RouteSolver
        {
            get { return _RouteSolver; }
            set { _RouteSolver = value; }
        }


    }
}
