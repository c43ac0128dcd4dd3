/*
 * Describes one temporary route restriction for data-contract transport. It holds width, height,
 * length and GVW values, two status strings, effective and expiry dates, reason, description,
 * warning number and message, highway name, contact, creating user and user e-mail. Each property
 * reads and writes only its own private field.
 */
using System;
using System.Runtime.Serialization;


namespace GenUtil.Dto.Routing.VO
{
    [DataContract]
    [Serializable]
    public class TemporaryRestriconsVo
    {


        /// <summary>
        /// _RouteUID has no [DataMember], so DataContractSerializer leaves the route id out.
        /// Field-based [Serializable] formatting still includes routeUID.
        /// </summary>
        public long _RouteUID
          {
              get { return routeUID; }
              set { routeUID = value; }
          }
        long routeUID;
        /// <summary>
        /// Width, Height, Length and GVW read as 0 until they are set.
        /// </summary>
        double width;

        [DataMember]
        public double Width
        {
            get { return width; }
            set { width = value; }
        }
        double height;

        [DataMember]
        public double Height
        {
            get { return height; }
            set { height = value; }
        }
        double length;

        [DataMember]
        public double Length
        {
            get { return length; }
            set { length = value; }
        }
        double _GVW;
        [DataMember]
        public double GVW
        {
            get { return _GVW; }
            set { _GVW = value; }
        }
        string constatus;
        [DataMember]
        public string Constatus
        {
            get { return constatus; }
            set { constatus = value; }
        }
        /// <summary>
        /// Both dates are non-nullable DateTime values, so an unset date reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        DateTime restriction_Eff_Dt;

        [DataMember]
        public DateTime Restriction_Eff_Dt
        {
            get { return restriction_Eff_Dt; }
            set { restriction_Eff_Dt = value; }
        }
        DateTime restriction_Exp_Dt;
        [DataMember]
        public DateTime Restriction_Exp_Dt
        {
            get { return restriction_Exp_Dt; }
            set { restriction_Exp_Dt = value; }
        }
        string reason;
        [DataMember]
        public string Reason
        {
            get { return reason; }
            set { reason = value; }
        }
        string description;
        [DataMember]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        /// <summary>
        /// Warning is an int kept apart from the WarningMsg text, and the class enforces no rule
        /// linking the two.
        /// </summary>
        int warning;
        [DataMember]
        public int Warning
        {
            get { return warning; }
            set { warning = value; }
        }
        string warningMsg;
        [DataMember]
        public string WarningMsg
        {
            get { return warningMsg; }
            set { warningMsg = value; }
        }
        string highwayName;
        [DataMember]
        public string HighwayName
        {
            get { return highwayName; }
            set { highwayName = value; }
        }
        string contactInfo;
        [DataMember]
        public string ContactInfo
        {
            get { return contactInfo; }
            set { contactInfo = value; }
        }
        string createUserId;
        [DataMember]
        public string CreateUserId
        {
            get { return createUserId; }
            set { createUserId = value; }
        }
        string status;
        [DataMember]
         public string Status
        {
            get { return status; }
            set { status = value; }
        }

        string userEmailId;
        [DataMember]
         public string UserEmailId
        {
            get { return userEmailId; }
            set { userEmailId = value; }
        }
    }
}
