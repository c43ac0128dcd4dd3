using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Utility.Standard.Dto.Mobile.OO
{
    /// <summary>
    /// Application Status of permit
    /// </summary>
    public class ApplicationStatus
    {
        #region Properties
        /// <summary>
        /// Text
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// Value
        /// </summary>
        public string Value { get; set; }
        #endregion
    }

    /// <summary>
    /// Errors
    /// </summary>
    public class Errors
    {
        #region Properties
        /// <summary>
        /// Error_Code
        /// </summary>
        public string Error_Code { get; set; }
        /// <summary>
        /// Error_Type
        /// </summary>
        public string Error_Type { get; set; }
        /// <summary>
        /// Error_Message
        /// </summary>
        public string Error_Message { get; set; }
        #endregion
    }
    /// <summary>
    /// MPermitRouteVo
    /// </summary>
    public class MPermitRouteVo
    {
        #region Properties

        /// <summary>
        /// Origin
        /// </summary>
        public string Origin { get; set; }
        /// <summary>
        /// Destination
        /// </summary>
        public string Destination { get; set; }
        /// <summary>
        /// TotalDist
        /// </summary>
        public string TotalDist { get; set; }
        /// <summary>
        /// ViaPoint
        /// </summary>
        public string ViaPoint { get; set; }
        /// <summary>
        /// ViaRoute
        /// </summary>
        public string ViaRoute { get; set; }
        #endregion
    }
    /// <summary>
    /// Mobile UpdatePermitsStatusVo
    /// </summary>
    [Serializable()]
    [DataContract]
    public class MUpdatePermitStatusVo
    {
        #region Properties

        /// <summary>
        /// IsUpdated
        /// </summary>
        [DataMember]
        public bool IsUpdated { get; set; }

        /// <summary>
        /// Service Errors
        /// </summary>
        [DataMember]
        public List<Errors> Errors { get; set; }
        #endregion
    }
    /// <summary>
    /// MVehicleDetailsVo
    /// </summary>
    public class MVehicleDetailsVo
    {
        #region Properties

        /// <summary>
        /// VehType
        /// </summary>
        public string VehType { get; set; }
        /// <summary>
        /// VIN
        /// </summary>
        public string VIN { get; set; }
        /// <summary>
        /// Make
        /// </summary>
        public string Make { get; set; }
        /// <summary>
        /// Year
        /// </summary>
        public string Year { get; set; }
        /// <summary>
        /// PlateNo
        /// </summary>
        public string PlateNo { get; set; }
        /// <summary>
        /// Jurisdiction
        /// </summary>
        public string Jurisdiction { get; set; }
        /// <summary>
        /// UnitNo
        /// </summary>
        public string UnitNo { get; set; }
        /// <summary>
        /// VehId
        /// </summary>
        public string VehId { get; set; }
        /// <summary>
        /// Uid
        /// </summary>
        public string UID { get; set; }
        /// <summary>
        /// VehCode
        /// </summary>
        public string VehCode { get; set; }
        /// <summary>
        /// VehUsageType
        /// </summary>
        public string VehUsageType { get; set; }
        #endregion
    }
}
