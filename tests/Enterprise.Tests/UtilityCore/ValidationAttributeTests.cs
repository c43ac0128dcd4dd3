/*
 * Runs the view-model validation attributes through Validator, against small models that each
 * carry the attributes under test. The constructor installs SettingsProxy, whose "code:name,args"
 * messages let invalidMembers reduce each failure to the member it names, so tests compare ordered
 * member lists. SettingsProxy, declared at the end, also answers the 1900 to 2100 year bounds for
 * the other tests in this collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using Utility.Core.Util;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.UtilityCoreTests
{
    /// <summary>
    /// The validation attributes of the view models, run through the DataAnnotations validator the
    /// way MVC runs them. Messages come from Constants.UtilSettings, here a stand-in that answers
    /// with the message code and the year bounds.
    /// </summary>
    [Collection("UtilityCoreSettings")]
    public class ValidationAttributeTests
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test starts with SettingsProxy installed
        /// even if another test replaced the settings.
        /// </summary>
        public ValidationAttributeTests()
        {
            Constants.UtilSettings = SettingsProxy.Create();
        }

        /// <summary>
        /// One property per range type; Miles uses the explicit bounds 0.1 to 99999.99.
        /// </summary>
        private class RangeModel
        {
            [cRange(cRangeAttribute.RangeType.AccountNo)] public string AccountNo { get; set; }
            [cRange(cRangeAttribute.RangeType.Inch)] public string Inch { get; set; }
            [cRange(cRangeAttribute.RangeType.Latitude)] public string Latitude { get; set; }
            [cRange(cRangeAttribute.RangeType.FleetExpirationYear)] public string Year { get; set; }
            [cRange(cRangeAttribute.RangeType.Date)] public string Date { get; set; }
            [cRange(0.1, 99999.99)] public string Miles { get; set; }
        }

        private class DateModel
        {
            /// <summary>
            /// Two attributes sit on one property, so one bad value can produce two results.
            /// </summary>
            [cTextBoxMaskLengthValidator, cIsDateInFormatValidator] public string EffectiveDate { get; set; }
            [cIsCurrentOrPastDateValidator] public string DepositDate { get; set; }
            [cTextBoxDateCompareValidator(otherPropertyName = "ToDate")] public string FromDate { get; set; }
            public string ToDate { get; set; }
        }

        private class AmountModel
        {
            [cIsAmount] public string Any { get; set; }
            [cIsAmount(allowNegative: false)] public string NotNegative { get; set; }
            [cIsAmount(allowZero: false)] public string NotZero { get; set; }
        }

        private static List<string> invalidMembers(object model)
        {
            List<ValidationResult> results = new List<ValidationResult>();
            // The last argument must be true. Without it, the validator checks only Required
            // attributes and none of these would run.
            Validator.TryValidateObject(model, new ValidationContext(model), results, true);
            // The stand-in message is "code:DisplayName,...": the display name is the member.
            return results.ConvertAll(r => r.ErrorMessage.Split(':')[1].Split(',')[0]);
        }

        [Fact]
        public void RangeTypesBoundTheirFields()
        {
            // Edge values that pass: Inch 11 is the upper bound, Miles 0.1 the lower, and Year
            // 2030 lies inside 1900 to 2100.
            Assert.Empty(invalidMembers(new RangeModel { AccountNo = "999999999", Inch = "11", Latitude = "-89.5", Year = "2030", Date = "12/31/2020", Miles = "0.1" }));
            // Each value sits just outside its rule: Inch 12 is above 11, Year 1899 is below 1900
            // and Miles 0 is below 0.1. Results come back in property order.
            Assert.Equal(new[] { "AccountNo", "Inch", "Latitude", "Year", "Date", "Miles" },
                invalidMembers(new RangeModel { AccountNo = "0", Inch = "12", Latitude = "90.1", Year = "1899", Date = "not a date", Miles = "0" }));
            // Blank fields are left to the required rules.
            Assert.Empty(invalidMembers(new RangeModel { AccountNo = "", Date = "" }));
        }

        [Fact]
        public void RangeMessageNamesTheBounds()
        {
            List<ValidationResult> results = new List<ValidationResult>();
            RangeModel model = new RangeModel { Inch = "15" };
            Validator.TryValidateObject(model, new ValidationContext(model), results, true);
            // The message carries the code, then the display name, then the lower and upper
            // bounds.
            Assert.Equal("GEN05:Inch,0,11", Assert.Single(results).ErrorMessage);
        }

        [Fact]
        public void DatesMustBeWholeInFormatPastAndInOrder()
        {
            // 02/29/2024 is a leap day, so it passes both the mask and the format check.
            Assert.Empty(invalidMembers(new DateModel { EffectiveDate = "02/29/2024", DepositDate = "01/01/2020", FromDate = "01/01/2020", ToDate = "01/02/2020" }));
            // The unfilled mask fails both attributes on the property, hence two entries for one
            // field.
            Assert.Equal(new[] { "EffectiveDate", "EffectiveDate" }, invalidMembers(new DateModel { EffectiveDate = "02/__/2024" }));
            // Full length but with its parts in a different order, so only one of the two
            // attributes reports it.
            Assert.Equal(new[] { "EffectiveDate" }, invalidMembers(new DateModel { EffectiveDate = "2024-02-29" }));
            // GEN38 names the later date first, then the one that must not pass it.
            Assert.Equal(new[] { "DepositDate", "ToDate" },
                invalidMembers(new DateModel { DepositDate = DateTime.Now.AddDays(2).ToString("MM/dd/yyyy"), FromDate = "01/03/2020", ToDate = "01/02/2020" }));
        }

        [Fact]
        public void AmountsMustBeNumbersWithinTheirSign()
        {
            // Thousands separators, a leading minus and a dollar sign are all accepted, and zero
            // passes where only negatives are barred.
            Assert.Empty(invalidMembers(new AmountModel { Any = "-1,234.50", NotNegative = "0", NotZero = "$12.00" }));
            // "-0.01" counts as negative and "0.00" as zero, so each fails its own restriction.
            Assert.Equal(new[] { "Any", "NotNegative", "NotZero" }, invalidMembers(new AmountModel { Any = "12a", NotNegative = "-0.01", NotZero = "0.00" }));
        }

        [Fact]
        public void DisplayFormatTypeGivesTheApplicationDateFormat()
        {
            // The application date format is wrapped in a single-placeholder composite format
            // string.
            Assert.Equal("{0:" + Constants.MvcFormatDate + "}", new cDisplayFormatAttribute(cDisplayFormatAttribute.DisplayFormatType.DateFormat).DataFormatString);
        }
    }

    /// <summary>
    /// IUtilSettings stand-in: ApplicationMessages answers "code:arg,arg"; MinYear/MaxYear are
    /// 1900/2100; every other member its default.
    /// </summary>
    public class SettingsProxy : DispatchProxy
    {
        /// <summary>
        /// Returns a new proxy implementing IUtilSettings.
        /// </summary>
        public static IUtilSettings Create()
        {
            return DispatchProxy.Create<IUtilSettings, SettingsProxy>();
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            switch (targetMethod.Name)
            {
                case "ApplicationMessages":
                    // With more than one argument, the last is taken as the string[] of message
                    // arguments; with one, there are none, so ("GEN41") gives "GEN41:".
                    string[] messageArgs = args.Length > 1 ? (string[])args[args.Length - 1] : new string[0];
                    // With three or more arguments the code is the second one, otherwise the
                    // first. For example, (x, "GEN05", ["Inch","0","11"]) gives "GEN05:Inch,0,11".
                    return new AppError((string)args[args.Length > 2 ? 1 : 0] + ":" + string.Join(",", messageArgs));
                case "get_MinYear":
                    return "1900";
                case "get_MaxYear":
                    return "2100";
            }
            // Any other member returns the default for value types and null for reference types.
            return targetMethod.ReturnType.IsValueType ? Activator.CreateInstance(targetMethod.ReturnType) : null;
        }
    }
}
