using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO.Vo
{
    /// <summary>
    /// One axle group row in a bridge formula calculation, holding N, R and E values of requested
    /// weight and group ratio. Nothing here computes or checks these values.
    /// </summary>
    public class BridgeFormulaAxleGroupVo
    {
        //Constants
        static readonly String Groupstr = "Group ";
        /// <summary>
        /// The trailing space in both constants separates the word from the number in GroupName.
        /// </summary>
        static readonly String GroupstrFR = "groupe ";

        /// <summary>
        /// Constructor taking the language preference.
        /// </summary>
        public BridgeFormulaAxleGroupVo(String languagePrefrence)
        {
            // The value is not checked, and any value other than the English constant gives the
            // French label.
            LanguagePrefrence = languagePrefrence;
           
        }
        /// <summary>
        /// Always throws, so every instance has to be built with a language preference. Code that
        /// creates objects through a parameterless constructor cannot build this type.
        /// </summary>
        public BridgeFormulaAxleGroupVo()
        {
            throw new Exception();
        }
        /// <summary>
        /// LanguagePrefrence field declaration.
        /// </summary>
        private String languagePrefrence = Constants.LanguagePreferences.ENGLISH;

        /// <summary>
        /// Public method to get and set the value for LanguagePrefrence.
        /// </summary>
        public String LanguagePrefrence
        {
            get { return languagePrefrence; }
            set { languagePrefrence = value; }
        }
        /// <summary>
        /// This property is added for sorting purpose.
        /// Group -G
        /// </summary>
        public string GroupName
        {
            get
            {
                // The label compares as text, so "Group 10" sorts before "Group 2". For example,
                // AxleGroup 3 gives "Group 3" in English and "groupe 3" otherwise, null preference
                // included.
                return LanguagePrefrence == Constants.LanguagePreferences.ENGLISH ? Groupstr + AxleGroup.ToString() : GroupstrFR + AxleGroup.ToString();
            }
        }

        /// <summary>
        /// AxleGroup field declaration.
        /// </summary>
        private short axleGroup;

        /// <summary>
        /// Method to get and set the vale for AxleGroup.
        /// </summary>
        public short AxleGroup
        {
            get { return axleGroup; }
            set { axleGroup = value; }
        }
      
        /// <summary>
        /// NoOfAxle field declaration.
        /// </summary>
        private int noOfAxle;

        /// <summary>
        /// Method to get and set the value for No of Axle.
        /// </summary>
        public int NoOfAxle
        {
            get { return noOfAxle; }
            set { noOfAxle = value; }
        }
        /// <summary>
        /// NTotalWeightRequest field declaration.
        /// </summary>
        private int nTotalWeightRequest;

        /// <summary>
        /// Method to get and set the value for NTotalWeightRequest.
        /// </summary>
        public int NTotalWeightRequest
        {
            get { return nTotalWeightRequest; }
            set { nTotalWeightRequest = value; }
        }
        /// <summary>
        /// RTotalWeightRequest field declaration.
        /// </summary>
        private int rTotalWeightRequest;

        /// <summary>
        /// Method to get and set the value for RTotalWeightRequest.
        /// </summary>
        public int RTotalWeightRequest
        {
            get { return rTotalWeightRequest; }
            set { rTotalWeightRequest = value; }
        }
        /// <summary>
        /// ETotalWeightRequest field declaration.
        /// </summary>
        private int eTotalWeightRequest;

        /// <summary>
        /// Method to get and set the value for ETotalWeightRequest.
        /// </summary>
        public int ETotalWeightRequest
        {
            get { return eTotalWeightRequest; }
            set { eTotalWeightRequest = value; }
        }
        /// <summary>
        /// NAxleGroupRatio field declaration.
        /// </summary>
        private decimal nAxleGroupRatio;

        /// <summary>
        /// Method to get and set the value for NAxleGroupRatio.
        /// </summary>
        public decimal NAxleGroupRatio
        {
            get { return nAxleGroupRatio; }
            set { nAxleGroupRatio = value; }
        }
        /// <summary>
        /// RAxleGroupRatio field declaration.
        /// </summary>
        private decimal rAxleGroupRatio;

        /// <summary>
        /// Method to get and set the value for RAxleGroupRatio.
        /// </summary>
        public decimal RAxleGroupRatio
        {
            get { return rAxleGroupRatio; }
            set { rAxleGroupRatio = value; }
        }
        /// <summary>
        /// EAxleGroupRatio field declaration.
        /// </summary>
        private decimal eAxleGroupRatio;

        /// <summary>
        /// Method to get and set the value for EAxleGroupRatio.
        /// </summary>
        public decimal EAxleGroupRatio
        {
            get { return eAxleGroupRatio; }
            set { eAxleGroupRatio = value; }
        }
        /// <summary>
        /// AllowableGroupWeight field declaration.
        /// </summary>
        private decimal allowableGroupWeight;

        /// <summary>
        /// Method to get and set the value of AllowableGroupWeight.
        /// </summary>
        public decimal AllowableGroupWeight
        {
            get { return allowableGroupWeight; }
            set { allowableGroupWeight = value; }
        }
        /// <summary>
        /// CummulativeInterAxleSpacing field declaration.
        /// </summary>
        private decimal cummulativeInterAxleSpacing;

        /// <summary>
        /// Method to get and set the value for CummulativeInterAxleSpacing.
        /// </summary>
        public decimal CummulativeInterAxleSpacing
        {
            get { return cummulativeInterAxleSpacing; }
            set { cummulativeInterAxleSpacing = value; }
        }
    }
}
