/*
 * Holds the bridge formula values of one axle group: its group number, axle count, weight requests
 * and ratios under N, R and E prefixes, an allowable group weight, a cumulative inter-axle
 * spacing, and a language setting. Only the constructor that takes a language can be used, because
 * the parameterless one throws. GroupName is the one computed member: it joins a fixed English or
 * French label with AxleGroup, depending on the language setting. Every other property stores and
 * returns its field with no checks.
 */
using static GenUtil.Util.Constants;
using System;

namespace GenUtil.Dto.OO.Vo
{
    public class BridgeFormulaAxleGroupVo
    {
        private short axleGroup;
        private int noOfAxle;
        private int nTotalWeightRequest;
        private int rTotalWeightRequest;
        private int eTotalWeightRequest;
        private decimal nAxleGroupRatio;
        private decimal rAxleGroupRatio;
        private decimal eAxleGroupRatio;
        private decimal allowableGroupWeight;
        /// <summary>
        /// Stored as given; nothing here computes it from the ratios, the weight requests or the
        /// axle count.
        /// </summary>
        private decimal cummulativeInterAxleSpacing;
        /// <summary>
        /// Starts as LanguagePreferences.ENGLISH, but the usable constructor always overwrites it
        /// with whatever it is given, null included.
        /// </summary>
        private string languagePrefrence = LanguagePreferences.ENGLISH;

        /// <summary>
        /// Both labels end in a space so that the group number reads as a separate word.
        /// </summary>
        private static readonly string Groupstr = "Group ";

        private static readonly string GroupstrFR = "groupe ";

        public BridgeFormulaAxleGroupVo(String languagePrefrence)
        {
            LanguagePrefrence = languagePrefrence;
        }

        /// <summary>
        /// Always throws, so an instance can only be created through the constructor that takes a
        /// language, and any caller that relies on a parameterless constructor fails at runtime.
        /// </summary>
        public BridgeFormulaAxleGroupVo()
        {
            throw new Exception();
        }

        public string LanguagePrefrence
        {
            set
            {
                languagePrefrence = value;
            }

            get
            {
                return languagePrefrence;
            }
        }

        /// <summary>
        /// Uses the English label only when the setting equals LanguagePreferences.ENGLISH by
        /// ordinal string comparison; any other value, including null, gets the French label.
        /// Example: AxleGroup 3 gives "Group 3" in English and "groupe 3" otherwise.
        /// </summary>
        public string GroupName
        {
            get
            {
                if (LanguagePrefrence == LanguagePreferences.ENGLISH)
                {
                    return Groupstr + AxleGroup;
                }
                else
                {
                    return GroupstrFR + AxleGroup;
                }
            }
        }

        /// <summary>
        /// A short, so group numbers are limited to -32768 through 32767.
        /// </summary>
        public short AxleGroup
        {
            get
            {
                return axleGroup;
            }

            set
            {
                axleGroup = value;
            }
        }

        public int NoOfAxle
        {
            get
            {
                return noOfAxle;
            }

            set
            {
                noOfAxle = value;
            }
        }

        public int NTotalWeightRequest
        {
            get
            {
                return nTotalWeightRequest;
            }

            set
            {
                nTotalWeightRequest = value;
            }
        }

        public int RTotalWeightRequest
        {
            get
            {
                return rTotalWeightRequest;
            }

            set
            {
                rTotalWeightRequest = value;
            }
        }

        public int ETotalWeightRequest
        {
            get
            {
                return eTotalWeightRequest;
            }

            set
            {
                eTotalWeightRequest = value;
            }
        }

        public decimal NAxleGroupRatio
        {
            get
            {
                return nAxleGroupRatio;
            }

            set
            {
                nAxleGroupRatio = value;
            }
        }

        public decimal RAxleGroupRatio
        {
            get
            {
                return rAxleGroupRatio;
            }

            set
            {
                rAxleGroupRatio = value;
            }
        }

        public decimal EAxleGroupRatio
        {
            get
            {
                return eAxleGroupRatio;
            }

            set
            {
                eAxleGroupRatio = value;
            }
        }

        public decimal AllowableGroupWeight
        {
            get
            {
                return allowableGroupWeight;
            }

            set
            {
                allowableGroupWeight = value;
            }
        }

        public decimal CummulativeInterAxleSpacing
        {
            get
            {
                return cummulativeInterAxleSpacing;
            }

            set
            {
                cummulativeInterAxleSpacing = value;
            }
        }
    }
}
