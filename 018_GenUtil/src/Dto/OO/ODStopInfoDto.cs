/*
 * Serializable holder of a place name and two doubles, X and Y, with no logic of its own.
 */
using System;

namespace GenUtil.Dto.OO
{
    [Serializable]
    public class ODStopInfoDto
    {
        private String nameOfPlace;
        private double x;
        private double y;
        public String NameOfPlace { get => nameOfPlace; set => nameOfPlace = value; }
        public double X { get => x; set => x = value; }
        public double Y { get => y; set => y = value; }
    }
}
