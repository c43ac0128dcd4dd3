/*
 * Gathers the key strings for looking up configuration settings, so every reader of a setting uses
 * the same spelling. Unlike the other code holders, these are const, so their values are copied
 * into calling code at compile time and can label switch cases. Most keys are hyphenated
 * lowercase, but a few use other forms, so each must be used exactly as written.
 */
namespace com.welvidex.feecalc.constants
{
    public class ConfigKeys
    {
        public const string CalcCanadianFeesInUSDollar = "calc-canadian-fee-in-us-dollar";
        public const string hand_calc_enabled = "hand-calc-enabled";
        public const string feecalc_config = "feecalc-config";
        public const string fee_calc_table_based = "fee-calc-table-based";
        public const string allow_foreign_jur_stored_credit = "allow-foreign-jur-stored-credit";
        public const string allow_foreign_jur_stored_credit_on_supplement = "allow-foreign-jur-stored-credit-on-supplement";
        public const string BASE_JURISDICTION = "BASE_JURISDICTION";
        public const string canadian_wgt_in_kg = "canadian-wgt-in-kg";
        public const string EvTaxFeeEffDate = "EvTaxFeeEffDate";
        public const string schema = "schema";
        public const string large_carrier_pool_size = "large-carrier-pool-size";
        public const string large_carrier_time_out = "large-carrier-time-out";
    }
}
