/*
 * Declares one static class of public string fields that give fixed text a name, so other code can
 * refer to a field instead of retyping the text. In many entries the string equals the field name,
 * but some do not: NEW_MILEAGE holds "NEW_DB_MILEAGE" and CMV_FEE_RATE holds "NEW_CMV_FEE_RATE".
 * Any comparison against stored or exchanged text therefore depends on the value, not the
 * identifier. Many concepts come as a NEW_ and OLD_ pair, often with further entries ending in
 * _KEY, _RATE, _FORMULA, _COMPUTE, _BEFORE_ROUND or _AFTER_ROUND. The class has no methods and no
 * state beyond these fields, which are initialized before their first use.
 */
namespace com.welvidex.feecalc.constants
{
    /// <summary>
    /// These are static fields, not const, so their values are read at run time. Callers in other
    /// assemblies therefore see a changed value without being rebuilt, and for the same reason no
    /// entry can serve as a switch case label or an attribute argument. Nothing marks the fields
    /// readonly, so an assignment anywhere changes the string that every later reader in the
    /// process sees.
    /// </summary>
    public static class HandCalcKeys
    {
        /// <summary>
        /// The value equals the field name. Renaming the field with a refactoring tool changes
        /// references but leaves this text unchanged, so data already written under
        /// "CREDIT_FEE_FORMULA" still matches. Editing the quoted text changes what matches.
        /// </summary>
        public static string CREDIT_FEE_FORMULA = "CREDIT_FEE_FORMULA";

        /// <summary>
        /// The county over-weight entries for the new side are a fee, a factor, a fee rate and,
        /// further down, a fee rate key. They are ordinary fields with no link between them, so
        /// keeping them consistent is up to the code that reads them.
        /// </summary>
        public static string NEW_VEHICLE_COUNTY_OVER_WEIGHT_FEE = "NEW_VEHICLE_COUNTY_OVER_WEIGHT_FEE";

        public static string NEW_VEHICLE_COUNTY_OVER_WEIGHT_FACTOR = "NEW_VEHICLE_COUNTY_OVER_WEIGHT_FACTOR";

        public static string NEW_VEHICLE_COUNTY_OVER_WEIGHT_FEE_RATE = "NEW_VEHICLE_COUNTY_OVER_WEIGHT_FEE_RATE";

        /// <summary>
        /// The ICF fee comes as a NEW_ and OLD_ pair whose values differ only in the prefix.
        /// Mistyping the prefix at a call site still compiles and quietly selects the other side's
        /// entry.
        /// </summary>
        public static string NEW_VEHICLE_ICF_FEE = "NEW_VEHICLE_ICF_FEE";

        public static string OLD_VEHICLE_ICF_FEE = "OLD_VEHICLE_ICF_FEE";

        /// <summary>
        /// The _KEY entry is a separate string from NEW_VEHICLE_COUNTY_OVER_WEIGHT_FEE_RATE. Two
        /// lookups, one with and one without the suffix, address different entries even though the
        /// names share the same stem.
        /// </summary>
        public static string NEW_VEHICLE_COUNTY_OVER_WEIGHT_FEE_RATE_KEY = "NEW_VEHICLE_COUNTY_OVER_WEIGHT_FEE_RATE_KEY";

        /// <summary>
        /// The improvement fee has a rate key and a rate as two distinct strings. The OLD_
        /// equivalents appear later in the class, together with a _RATE_COMPUTE entry for each side
        /// near the end.
        /// </summary>
        public static string NEW_IMPROVEMENT_FEE_RATE_KEY = "NEW_IMPROVEMENT_FEE_RATE_KEY";

        public static string NEW_IMPROVEMENT_FEE_RATE = "NEW_IMPROVEMENT_FEE_RATE";

        /// <summary>
        /// The electric fee on the new side runs through four entries: rate key, rate, compute and
        /// after-round. The OLD_ side repeats the same four suffixes under the OLD_ELECTRIC_
        /// prefix, and the hybrid entries follow the same four-part pattern.
        /// </summary>
        public static string NEW_ELECTRIC_FEE_RATE_KEY = "NEW_ELECTRIC_FEE_RATE_KEY";

        public static string NEW_ELECTRIC_FEE_RATE = "NEW_ELECTRIC_FEE_RATE";

        public static string NEW_ELECTRIC_FEE_COMPUTE = "NEW_ELECTRIC_FEE_COMPUTE";

        public static string NEW_ELECTRIC_FEE_AFTER_ROUND = "NEW_ELECTRIC_FEE_AFTER_ROUND";

        /// <summary>
        /// The ARCS fee for the new side uses a plain _FEE_KEY suffix rather than _FEE_RATE_KEY, so
        /// the suffix pattern differs from the electric and hybrid groups. The OLD_VEHICLE_ARCS_
        /// entries mirror these four.
        /// </summary>
        public static string NEW_VEHICLE_ARCS_FEE_KEY = "NEW_VEHICLE_ARCS_FEE_KEY";

        public static string NEW_VEHICLE_ARCS_FEE = "NEW_VEHICLE_ARCS_FEE";

        public static string NEW_VEHICLE_ARCS_FEE_RATE = "NEW_VEHICLE_ARCS_FEE_RATE";

        public static string NEW_VEHICLE_ARCS_FEE_COMPUTE = "NEW_VEHICLE_ARCS_FEE_COMPUTE";

        /// <summary>
        /// Hybrid entries are listed in the order rate key, compute, rate, after-round, which
        /// differs from the electric group's order. Order in the class has no effect on the values.
        /// </summary>
        public static string NEW_HYBRID_FEE_RATE_KEY = "NEW_HYBRID_FEE_RATE_KEY";

        public static string NEW_HYBRID_FEE_COMPUTE = "NEW_HYBRID_FEE_COMPUTE";

        public static string NEW_HYBRID_FEE_RATE = "NEW_HYBRID_FEE_RATE";

        public static string NEW_HYBRID_FEE_AFTER_ROUND = "NEW_HYBRID_FEE_AFTER_ROUND";

        /// <summary>
        /// The new-side propane entries split into two families: plain FEE and LIC_FEE. Each family
        /// has its own key, so the two are looked up independently.
        /// </summary>
        public static string NEW_VEHICLE_PROPANE_FEE_KEY = "NEW_VEHICLE_PROPANE_FEE_KEY";

        public static string NEW_VEHICLE_PROPANE_LIC_FEE_KEY = "NEW_VEHICLE_PROPANE_LIC_FEE_KEY";

        public static string NEW_VEHICLE_PROPANE_FEE = "NEW_VEHICLE_PROPANE_FEE";

        public static string NEW_VEHICLE_PROPANE_FEE_COMPUTE = "NEW_VEHICLE_PROPANE_FEE_COMPUTE";

        public static string NEW_VEHICLE_PROPANE_FEE_AFTER_ROUND = "NEW_VEHICLE_PROPANE_FEE_AFTER_ROUND";

        /// <summary>
        /// The LIC compute and round entries on the new side are named
        /// NEW_VEHICLE_PROPANE_LIC_COMPUTE and NEW_VEHICLE_PROPANE_LIC_ROUND. The OLD_ side uses
        /// the longer LIC_FEE_COMPUTE and LIC_FEE_AFTER_ROUND, so swapping the prefix alone does
        /// not give the matching old field.
        /// </summary>
        public static string NEW_VEHICLE_PROPANE_LIC_FEE = "NEW_VEHICLE_PROPANE_LIC_FEE";

        public static string NEW_VEHICLE_PROPANE_LIC_COMPUTE = "NEW_VEHICLE_PROPANE_LIC_COMPUTE";

        public static string NEW_VEHICLE_PROPANE_LIC_ROUND = "NEW_VEHICLE_PROPANE_LIC_ROUND";

        /// <summary>
        /// The old-side propane entries repeat the fee and LIC_FEE families with OLD_ prefixes.
        /// Each value matches its field name exactly.
        /// </summary>
        public static string OLD_VEHICLE_PROPANE_FEE_KEY = "OLD_VEHICLE_PROPANE_FEE_KEY";

        public static string OLD_VEHICLE_PROPANE_LIC_FEE_KEY = "OLD_VEHICLE_PROPANE_LIC_FEE_KEY";

        public static string OLD_VEHICLE_PROPANE_FEE = "OLD_VEHICLE_PROPANE_FEE";

        public static string OLD_VEHICLE_PROPANE_FEE_COMPUTE = "OLD_VEHICLE_PROPANE_FEE_COMPUTE";

        public static string OLD_VEHICLE_PROPANE_FEE_AFTER_ROUND = "OLD_VEHICLE_PROPANE_FEE_AFTER_ROUND";

        public static string OLD_VEHICLE_PROPANE_LIC_FEE = "OLD_VEHICLE_PROPANE_LIC_FEE";

        public static string OLD_VEHICLE_PROPANE_LIC_FEE_COMPUTE = "OLD_VEHICLE_PROPANE_LIC_FEE_COMPUTE";

        public static string OLD_VEHICLE_PROPANE_LIC_FEE_AFTER_ROUND = "OLD_VEHICLE_PROPANE_LIC_FEE_AFTER_ROUND";

        /// <summary>
        /// The old-side ARCS entries: key, fee, rate and compute. They pair with the
        /// NEW_VEHICLE_ARCS_ entries above, one suffix for one suffix.
        /// </summary>
        public static string OLD_VEHICLE_ARCS_FEE_KEY = "OLD_VEHICLE_ARCS_FEE_KEY";

        public static string OLD_VEHICLE_ARCS_FEE = "OLD_VEHICLE_ARCS_FEE";

        public static string OLD_VEHICLE_ARCS_FEE_RATE = "OLD_VEHICLE_ARCS_FEE_RATE";

        public static string OLD_VEHICLE_ARCS_FEE_COMPUTE = "OLD_VEHICLE_ARCS_FEE_COMPUTE";

        /// <summary>
        /// The old improvement rate key and rate mirror the new pair. Only the prefix differs in
        /// both the names and the values.
        /// </summary>
        public static string OLD_IMPROVEMENT_FEE_RATE_KEY = "OLD_IMPROVEMENT_FEE_RATE_KEY";

        public static string OLD_IMPROVEMENT_FEE_RATE = "OLD_IMPROVEMENT_FEE_RATE";

        /// <summary>
        /// The old electric group has the same four suffixes as the new one: RATE_KEY, RATE,
        /// COMPUTE and AFTER_ROUND.
        /// </summary>
        public static string OLD_ELECTRIC_FEE_RATE_KEY = "OLD_ELECTRIC_FEE_RATE_KEY";

        public static string OLD_ELECTRIC_FEE_RATE = "OLD_ELECTRIC_FEE_RATE";

        public static string OLD_ELECTRIC_FEE_COMPUTE = "OLD_ELECTRIC_FEE_COMPUTE";

        public static string OLD_ELECTRIC_FEE_AFTER_ROUND = "OLD_ELECTRIC_FEE_AFTER_ROUND";

        /// <summary>
        /// The old hybrid group keeps the same order as the new hybrid group: rate key, compute,
        /// rate, after-round.
        /// </summary>
        public static string OLD_HYBRID_FEE_RATE_KEY = "OLD_HYBRID_FEE_RATE_KEY";

        public static string OLD_HYBRID_FEE_COMPUTE = "OLD_HYBRID_FEE_COMPUTE";

        public static string OLD_HYBRID_FEE_RATE = "OLD_HYBRID_FEE_RATE";

        public static string OLD_HYBRID_FEE_AFTER_ROUND = "OLD_HYBRID_FEE_AFTER_ROUND";

        /// <summary>
        /// Besides NEW_ and OLD_, a third prefix FINAL_ appears here. It is used for a weight fee
        /// compute and a tax rate compute that have no NEW_/OLD_ split.
        /// </summary>
        public static string NEW_VEHICLE_TAX_RATE_COMPUTE = "NEW_VEHICLE_TAX_RATE_COMPUTE";

        public static string OLD_VEHICLE_TAX_RATE_COMPUTE = "OLD_VEHICLE_TAX_RATE_COMPUTE";

        public static string FINAL_VEHICLE_WEIGHT_FEE_COMPUTE = "FINAL_VEHICLE_WEIGHT_FEE_COMPUTE";

        public static string FINAL_VEHICLE_TAX_RATE_COMPUTE = "FINAL_VEHICLE_TAX_RATE_COMPUTE";

        /// <summary>
        /// County weight and county month are separate pairs for each side, each value equal to its
        /// name.
        /// </summary>
        public static string NEW_VEHICLE_COUNTY_WEIGHT = "NEW_VEHICLE_COUNTY_WEIGHT";

        public static string OLD_VEHICLE_COUNTY_WEIGHT = "OLD_VEHICLE_COUNTY_WEIGHT";

        public static string NEW_VEHICLE_COUNTY_MONTH = "NEW_VEHICLE_COUNTY_MONTH";

        public static string OLD_VEHICLE_COUNTY_MONTH = "OLD_VEHICLE_COUNTY_MONTH";

        /// <summary>
        /// Here the OLD_ entry comes before the NEW_ one. Nothing depends on declaration order,
        /// since each field initializer is an independent string literal.
        /// </summary>
        public static string OLD_VEHICLE_SUPPLEMENT_EFFECTIVE_DATE = "OLD_VEHICLE_SUPPLEMENT_EFFECTIVE_DATE";

        public static string NEW_VEHICLE_SUPPLEMENT_EFFECTIVE_DATE = "NEW_VEHICLE_SUPPLEMENT_EFFECTIVE_DATE";

        /// <summary>
        /// Sticker year appears once per side.
        /// </summary>
        public static string NEW_VEHICLE_STICKER_YEAR = "NEW_VEHICLE_STICKER_YEAR";

        public static string OLD_VEHICLE_STICKER_YEAR = "OLD_VEHICLE_STICKER_YEAR";

        /// <summary>
        /// The value differs from the field name: NEW_VEHICLE_CALCULATOR_CHANGE_DATE holds
        /// "NEW_LAST_FEE_CHANGE_DATE". Searching stored text for the field name finds nothing, so
        /// matches must use the quoted value.
        /// </summary>
        public static string NEW_VEHICLE_CALCULATOR_CHANGE_DATE = "NEW_LAST_FEE_CHANGE_DATE";

        /// <summary>
        /// This holds "OLD_LAST_FEE_CHANGE_DATE", the old-side counterpart of the entry above. The
        /// field name again does not match the text.
        /// </summary>
        public static string OLD_VEHICLE_CALCULATOR_CHANGE_DATE = "OLD_LAST_FEE_CHANGE_DATE";

        /// <summary>
        /// NEW_VEHICLE_CALCULATOR holds "NEW_LAST_RULE_CHANGE_DATE". Its text says RULE where the
        /// entry above says FEE, so the two are distinct despite the similar field names.
        /// </summary>
        public static string NEW_VEHICLE_CALCULATOR = "NEW_LAST_RULE_CHANGE_DATE";

        /// <summary>
        /// This holds "OLD_LAST_RULE_CHANGE_DATE", so it is distinct from
        /// OLD_VEHICLE_CALCULATOR_CHANGE_DATE in the same way as the new-side pair.
        /// </summary>
        public static string OLD_VEHICLE_CALCULATOR = "OLD_LAST_RULE_CHANGE_DATE";

        /// <summary>
        /// There is a single flag name here with no NEW_ or OLD_ variant.
        /// </summary>
        public static string IS_FEE_CALCULATED = "IS_FEE_CALCULATED";

        /// <summary>
        /// These values are in mixed case, for example "VehicleBase", unlike the upper-case entries
        /// around them. Default .NET string equality and Dictionary&lt;string, T&gt; lookups are
        /// ordinal and case sensitive, so "VEHICLEBASE" or "vehiclebase" would not match.
        /// </summary>
        public static string VEHICLE_BASE_OBJECT = "VehicleBase";

        public static string FLEET_BASE_OBJECT = "FleetBase";

        /// <summary>
        /// QUERY_OBJECT holds "Query". A QUERYID entry appears further down as a separate
        /// upper-case string.
        /// </summary>
        public static string QUERY_OBJECT = "Query";

        /// <summary>
        /// The three Juris map names are mixed-case strings. Each value differs from its field name
        /// in letter case.
        /// </summary>
        public static string JURIS_MILEAGE_MAP = "JurisMileageMap";

        public static string JURIS_WEIGHT_MAP = "JurisWeightMap";

        /// <summary>
        /// JURIS_MILEAGE_PERCENTAGE_MAP holds "JurisPercentageMap", without the word Mileage. A
        /// match by the field's wording would miss it.
        /// </summary>
        public static string JURIS_MILEAGE_PERCENTAGE_MAP = "JurisPercentageMap";

        /// <summary>
        /// Day counts are kept once per side.
        /// </summary>
        public static string NEW_NUMBER_OF_DAYS = "NEW_NUMBER_OF_DAYS";

        public static string OLD_NUMBER_OF_DAYS = "OLD_NUMBER_OF_DAYS";

        /// <summary>
        /// These are the conversion formula names for each side, paired with the _KG weight entries
        /// defined near the end of the class.
        /// </summary>
        public static string NEW_VEH_KG_WGT_CONVERSION_FORMULA= "NEW_VEH_KG_WGT_CONVERSION_FORMULA";

        public static string OLD_VEH_KG_WGT_CONVERSION_FORMULA = "OLD_VEH_KG_WGT_CONVERSION_FORMULA";

        /// <summary>
        /// Seat and weight fee rates come in NEW_ and OLD_ pairs. Separate _SEAT_FEE_ and
        /// _WEIGHT_FEE_ families with keys and formulas appear further down.
        /// </summary>
        public static string NEW_VEHICLE_SEAT_FEE_RATE = "NEW_VEHICLE_SEAT_FEE_RATE";

        public static string OLD_VEHICLE_SEAT_FEE_RATE = "OLD_VEHICLE_SEAT_FEE_RATE";

        public static string NEW_VEHICLE_WEIGHT_FEE_RATE = "NEW_VEHICLE_WEIGHT_FEE_RATE";

        public static string OLD_VEHICLE_WEIGHT_FEE_RATE = "OLD_VEHICLE_WEIGHT_FEE_RATE";

        /// <summary>
        /// The tax fee rate on each side has a raw entry and an AFTER_ROUND entry. These are two
        /// strings for two values, not one value in two states.
        /// </summary>
        public static string NEW_VEHICLE_TAX_FEE_RATE = "NEW_VEHICLE_TAX_FEE_RATE";

        public static string NEW_VEHICLE_TAX_FEE_RATE_AFTER_ROUND = "NEW_VEHICLE_TAX_FEE_RATE_AFTER_ROUND";

        public static string OLD_VEHICLE_TAX_FEE_RATE = "OLD_VEHICLE_TAX_FEE_RATE";

        public static string OLD_VEHICLE_TAX_FEE_RATE_AFTER_ROUND = "OLD_VEHICLE_TAX_FEE_RATE_AFTER_ROUND";

        /// <summary>
        /// These entries are singular. NEW_ORIGINAL_FEE differs from NEW_ORIGINAL_FEES further down
        /// by a trailing S, and the two are different strings.
        /// </summary>
        public static string NEW_AUDIT_FEE_FORMULA = "NEW_AUDIT_FEE_FORMULA";

        public static string CREDIT_ORIGINAL_FEE = "CREDIT_ORIGINAL_FEE";

        public static string NEW_ORIGINAL_FEE = "NEW_ORIGINAL_FEE";

        /// <summary>
        /// The gross weight has both a formula entry and a value entry per side, so the two can be
        /// held apart.
        /// </summary>
        public static string NEW_VEHICLE_GROSS_WEIGHT_FORMULA = "NEW_VEHICLE_GROSS_WEIGHT_FORMULA";

        public static string OLD_VEHICLE_GROSS_WEIGHT_FORMULA = "OLD_VEHICLE_GROSS_WEIGHT_FORMULA";

        public static string NEW_VEHICLE_GROSS_WEIGHT = "NEW_VEHICLE_GROSS_WEIGHT";

        public static string OLD_VEHICLE_GROSS_WEIGHT = "OLD_VEHICLE_GROSS_WEIGHT";

        /// <summary>
        /// These are old-side fleet and registration names. Unprefixed FLEETNUMBER, REGYEAR,
        /// REGMONTH and SUPPLEMENTNUMBER appear further down, and a key with an OLD_ prefix never
        /// equals the unprefixed one.
        /// </summary>
        public static string OLD_FLEET_EXISTS = "OLD_FLEET_EXISTS";

        public static string OLD_SUPPLEMENTNUMBER = "OLD_SUPPLEMENTNUMBER";

        public static string OLD_REGMONTH = "OLD_REGMONTH";

        public static string OLD_REGYEAR = "OLD_REGYEAR";

        public static string OLD_FLEETNUMBER = "OLD_FLEETNUMBER";

        /// <summary>
        /// The purchase price per side has a plain entry and BEFORE_ROUND and AFTER_ROUND entries.
        /// That gives three strings per side, six in all.
        /// </summary>
        public static string NEW_VEHICLE_PURCHASE_PRICE = "NEW_VEHICLE_PURCHASE_PRICE";

        public static string OLD_VEHICLE_PURCHASE_PRICE = "OLD_VEHICLE_PURCHASE_PRICE";

        public static string NEW_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND = "NEW_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND";

        public static string NEW_VEHICLE_PURCHASE_PRICE_AFTER_ROUND = "NEW_VEHICLE_PURCHASE_PRICE_AFTER_ROUND";

        public static string OLD_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND = "OLD_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND";

        public static string OLD_VEHICLE_PURCHASE_PRICE_AFTER_ROUND = "OLD_VEHICLE_PURCHASE_PRICE_AFTER_ROUND";

        /// <summary>
        /// Exchange rate appears per side here and again as the unprefixed EXCHANGE_RATE further
        /// down. The three values are all different.
        /// </summary>
        public static string NEW_EXCHANGE_RATE = "NEW_EXCHANGE_RATE";

        public static string OLD_EXCHANGE_RATE = "OLD_EXCHANGE_RATE";

        /// <summary>
        /// These are seats and unladen weight with underscores. NEW_SEATS and NEW_UNLADENWEIGHT
        /// further down are different strings, with no VEHICLE_ part and with UNLADENWEIGHT written
        /// as one word.
        /// </summary>
        public static string NEW_VEHICLE_SEATS = "NEW_VEHICLE_SEATS";

        public static string OLD_VEHICLE_SEATS = "OLD_VEHICLE_SEATS";

        public static string NEW_VEHICLE_UNLADEN_WEIGHT = "NEW_VEHICLE_UNLADEN_WEIGHT";

        public static string OLD_VEHICLE_UNLADEN_WEIGHT = "OLD_VEHICLE_UNLADEN_WEIGHT";

        /// <summary>
        /// The MGW formula has one entry per side.
        /// </summary>
        public static string NEW_VEHICLE_MGW_FORMULA = "NEW_VEHICLE_MGW_FORMULA";

        public static string OLD_VEHICLE_MGW_FORMULA = "OLD_VEHICLE_MGW_FORMULA";

        /// <summary>
        /// CREDIT_FINAL_FEE and CREDIT_EXCESS_FEE belong to the CREDIT_ prefix family, which has no
        /// NEW_ or OLD_ split.
        /// </summary>
        public static string CREDIT_FINAL_FEE = "CREDIT_FINAL_FEE";

        public static string CREDIT_EXCESS_FEE = "CREDIT_EXCESS_FEE";

        /// <summary>
        /// Mileage percentage entries carry DB in both the name and the value.
        /// </summary>
        public static string OLD_DB_MILEAGE_PERCENTAGE = "OLD_DB_MILEAGE_PERCENTAGE";

        public static string NEW_DB_MILEAGE_PERCENTAGE = "NEW_DB_MILEAGE_PERCENTAGE";

        /// <summary>
        /// OLD_MILEAGE holds "OLD_DB_MILEAGE", which adds DB_ to the field name. The new-side entry
        /// below does the same.
        /// </summary>
        public static string OLD_MILEAGE = "OLD_DB_MILEAGE";

        public static string NEW_MILEAGE = "NEW_DB_MILEAGE";

        /// <summary>
        /// The AFTER_ROUND mileage values do not contain DB, unlike OLD_MILEAGE and NEW_MILEAGE
        /// just above.
        /// </summary>
        public static string OLD_MILEAGE_AFTER_ROUND = "OLD_MILEAGE_AFTER_ROUND";

        public static string NEW_MILEAGE_AFTER_ROUND = "NEW_MILEAGE_AFTER_ROUND";

        /// <summary>
        /// The rate fee group for each side has a value, a formula and a key, six entries in all.
        /// </summary>
        public static string NEW_RATE_FEE = "NEW_RATE_FEE";

        public static string OLD_RATE_FEE = "OLD_RATE_FEE";

        public static string NEW_RATE_FEE_FORMULA = "NEW_RATE_FEE_FORMULA";

        public static string OLD_RATE_FEE_FORMULA = "OLD_RATE_FEE_FORMULA";

        public static string NEW_RATE_FEE_KEY = "NEW_RATE_FEE_KEY";

        public static string OLD_RATE_FEE_KEY = "OLD_RATE_FEE_KEY";

        /// <summary>
        /// NEW_FEE_RATE and NEW_FEE_RATE2 are distinct strings, and CREDIT_FEE_RATE sits among
        /// them. Their _KEY counterparts are listed together further down.
        /// </summary>
        public static string NEW_FEE_RATE = "NEW_FEE_RATE";

        public static string NEW_FEE_RATE2 = "NEW_FEE_RATE2";

        public static string OLD_FEE_RATE = "OLD_FEE_RATE";

        public static string CREDIT_FEE_RATE = "CREDIT_FEE_RATE";

        public static string OLD_FEE_RATE2 = "OLD_FEE_RATE2";

        /// <summary>
        /// The county fee rate appears per side. Its keys, compute entries, before/after-round
        /// entries and a NEW_ calculation entry are spread through the class.
        /// </summary>
        public static string NEW_COUNTY_FEE_RATE = "NEW_COUNTY_FEE_RATE";

        public static string OLD_COUNTY_FEE_RATE = "OLD_COUNTY_FEE_RATE";

        /// <summary>
        /// Trailer fee rates appear here. Their formulas follow shortly, and NEW_TRAILER_FEE and
        /// OLD_TRAILER_FEE appear much later.
        /// </summary>
        public static string NEW_TRAILER_FEE_RATE = "NEW_TRAILER_FEE_RATE";

        public static string OLD_TRAILER_FEE_RATE = "OLD_TRAILER_FEE_RATE";

        /// <summary>
        /// Total seat fee has one entry per side, separate from the 14SEAT and MORE14 totals below.
        /// </summary>
        public static string NEW_TOTAL_SEAT_FEE = "NEW_TOTAL_SEAT_FEE";

        public static string OLD_TOTAL_SEAT_FEE = "OLD_TOTAL_SEAT_FEE";

        public static string NEW_TRAILER_FEE_FORMULA = "NEW_TRAILER_FEE_FORMULA";

        public static string OLD_TRAILER_FEE_FORMULA = "OLD_TRAILER_FEE_FORMULA";

        /// <summary>
        /// The digits are part of the identifier and the string alike. Each 14SEAT concept has a
        /// fee, key, formula and total per side.
        /// </summary>
        public static string NEW_14SEAT_FEE = "NEW_14SEAT_FEE";

        public static string OLD_14SEAT_FEE = "OLD_14SEAT_FEE";

        public static string NEW_14SEAT_FEE_KEY = "NEW_14SEAT_FEE_KEY";

        public static string OLD_14SEAT_FEE_KEY = "OLD_14SEAT_FEE_KEY";

        public static string NEW_14SEAT_FEE_FORMULA = "NEW_14SEAT_FEE_FORMULA";

        public static string OLD_14SEAT_FEE_FORMULA = "OLD_14SEAT_FEE_FORMULA";

        public static string NEW_TOTAL_14SEAT_FEE = "NEW_TOTAL_14SEAT_FEE";

        public static string OLD_TOTAL_14SEAT_FEE = "OLD_TOTAL_14SEAT_FEE";

        /// <summary>
        /// MORE14 entries mirror the 14SEAT ones: fee, total, key and formula per side. The value
        /// keeps MORE14 joined to SEAT by an underscore, as in NEW_MORE14_SEAT_FEE.
        /// </summary>
        public static string NEW_MORE14_SEAT_FEE = "NEW_MORE14_SEAT_FEE";

        public static string OLD_MORE14_SEAT_FEE = "OLD_MORE14_SEAT_FEE";

        public static string NEW_TOTAL_MORE14_SEAT_FEE = "NEW_TOTAL_MORE14_SEAT_FEE";

        public static string OLD_TOTAL_MORE14_SEAT_FEE = "OLD_TOTAL_MORE14_SEAT_FEE";

        public static string NEW_MORE14_SEAT_FEE_KEY = "NEW_MORE14_SEAT_FEE_KEY";

        public static string OLD_MORE14_SEAT_FEE_KEY = "OLD_MORE14_SEAT_FEE_KEY";

        public static string NEW_MORE14_SEAT_FEE_FORMULA = "NEW_MORE14_SEAT_FEE_FORMULA";

        public static string OLD_MORE14_SEAT_FEE_FORMULA = "OLD_MORE14_SEAT_FEE_FORMULA";

        /// <summary>
        /// The rate keys for CREDIT_FEE_RATE, NEW_FEE_RATE, NEW_FEE_RATE2, OLD_FEE_RATE,
        /// OLD_FEE_RATE2 and the county fee rates are grouped here. Each adds _KEY to its rate's
        /// name.
        /// </summary>
        public static string CREDIT_FEE_RATE_KEY = "CREDIT_FEE_RATE_KEY";

        public static string OLD_FEE_RATE2_KEY = "OLD_FEE_RATE2_KEY";

        public static string NEW_FEE_RATE_KEY = "NEW_FEE_RATE_KEY";

        public static string NEW_FEE_RATE2_KEY = "NEW_FEE_RATE2_KEY";

        public static string OLD_FEE_RATE_KEY = "OLD_FEE_RATE_KEY";

        public static string NEW_COUNTY_FEE_RATE_KEY = "NEW_COUNTY_FEE_RATE_KEY";

        public static string OLD_COUNTY_FEE_RATE_KEY = "OLD_COUNTY_FEE_RATE_KEY";

        /// <summary>
        /// FINAL_ and CREDIT_ compute entries sit together. FINAL_ELECTRIC_HYBRID_FEE_COMPUTE
        /// covers both fuel families in one string.
        /// </summary>
        public static string FINAL_FEE_COMPUTE = "FINAL_FEE_COMPUTE";

        public static string CREDIT_FEE_COMPUTE = "CREDIT_FEE_COMPUTE";

        public static string FINAL_ELECTRIC_HYBRID_FEE_COMPUTE = "FINAL_ELECTRIC_HYBRID_FEE_COMPUTE";

        /// <summary>
        /// Numbered credit compute entries (FEE1, FEE2) and a TAG compute are each separate from
        /// CREDIT_FEE_COMPUTE.
        /// </summary>
        public static string CREDIT_FEE1_COMPUTE = "CREDIT_FEE1_COMPUTE";

        public static string CREDIT_FEE2_COMPUTE = "CREDIT_FEE2_COMPUTE";

        public static string CREDIT_TAG_FEE_COMPUTE = "CREDIT_TAG_FEE_COMPUTE";

        /// <summary>
        /// NEW_FEE_COMPUTE, NEW_FEE1_COMPUTE and NEW_FEE2_COMPUTE are three distinct strings. The
        /// digit sits before _COMPUTE.
        /// </summary>
        public static string NEW_FEE_COMPUTE = "NEW_FEE_COMPUTE";

        public static string NEW_FEE1_COMPUTE = "NEW_FEE1_COMPUTE";

        public static string NEW_FEE2_COMPUTE = "NEW_FEE2_COMPUTE";

        public static string OLD_FEE_COMPUTE = "OLD_FEE_COMPUTE";

        /// <summary>
        /// WGT and ICF compute entries are per side. The abbreviated WGT here differs from WEIGHT
        /// in other families, so NEW_WGT_FEE_COMPUTE and NEW_VEHICLE_WEIGHT_FEE_COMPUTE are
        /// different strings.
        /// </summary>
        public static string NEW_WGT_FEE_COMPUTE = "NEW_WGT_FEE_COMPUTE";

        public static string NEW_ICF_FEE_COMPUTE = "NEW_ICF_FEE_COMPUTE";

        public static string OLD_ICF_FEE_COMPUTE = "OLD_ICF_FEE_COMPUTE";

        public static string OLD_WGT_FEE_COMPUTE = "OLD_WGT_FEE_COMPUTE";

        /// <summary>
        /// County fee compute entries are per side.
        /// </summary>
        public static string NEW_COUNTY_FEE_COMPUTE = "NEW_COUNTY_FEE_COMPUTE";

        public static string OLD_COUNTY_FEE_COMPUTE = "OLD_COUNTY_FEE_COMPUTE";

        /// <summary>
        /// The WGT fee and its after-round value are per side. NEW_VEHICLE_WEIGHT_FEE further down
        /// is a different string.
        /// </summary>
        public static string NEW_WGT_FEE = "NEW_WGT_FEE";

        public static string NEW_WGT_FEE_AFTER_ROUND = "NEW_WGT_FEE_AFTER_ROUND";

        public static string OLD_WGT_FEE = "OLD_WGT_FEE";

        public static string OLD_WGT_FEE_AFTER_ROUND = "OLD_WGT_FEE_AFTER_ROUND";

        /// <summary>
        /// NEW_ADVALOREM_FEE and NEW_VEHICLE_ADVALOREM_FEE further down are distinct, as are their
        /// AFTER_ROUND variants. A caller must pick the exact field.
        /// </summary>
        public static string NEW_ADVALOREM_FEE = "NEW_ADVALOREM_FEE";

        public static string NEW_ADVALOREM_FEE_AFTER_ROUND = "NEW_ADVALOREM_FEE_AFTER_ROUND";

        public static string OLD_ADVALOREM_FEE = "OLD_ADVALOREM_FEE";

        public static string OLD_ADVALOREM_FEE_AFTER_ROUND = "OLD_ADVALOREM_FEE_AFTER_ROUND";

        /// <summary>
        /// Advalorem formulas carry VEHICLE in the name, unlike the ADVALOREM_FEE entries just
        /// above.
        /// </summary>
        public static string NEW_VEHICLE_ADVALOREM_FEE_FORMULA = "NEW_VEHICLE_ADVALOREM_FEE_FORMULA";

        public static string OLD_VEHICLE_ADVALOREM_FEE_FORMULA = "OLD_VEHICLE_ADVALOREM_FEE_FORMULA";

        /// <summary>
        /// Purchase date is written as one word, PURCHASEDATE, in both name and value.
        /// </summary>
        public static string NEW_PURCHASEDATE = "NEW_PURCHASEDATE";

        public static string OLD_PURCHASEDATE = "OLD_PURCHASEDATE";

        /// <summary>
        /// The ownership tax entries form three tiers (FINAL_, SEMI_FINAL_ and plain), each with a
        /// fee, key and formula per side. That makes eighteen strings in a row.
        /// </summary>
        public static string NEW_FINAL_OWNERSHIP_TAX_FEE = "NEW_FINAL_OWNERSHIP_TAX_FEE";

        public static string OLD_FINAL_OWNERSHIP_TAX_FEE = "OLD_FINAL_OWNERSHIP_TAX_FEE";

        public static string NEW_FINAL_OWNERSHIP_TAX_FEE_KEY = "NEW_FINAL_OWNERSHIP_TAX_FEE_KEY";

        public static string OLD_FINAL_OWNERSHIP_TAX_FEE_KEY = "OLD_FINAL_OWNERSHIP_TAX_FEE_KEY";

        public static string NEW_FINAL_OWNERSHIP_TAX_FEE_FORMULA = "NEW_FINAL_OWNERSHIP_TAX_FEE_FORMULA";

        public static string OLD_FINAL_OWNERSHIP_TAX_FEE_FORMULA = "OLD_FINAL_OWNERSHIP_TAX_FEE_FORMULA";

        /// <summary>
        /// The SEMI_FINAL tier sits between the FINAL and plain tiers, with the same three
        /// suffixes.
        /// </summary>
        public static string NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE = "NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE";

        public static string OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE = "OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE";

        public static string NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE_KEY = "NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE_KEY";

        public static string OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE_KEY = "OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE_KEY";

        public static string NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA = "NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA";

        public static string OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA = "OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA";

        /// <summary>
        /// The plain ownership tax tier. Matching _COMPUTE entries for new, old and FINAL_ appear
        /// near the end of the class.
        /// </summary>
        public static string NEW_OWNERSHIP_TAX_FEE = "NEW_OWNERSHIP_TAX_FEE";

        public static string OLD_OWNERSHIP_TAX_FEE = "OLD_OWNERSHIP_TAX_FEE";

        public static string NEW_OWNERSHIP_TAX_FEE_KEY = "NEW_OWNERSHIP_TAX_FEE_KEY";

        public static string OLD_OWNERSHIP_TAX_FEE_KEY = "OLD_OWNERSHIP_TAX_FEE_KEY";

        public static string NEW_OWNERSHIP_TAX_FEE_FORMULA = "NEW_OWNERSHIP_TAX_FEE_FORMULA";

        public static string OLD_OWNERSHIP_TAX_FEE_FORMULA = "OLD_OWNERSHIP_TAX_FEE_FORMULA";

        /// <summary>
        /// These three type names have no side prefix.
        /// </summary>
        public static string SERVICE_TYPE = "SERVICE_TYPE";

        public static string SUPPLEMENT_TYPE = "SUPPLEMENT_TYPE";

        public static string IMPLEMENTATION_TYPE = "IMPLEMENTATION_TYPE";

        /// <summary>
        /// VIN, model year and fuel type pairs use VEHICLE_ and underscores. NEW_VIN, NEW_MODELYEAR
        /// and NEW_FUELTYPE further down are different strings.
        /// </summary>
        public static string NEW_VEHICLE_VIN = "NEW_VEHICLE_VIN";

        public static string OLD_VEHICLE_VIN = "OLD_VEHICLE_VIN";

        public static string NEW_VEHICLE_MODEL_YEAR = "NEW_VEHICLE_MODEL_YEAR";

        public static string OLD_VEHICLE_MODEL_YEAR = "OLD_VEHICLE_MODEL_YEAR";

        public static string NEW_VEHICLE_FUEL_TYPE = "NEW_VEHICLE_FUEL_TYPE";

        public static string OLD_VEHICLE_FUEL_TYPE = "OLD_VEHICLE_FUEL_TYPE";

        /// <summary>
        /// Max gross weight has a TAG variant only on the new side. The old side has the plain
        /// entry alone.
        /// </summary>
        public static string NEW_VEHICLE_MAX_GROSS_WEIGHT = "NEW_VEHICLE_MAX_GROSS_WEIGHT";

        public static string NEW_VEHICLE_TAG_MAX_GROSS_WEIGHT = "NEW_VEHICLE_TAG_MAX_GROSS_WEIGHT";

        public static string OLD_VEHICLE_MAX_GROSS_WEIGHT = "OLD_VEHICLE_MAX_GROSS_WEIGHT";

        /// <summary>
        /// Years in service and years since purchase are per side.
        /// </summary>
        public static string NEW_VEHICLE_YEARS_IN_SERVICE = "NEW_VEHICLE_YEARS_IN_SERVICE";

        public static string OLD_VEHICLE_YEARS_IN_SERVICE = "OLD_VEHICLE_YEARS_IN_SERVICE";

        public static string NEW_VEHICLE_YEARS_SINCE_PURCHASE = "NEW_VEHICLE_YEARS_SINCE_PURCHASE";

        public static string OLD_VEHICLE_YEARS_SINCE_PURCHASE = "OLD_VEHICLE_YEARS_SINCE_PURCHASE";

        /// <summary>
        /// BEFORE_ROUND entries exist for the new fee, the county fee on both sides, and the credit
        /// fee.
        /// </summary>
        public static string NEW_FEE_BEFORE_ROUND = "NEW_FEE_BEFORE_ROUND";

        public static string NEW_COUNTY_FEE_BEFORE_ROUND = "NEW_COUNTY_FEE_BEFORE_ROUND";

        public static string OLD_COUNTY_FEE_BEFORE_ROUND = "OLD_COUNTY_FEE_BEFORE_ROUND";

        public static string CREDIT_FEE_BEFORE_ROUND = "CREDIT_FEE_BEFORE_ROUND";

        /// <summary>
        /// There is a single after-audit entry for the new side.
        /// </summary>
        public static string NEW_FEE_AFTER_AUDIT = "NEW_FEE_AFTER_AUDIT";

        /// <summary>
        /// The back fee group has only NEW_ entries, with no OLD_ counterparts. It covers weight,
        /// month, rates, over-weight parts and CH, CMV and REG sub-fees.
        /// </summary>
        public static string NEW_BACK_FEE_CALCULATION = "NEW_BACK_FEE_CALCULATION";

        public static string NEW_BACK_FEE_BEFORE_ROUND = "NEW_BACK_FEE_BEFORE_ROUND";

        public static string NEW_BACK_FEE_AFTER_ROUND = "NEW_BACK_FEE_AFTER_ROUND";

        public static string NEW_FINAL_BACK_FEE = "NEW_FINAL_BACK_FEE";

        public static string NEW_BACK_FEE_WEIGHT = "NEW_BACK_FEE_WEIGHT";

        public static string NEW_BACK_FEE_MONTH = "NEW_BACK_FEE_MONTH";

        /// <summary>
        /// The rate key, a TEMP rate and the rate are three distinct strings for the back fee.
        /// </summary>
        public static string NEW_BACK_FEE_RATE_KEY = "NEW_BACK_FEE_RATE_KEY";

        public static string NEW_BACK_FEE_RATE_TEMP = "NEW_BACK_FEE_RATE_TEMP";

        public static string NEW_BACK_FEE_RATE = "NEW_BACK_FEE_RATE";

        public static string NEW_BACK_FEE_OVER_WEIGHT = "NEW_BACK_FEE_WEIGHT";

        /// <summary>
        /// The value is "NEW_BACK_FEE_OVER_RATE_KEY", without WEIGHT, so the field name and the
        /// text differ.
        /// </summary>
        public static string NEW_BACK_FEE_OVER_WEIGHT_RATE_KEY = "NEW_BACK_FEE_OVER_RATE_KEY";

        /// <summary>
        /// This holds "NEW_BACK_FEE_OVER_RATE", again without WEIGHT. The factor and fee entries
        /// that follow keep WEIGHT in their values.
        /// </summary>
        public static string NEW_BACK_FEE_OVER_WEIGHT_RATE = "NEW_BACK_FEE_OVER_RATE";

        public static string NEW_BACK_FEE_OVER_WEIGHT_FACTOR = "NEW_BACK_FEE_OVER_WEIGHT_FACTOR";

        public static string NEW_BACK_FEE_OVER_WEIGHT_FEE = "NEW_BACK_FEE_OVER_WEIGHT_FEE";

        /// <summary>
        /// Compute and percent travel entries for the back fee, separate from
        /// NEW_VEHICLE_PERCENT_TRAVEL further down.
        /// </summary>
        public static string NEW_BACK_FEE_COMPUTE = "NEW_BACK_FEE_COMPUTE";

        public static string NEW_BACK_FEE_VEHICLE_PERCENT_TRAVEL = "NEW_BACK_FEE_VEHICLE_PERCENT_TRAVEL";

        /// <summary>
        /// The CH sub-fee of the back fee: rate key, rate, compute and reg fee.
        /// </summary>
        public static string NEW_BACK_FEE_CH_FEE_RATE_KEY = "NEW_BACK_FEE_CH_FEE_RATE_KEY";

        public static string NEW_BACK_FEE_CH_FEE_RATE = "NEW_BACK_FEE_CH_FEE_RATE";

        public static string NEW_BACK_FEE_CH_FEE_COMPUTE = "NEW_BACK_FEE_CH_FEE_COMPUTE";

        public static string NEW_BACK_FEE_CH_REG_FEE = "NEW_BACK_FEE_CH_REG_FEE";

        /// <summary>
        /// The CMV sub-fee of the back fee, with the same four suffixes as the CH entries.
        /// </summary>
        public static string NEW_BACK_FEE_CMV_FEE_RATE_KEY = "NEW_BACK_FEE_CMV_FEE_RATE_KEY";

        public static string NEW_BACK_FEE_CMV_FEE_RATE = "NEW_BACK_FEE_CMV_FEE_RATE";

        public static string NEW_BACK_FEE_CMV_FEE_COMPUTE = "NEW_BACK_FEE_CMV_FEE_COMPUTE";

        public static string NEW_BACK_FEE_CMV_REG_FEE = "NEW_BACK_FEE_CMV_REG_FEE";

        /// <summary>
        /// The REG sub-fee of the back fee, with a BEFORE_ROUND entry in place of a reg fee.
        /// </summary>
        public static string NEW_BACK_FEE_REG_FEE_RATE_KEY = "NEW_BACK_FEE_REG_FEE_RATE_KEY";

        public static string NEW_BACK_FEE_REG_FEE_RATE = "NEW_BACK_FEE_REG_FEE_RATE";

        public static string NEW_BACK_FEE_REG_FEE_COMPUTE = "NEW_BACK_FEE_REG_FEE_COMPUTE";

        public static string NEW_BACK_FEE_REG_FEE_BEFORE_ROUND = "NEW_BACK_FEE_REG_FEE_BEFORE_ROUND";

        /// <summary>
        /// The over-weight factor formula for the back fee, listed after the REG group.
        /// </summary>
        public static string NEW_BACK_FEE_OVER_WEIGHT_FACTOR_FORMULA = "NEW_BACK_FEE_OVER_WEIGHT_FACTOR_FORMULA";

        /// <summary>
        /// The new registration fee group has key, rate, compute, a second compute, the fee and a
        /// second fee. NEW_REG2_FEE places the digit after REG, while NEW_REG_FEE2_COMPUTE places
        /// it after FEE.
        /// </summary>
        public static string NEW_REG_FEE_KEY = "NEW_REG_FEE_KEY";

        public static string NEW_REG_FEE_RATE = "NEW_REG_FEE_RATE";

        public static string NEW_REG_FEE_COMPUTE = "NEW_REG_FEE_COMPUTE";

        public static string NEW_REG_FEE2_COMPUTE = "NEW_REG_FEE2_COMPUTE";

        public static string NEW_REG_FEE = "NEW_REG_FEE";

        public static string NEW_REG2_FEE = "NEW_REG2_FEE";

        /// <summary>
        /// Commercial vehicle fee on the new side: key, compute, rate and fee.
        /// </summary>
        public static string NEW_COMMERCIAL_VEH_FEE_KEY = "NEW_COMMERCIAL_VEH_FEE_KEY";

        public static string NEW_COMMERCIAL_VEH_FEE_COMPUTE = "NEW_COMMERCIAL_VEH_FEE_COMPUTE";

        public static string NEW_COMMERCIAL_VEH_FEE_RATE = "NEW_COMMERCIAL_VEH_FEE_RATE";

        public static string NEW_COMMERCIAL_VEH_FEE = "NEW_COMMERCIAL_VEH_FEE";

        /// <summary>
        /// Old registration fee group, mirroring the new one suffix for suffix.
        /// </summary>
        public static string OLD_REG_FEE_KEY = "OLD_REG_FEE_KEY";

        public static string OLD_REG_FEE_RATE = "OLD_REG_FEE_RATE";

        public static string OLD_REG_FEE_COMPUTE = "OLD_REG_FEE_COMPUTE";

        public static string OLD_REG_FEE2_COMPUTE = "OLD_REG_FEE2_COMPUTE";

        public static string OLD_REG_FEE = "OLD_REG_FEE";

        public static string OLD_REG2_FEE = "OLD_REG2_FEE";

        /// <summary>
        /// The old commercial vehicle group lists rate before compute, unlike the new group. The
        /// strings themselves match their names.
        /// </summary>
        public static string OLD_COMMERCIAL_VEH_FEE_KEY = "OLD_COMMERCIAL_VEH_FEE_KEY";

        public static string OLD_COMMERCIAL_VEH_FEE_RATE = "OLD_COMMERCIAL_VEH_FEE_RATE";

        public static string OLD_COMMERCIAL_VEH_FEE_COMPUTE = "OLD_COMMERCIAL_VEH_FEE_COMPUTE";

        public static string OLD_COMMERCIAL_VEH_FEE = "OLD_COMMERCIAL_VEH_FEE";

        /// <summary>
        /// Penalty fee entries for the new side: before round, after round, formula and
        /// calculation.
        /// </summary>
        public static string NEW_PENALTY_FEE_BEFORE_ROUND = "NEW_PENALTY_FEE_BEFORE_ROUND";

        public static string NEW_PENALTY_FEE_AFTER_ROUND = "NEW_PENALTY_FEE_AFTER_ROUND";

        public static string NEW_PENALTY_FEE_FORMULA = "NEW_PENALTY_FEE_FORMULA";

        public static string NEW_PENALTY_FEE_CALCULATION = "NEW_PENALTY_FEE_CALCULATION";

        /// <summary>
        /// The county fee calculation name for the new side, separate from its compute and
        /// before/after-round entries.
        /// </summary>
        public static string NEW_COUNTY_FEE_CALCULATION = "NEW_COUNTY_FEE_CALCULATION";

        /// <summary>
        /// AFTER_ROUND entries for the new fee, the new second fee, the county fees on both sides
        /// and the credit fee.
        /// </summary>
        public static string NEW_FEE_AFTER_ROUND = "NEW_FEE_AFTER_ROUND";

        public static string NEW_FEE2_AFTER_ROUND = "NEW_FEE2_AFTER_ROUND";

        public static string NEW_COUNTY_FEE_AFTER_ROUND = "NEW_COUNTY_FEE_AFTER_ROUND";

        public static string OLD_COUNTY_FEE_AFTER_ROUND = "OLD_COUNTY_FEE_AFTER_ROUND";

        public static string CREDIT_FEE_AFTER_ROUND = "CREDIT_FEE_AFTER_ROUND";

        /// <summary>
        /// Second-half entries per side: after round, before round and calculation.
        /// </summary>
        public static string NEW_SECOND_HALF_FEE_AFTER_ROUND = "NEW_SECOND_HALF_FEE_AFTER_ROUND";

        public static string NEW_SECOND_HALF_FEE_BEFORE_ROUND = "NEW_SECOND_HALF_FEE_BEFORE_ROUND";

        public static string NEW_SECOND_HALF_FEE_CALCULATION = "NEW_SECOND_HALF_FEE_CALCULATION";

        public static string OLD_SECOND_HALF_FEE_AFTER_ROUND = "OLD_SECOND_HALF_FEE_AFTER_ROUND";

        public static string OLD_SECOND_HALF_FEE_BEFORE_ROUND = "OLD_SECOND_HALF_FEE_BEFORE_ROUND";

        public static string OLD_SECOND_HALF_FEE_CALCULATION = "OLD_SECOND_HALF_FEE_CALCULATION";

        /// <summary>
        /// Percent travel per side, with a TAG variant only on the new side. PERCENTTRAVELNEW and
        /// PERCENTTRAVELOLD further down are different strings with the side placed last.
        /// </summary>
        public static string NEW_VEHICLE_PERCENT_TRAVEL = "NEW_VEHICLE_PERCENT_TRAVEL";

        public static string NEW_VEHICLE_TAG_PERCENT_TRAVEL = "NEW_VEHICLE_TAG_PERCENT_TRAVEL";

        public static string OLD_VEHICLE_PERCENT_TRAVEL = "OLD_VEHICLE_PERCENT_TRAVEL";

        /// <summary>
        /// There is a single old-side month count.
        /// </summary>
        public static string OLD_VEHICLE_NO_OF_MONTH = "OLD_VEHICLE_NO_OF_MONTH";

        /// <summary>
        /// Over-weight fee entries per side: rate, rate formula, rate key, fee, fee formula and fee
        /// key. The fee keys are split across the group.
        /// </summary>
        public static string NEW_VEHICLE_OVER_WEIGHT_FEE_RATE = "NEW_VEHICLE_OVER_WEIGHT_FEE_RATE";

        public static string OLD_VEHICLE_OVER_WEIGHT_FEE_RATE = "OLD_VEHICLE_OVER_WEIGHT_FEE_RATE";

        public static string NEW_VEHICLE_OVER_WEIGHT_FEE_RATE_FORMULA = "NEW_VEHICLE_OVER_WEIGHT_FEE_RATE_FORMULA";

        public static string OLD_VEHICLE_OVER_WEIGHT_FEE_RATE_FORMULA = "OLD_VEHICLE_OVER_WEIGHT_FEE_RATE_FORMULA";

        public static string NEW_VEHICLE_OVER_WEIGHT_FEE_RATE_KEY = "NEW_VEHICLE_OVER_WEIGHT_FEE_RATE_KEY";

        public static string NEW_VEHICLE_OVER_WEIGHT_FEE = "NEW_VEHICLE_OVER_WEIGHT_FEE";

        public static string OLD_VEHICLE_OVER_WEIGHT_FEE_RATE_KEY = "OLD_VEHICLE_OVER_WEIGHT_FEE_RATE_KEY";

        public static string OLD_VEHICLE_OVER_WEIGHT_FEE = "OLD_VEHICLE_OVER_WEIGHT_FEE";

        public static string NEW_VEHICLE_OVER_WEIGHT_FEE_FORMULA = "NEW_VEHICLE_OVER_WEIGHT_FEE_FORMULA";

        public static string OLD_VEHICLE_OVER_WEIGHT_FEE_FORMULA = "OLD_VEHICLE_OVER_WEIGHT_FEE_FORMULA";

        public static string NEW_VEHICLE_OVER_WEIGHT_FEE_KEY = "NEW_VEHICLE_OVER_WEIGHT_FEE_KEY";

        /// <summary>
        /// Public safety has rate key, rate, fee and formula on the new side, but only a rate on
        /// the old side.
        /// </summary>
        public static string NEW_PUBLIC_SAFETY_RATE_KEY = "NEW_PUBLIC_SAFETY_RATE_KEY";

        public static string NEW_PUBLIC_SAFETY_RATE = "NEW_PUBLIC_SAFETY_RATE";

        public static string NEW_PUBLIC_SAFETY_FEE = "NEW_PUBLIC_SAFETY_FEE";

        public static string NEW_PUBLIC_SAFETY_FEE_FORMULA = "NEW_PUBLIC_SAFETY_FEE_FORMULA";

        public static string OLD_PUBLIC_SAFETY_RATE = "OLD_PUBLIC_SAFETY_RATE";

        public static string OLD_VEHICLE_OVER_WEIGHT_FEE_KEY = "OLD_VEHICLE_OVER_WEIGHT_FEE_KEY";

        /// <summary>
        /// Highway fee key, rate and fee per side. Compute and after-round entries appear much
        /// further down.
        /// </summary>
        public static string NEW_VEHICLE_HIGHWAY_FEE_KEY = "NEW_VEHICLE_HIGHWAY_FEE_KEY";

        public static string OLD_VEHICLE_HIGHWAY_FEE_KEY = "OLD_VEHICLE_HIGHWAY_FEE_KEY";

        public static string NEW_VEHICLE_HIGHWAY_FEE_RATE = "NEW_VEHICLE_HIGHWAY_FEE_RATE";

        public static string OLD_VEHICLE_HIGHWAY_FEE_RATE = "OLD_VEHICLE_HIGHWAY_FEE_RATE";

        public static string NEW_VEHICLE_HIGHWAY_FEE = "NEW_VEHICLE_HIGHWAY_FEE";

        public static string OLD_VEHICLE_HIGHWAY_FEE = "OLD_VEHICLE_HIGHWAY_FEE";

        /// <summary>
        /// Reduced weight fee, formula and key per side.
        /// </summary>
        public static string NEW_VEHICLE_REDUCED_WEIGHT_FEE = "NEW_VEHICLE_REDUCED_WEIGHT_FEE";

        public static string OLD_VEHICLE_REDUCED_WEIGHT_FEE = "OLD_VEHICLE_REDUCED_WEIGHT_FEE";

        public static string NEW_VEHICLE_REDUCED_WEIGHT_FEE_FORMULA = "NEW_VEHICLE_REDUCED_WEIGHT_FEE_FORMULA";

        public static string OLD_VEHICLE_REDUCED_WEIGHT_FEE_FORMULA= "OLD_VEHICLE_REDUCED_WEIGHT_FEE_FORMULA";

        public static string NEW_VEHICLE_REDUCED_WEIGHT_FEE_KEY = "NEW_VEHICLE_REDUCED_WEIGHT_FEE_KEY";

        public static string OLD_VEHICLE_REDUCED_WEIGHT_FEE_KEY = "OLD_VEHICLE_REDUCED_WEIGHT_FEE_KEY";

        /// <summary>
        /// This family is spelled UNLEADEN, while the weight entries earlier in the class are
        /// spelled UNLADEN. The spellings are different strings, so a lookup must use the exact
        /// field.
        /// </summary>
        public static string NEW_VEHICLE_UNLEADEN_WEIGHT_FEE = "NEW_VEHICLE_UNLEADEN_WEIGHT_FEE";

        public static string OLD_VEHICLE_UNLEADEN_WEIGHT_FEE = "OLD_VEHICLE_UNLEADEN_WEIGHT_FEE";

        public static string NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_RATE = "NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_RATE";

        public static string OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_RATE = "OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_RATE";

        public static string NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA = "NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA";

        public static string OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA = "OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA";

        public static string NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_COMPUTE = "NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_COMPUTE";

        public static string OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_COMPUTE = "OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_COMPUTE";

        public static string NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY = "NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY";

        public static string OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY = "OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY";

        /// <summary>
        /// A second UNLEADEN weight fee family with the suffix FEE2, carrying the same six suffixes
        /// as the first.
        /// </summary>
        public static string NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2 = "NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2";

        public static string OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2 = "OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2";

        public static string NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_RATE = "NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_RATE";

        public static string OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_RATE = "OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_RATE";

        public static string NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_FORMULA = "NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_FORMULA";

        public static string OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_FORMULA = "OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_FORMULA";

        public static string NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_COMPUTE = "NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_COMPUTE";

        public static string OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_COMPUTE = "OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_COMPUTE";

        public static string NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_KEY = "NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_KEY";

        public static string OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_KEY = "OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_KEY";

        /// <summary>
        /// Back per-unit registration fee and county back registration fee for the new side.
        /// </summary>
        public static string NEW_VEHICLE_BACK_PER_UNIT_REGISTRATION_FEE = "NEW_VEHICLE_BACK_PER_UNIT_REGISTRATION_FEE";

        public static string NEW_VEHICLE_COUNTY_BACK_REGISTRATION_FEE = "NEW_VEHICLE_COUNTY_BACK_REGISTRATION_FEE";

        /// <summary>
        /// Registration fee entries for the new side. NEW_VEHICLE_REGISTRATION_FEE_BEFORE has no
        /// _ROUND, unlike the BEFORE_ROUND entries elsewhere.
        /// </summary>
        public static string NEW_VEHICLE_REGISTRATION_FEE = "NEW_VEHICLE_REGISTRATION_FEE";

        public static string NEW_VEHICLE_REGISTRATION_FEE_BEFORE = "NEW_VEHICLE_REGISTRATION_FEE_BEFORE";

        public static string NEW_VEHICLE_REGISTRATION_COMPUTE = "NEW_VEHICLE_REGISTRATION_COMPUTE";

        public static string NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND = "NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND";

        public static string OLD_VEHICLE_REGISTRATION_FEE = "OLD_VEHICLE_RGISTRATION_FEE";

        public static string OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND = "OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND";

        /// <summary>
        /// Registration fee formulas and keys per side, plus FEE2 keys and a per-unit key on the
        /// new side.
        /// </summary>
        public static string NEW_VEHICLE_REGISTRATION_FEE_FORMULA = "NEW_VEHICLE_REGISTRATION_FEE_FORMULA";

        public static string OLD_VEHICLE_REGISTRATION_FEE_FORMULA = "OLD_VEHICLE_REGISTRATION_FEE_FORMULA";

        public static string NEW_VEHICLE_REGISTRATION_FEE_KEY = "NEW_VEHICLE_REGISTRATION_FEE_KEY";

        public static string OLD_VEHICLE_REGISTRATION_FEE_KEY = "OLD_VEHICLE_REGISTRATION_FEE_KEY";

        public static string NEW_VEHICLE_REGISTRATION_FEE2_KEY = "NEW_VEHICLE_REGISTRATION_FEE2_KEY";

        public static string OLD_VEHICLE_REGISTRATION_FEE2_KEY = "OLD_VEHICLE_REGISTRATION_FEE2_KEY";

        public static string NEW_VEHICLE_BACK_PER_UNIT_REGISTRATION_FEE_KEY = "NEW_VEHICLE_BACK_PER_UNIT_REGISTRATION_FEE_KEY";

        /// <summary>
        /// Licence fee, formula and key per side, spelled LICENCE.
        /// </summary>
        public static string NEW_VEHICLE_LICENCE_FEE = "NEW_VEHICLE_LICENCE_FEE";

        public static string OLD_VEHICLE_LICENCE_FEE = "OLD_VEHICLE_LICENCE_FEE";

        public static string NEW_VEHICLE_LICENCE_FEE_FORMULA = "NEW_VEHICLE_LICENCE_FEE_FORMULA";

        public static string OLD_VEHICLE_LICENCE_FEE_FORMULA = "OLD_VEHICLE_LICENCE_FEE_FORMULA";

        public static string NEW_VEHICLE_LICENCE_FEE_KEY = "NEW_VEHICLE_LICENCE_FEE_KEY";

        public static string OLD_VEHICLE_LICENCE_FEE_KEY = "OLD_VEHICLE_LICENCE_FEE_KEY";

        /// <summary>
        /// CVRA fee, formula and key per side.
        /// </summary>
        public static string NEW_VEHICLE_CVRA_FEE = "NEW_VEHICLE_CVRA_FEE";

        public static string OLD_VEHICLE_CVRA_FEE = "OLD_VEHICLE_CVRA_FEE";

        public static string NEW_VEHICLE_CVRA_FEE_FORMULA = "NEW_VEHICLE_CVRA_FEE_FORMULA";

        public static string OLD_VEHICLE_CVRA_FEE_FORMULA = "OLD_VEHICLE_CVRA_FEE_FORMULA";

        public static string NEW_VEHICLE_CVRA_FEE_KEY = "NEW_VEHICLE_CVRA_FEE_KEY";

        public static string OLD_VEHICLE_CVRA_FEE_KEY = "OLD_VEHICLE_CVRA_FEE_KEY";

        /// <summary>
        /// The CVRA weight fee is a separate family from the CVRA fee, each with fee, key and
        /// formula per side.
        /// </summary>
        public static string NEW_VEHICLE_CVRA_WEIGHT_FEE = "NEW_VEHICLE_CVRA_WEIGHT_FEE";

        public static string OLD_VEHICLE_CVRA_WEIGHT_FEE = "OLD_VEHICLE_CVRA_WEIGHT_FEE";

        public static string NEW_VEHICLE_CVRA_WEIGHT_FEE_KEY = "NEW_VEHICLE_CVRA_WEIGHT_FEE_KEY";

        public static string OLD_VEHICLE_CVRA_WEIGHT_FEE_KEY = "OLD_VEHICLE_CVRA_WEIGHT_FEE_KEY";

        public static string NEW_VEHICLE_CVRA_WEIGHT_FEE_FORMULA = "NEW_VEHICLE_CVRA_WEIGHT_FEE_FORMULA";

        public static string OLD_VEHICLE_CVRA_WEIGHT_FEE_FORMULA = "OLD_VEHICLE_CVRA_WEIGHT_FEE_FORMULA";

        /// <summary>
        /// CTIP fee, key and formula per side.
        /// </summary>
        public static string NEW_VEHICLE_CTIP_FEE = "NEW_VEHICLE_CTIP_FEE";

        public static string OLD_VEHICLE_CTIP_FEE = "OLD_VEHICLE_CTIP_FEE";

        public static string NEW_VEHICLE_CTIP_FEE_KEY = "NEW_VEHICLE_CTIP_FEE_KEY";

        public static string OLD_VEHICLE_CTIP_FEE_KEY = "OLD_VEHICLE_CTIP_FEE_KEY";

        public static string NEW_VEHICLE_CTIP_FEE_FORMULA = "NEW_VEHICLE_CTIP_FEE_FORMULA";

        public static string OLD_VEHICLE_CTIP_FEE_FORMULA = "OLD_VEHICLE_CTIP_FEE_FORMULA";

        /// <summary>
        /// Over-weight factor, key and formula per side, separate from the county and back-fee
        /// factors.
        /// </summary>
        public static string NEW_VEHICLE_OVER_WEIGHT_FACTOR = "NEW_VEHICLE_OVER_WEIGHT_FACTOR";

        public static string OLD_VEHICLE_OVER_WEIGHT_FACTOR = "OLD_VEHICLE_OVER_WEIGHT_FACTOR";

        public static string NEW_VEHICLE_OVER_WEIGHT_FACTOR_KEY = "NEW_VEHICLE_OVER_WEIGHT_FACTOR_KEY";

        public static string OLD_VEHICLE_OVER_WEIGHT_FACTOR_KEY = "OLD_VEHICLE_OVER_WEIGHT_FACTOR_KEY";

        public static string NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA = "NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA";

        public static string OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA = "OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA";

        /// <summary>
        /// FINAL_ before/after round, then a new-side round formula and after-round value.
        /// NEW_FINAL_FEE_AFTER_ROUND and FINAL_FEE_AFTER_ROUND are distinct.
        /// </summary>
        public static string FINAL_FEE_BEFORE_ROUND = "FINAL_FEE_BEFORE_ROUND";

        public static string FINAL_FEE_AFTER_ROUND = "FINAL_FEE_AFTER_ROUND";

        public static string NEW_FINAL_FEE_ROUND_FORMULA = "NEW_FINAL_FEE_ROUND_FORMULA";

        public static string NEW_FINAL_FEE_AFTER_ROUND = "NEW_FINAL_FEE_AFTER_ROUND";

        /// <summary>
        /// Vehicle weight fee entries. An extra FOR_DELETE_VEHICLE entry exists only on the old
        /// side.
        /// </summary>
        public static string NEW_VEHICLE_WEIGHT_FEE = "NEW_VEHICLE_WEIGHT_FEE";

        public static string NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND = "NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND";

        public static string OLD_VEHICLE_WEIGHT_FEE = "OLD_VEHICLE_WEIGHT_FEE";

        public static string OLD_VEHICLE_WEIGHT_FEE_FOR_DELETE_VEHICLE = "OLD_VEHICLE_WEIGHT_FEE_FOR_DELETE_VEHICLE";

        public static string OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND = "OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND";

        /// <summary>
        /// Keys for the new weight, ICF, freight and monthly fees. The old-side keys for weight,
        /// freight and monthly are grouped further down.
        /// </summary>
        public static string NEW_VEHICLE_WEIGHT_FEE_KEY = "NEW_VEHICLE_WEIGHT_FEE_KEY";

        public static string NEW_VEHICLE_ICF_FEE_KEY = "NEW_VEHICLE_ICF_FEE_KEY";

        public static string OLD_VEHICLE_ICF_FEE_KEY = "OLD_VEHICLE_ICF_FEE_KEY";

        public static string NEW_VEHICLE_FREIGHT_FEE_KEY = "NEW_VEHICLE_FREIGHT_FEE_KEY";

        public static string NEW_VEHICLE_MONTHLY_FEE_KEY = "NEW_VEHICLE_MONTHLY_FEE_KEY";

        /// <summary>
        /// Freight and monthly fees for the new side, each with compute and after-round entries.
        /// </summary>
        public static string NEW_VEHICLE_FREIGHT_FEE = "NEW_VEHICLE_FREIGHT_FEE";

        public static string NEW_VEHICLE_MONTHLY_FEE = "NEW_VEHICLE_MONTHLY_FEE";

        public static string NEW_VEHICLE_MONTHLY_FEE_COMPUTE = "NEW_VEHICLE_MONTHLY_FEE_COMPUTE";

        public static string NEW_VEHICLE_MONTHLY_FEE_AFTER_ROUND = "NEW_VEHICLE_MONTHLY_FEE_AFTER_ROUND";

        public static string NEW_VEHICLE_FREIGHT_FEE_COMPUTE = "NEW_VEHICLE_FREIGHT_FEE_COMPUTE";

        public static string NEW_VEHICLE_FREIGHT_FEE_AFTER_ROUND = "NEW_VEHICLE_FREIGHT_FEE_AFTER_ROUND";

        /// <summary>
        /// Advalorem keys per side, followed by the VEHICLE_ advalorem fee and after-round entries.
        /// </summary>
        public static string NEW_VEHICLE_ADVALOREM_FEE_KEY = "NEW_VEHICLE_ADVALOREM_FEE_KEY";

        public static string OLD_VEHICLE_ADVALOREM_FEE_KEY = "OLD_VEHICLE_ADVALOREM_FEE_KEY";

        public static string NEW_VEHICLE_ADVALOREM_FEE = "NEW_VEHICLE_ADVALOREM_FEE";

        public static string NEW_VEHICLE_ADVALOREM_FEE_AFTER_ROUND = "NEW_VEHICLE_ADVALOREM_FEE_AFTER_ROUND";

        public static string OLD_VEHICLE_ADVALOREM_FEE = "OLD_VEHICLE_ADVALOREM_FEE";

        public static string OLD_VEHICLE_ADVALOREM_FEE_AFTER_ROUND = "OLD_VEHICLE_ADVALOREM_FEE_AFTER_ROUND";

        /// <summary>
        /// Old-side keys for weight, freight and monthly fees.
        /// </summary>
        public static string OLD_VEHICLE_WEIGHT_FEE_KEY = "OLD_VEHICLE_WEIGHT_FEE_KEY";

        public static string OLD_VEHICLE_FREIGHT_FEE_KEY = "OLD_VEHICLE_FREIGHT_FEE_KEY";

        public static string OLD_VEHICLE_MONTHLY_FEE_KEY = "OLD_VEHICLE_MONTHLY_FEE_KEY";

        /// <summary>
        /// Old freight and monthly entries, listed with after-round before compute for freight.
        /// </summary>
        public static string OLD_VEHICLE_FREIGHT_FEE_AFTER_ROUND = "OLD_VEHICLE_FREIGHT_FEE_AFTER_ROUND";

        public static string OLD_VEHICLE_FREIGHT_FEE_COMPUTE = "OLD_VEHICLE_FREIGHT_FEE_COMPUTE";

        public static string OLD_VEHICLE_FREIGHT_FEE = "OLD_VEHICLE_FREIGHT_FEE";

        public static string OLD_VEHICLE_MONTHLY_FEE = "OLD_VEHICLE_MONTHLY_FEE";

        public static string OLD_VEHICLE_MONTHLY_FEE_COMPUTE = "OLD_VEHICLE_MONTHLY_FEE_COMPUTE";

        public static string OLD_VEHICLE_MONTHLY_FEE_AFTER_ROUND = "OLD_VEHICLE_MONTHLY_FEE_AFTER_ROUND";

        /// <summary>
        /// Weight fee formulas and daily prorated formulas and values, each per side.
        /// </summary>
        public static string NEW_VEHICLE_WEIGHT_FEE_FORMULA = "NEW_VEHICLE_WEIGHT_FEE_FORMULA";

        public static string OLD_VEHICLE_WEIGHT_FEE_FORMULA = "OLD_VEHICLE_WEIGHT_FEE_FORMULA";

        public static string NEW_VEHICLE_DAILY_PRORATED_FORMULA = "NEW_VEHICLE_DAILY_PRORATED_FORMULA";

        public static string OLD_VEHICLE_DAILY_PRORATED_FORMULA = "OLD_VEHICLE_DAILY_PRORATED_FORMULA";

        public static string NEW_VEHICLE_DAILY_PRORATED_VALUE = "NEW_VEHICLE_DAILY_PRORATED_VALUE";

        public static string OLD_VEHICLE_DAILY_PRORATED_VALUE = "OLD_VEHICLE_DAILY_PRORATED_VALUE";

        /// <summary>
        /// Bridge fee per side. OLD_NEW_VEHICLE_BRIDGE_FEE further on carries both prefixes in one
        /// string.
        /// </summary>
        public static string NEW_VEHICLE_BRIDGE_FEE = "NEW_VEHICLE_BRIDGE_FEE";

        public static string OLD_VEHICLE_BRIDGE_FEE = "OLD_VEHICLE_BRIDGE_FEE";

        /// <summary>
        /// Additional registration fees for the new side: a first key and fee and a second pair
        /// with _2.
        /// </summary>
        public static string NEW_VEHICLE_ADDL_REG_FEE_KEY = "NEW_VEHICLE_ADDL_REG_FEE_KEY";

        public static string NEW_VEHICLE_ADDL_REG_FEE = "NEW_VEHICLE_ADDL_REG_FEE";

        public static string NEW_VEHICLE_ADDL_REG_FEE_2_KEY = "NEW_VEHICLE_ADDL_REG_FEE_2_KEY";

        public static string NEW_VEHICLE_ADDL_REG_FEE_2 = "NEW_VEHICLE_ADDL_REG_FEE_2";

        /// <summary>
        /// The road-and-bridge registration key and fee for the new side.
        /// </summary>
        public static string NEW_VEHICLE_ROAD_BRIDGE_REG_FEE_KEY = "NEW_VEHICLE_ROAD_BRIDGE_REG_FEE_KEY";

        public static string NEW_VEHICLE_ROAD_BRIDGE_REG_FEE = "NEW_VEHICLE_ROAD_BRIDGE_REG_FEE";

        /// <summary>
        /// Road fee per side. Its keys follow after the bridge entries.
        /// </summary>
        public static string NEW_VEHICLE_ROAD_FEE = "NEW_VEHICLE_ROAD_FEE";

        public static string OLD_VEHICLE_ROAD_FEE = "OLD_VEHICLE_ROAD_FEE";

        /// <summary>
        /// Bridge fee key and rate for the new side, and the bridge fee key for the old side.
        /// </summary>
        public static string NEW_VEHICLE_BRIDGE_FEE_KEY = "NEW_VEHICLE_BRIDGE_FEE_KEY";

        public static string NEW_VEHICLE_BRIDGE_FEE_RATE = "NEW_VEHICLE_BRIDGE_FEE_RATE";

        public static string OLD_VEHICLE_BRIDGE_FEE_KEY = "OLD_VEHICLE_BRIDGE_FEE_KEY";

        /// <summary>
        /// The value keeps both OLD_ and NEW_ in one string.
        /// </summary>
        public static string OLD_NEW_VEHICLE_BRIDGE_FEE = "OLD_NEW_VEHICLE_BRIDGE_FEE";

        public static string NEW_VEHICLE_ROAD_FEE_KEY = "NEW_VEHICLE_ROAD_FEE_KEY";

        public static string OLD_VEHICLE_ROAD_FEE_KEY = "OLD_VEHICLE_ROAD_FEE_KEY";

        /// <summary>
        /// Surcharge key and fee per side.
        /// </summary>
        public static string NEW_VEHICLE_SURCHARGE_FEE_KEY = "NEW_VEHICLE_SURCHARGE_FEE_KEY";

        public static string NEW_VEHICLE_SURCHARGE_FEE = "NEW_VEHICLE_SURCHARGE_FEE";

        public static string OLD_VEHICLE_SURCHARGE_FEE_KEY = "OLD_VEHICLE_SURCHARGE_FEE_KEY";

        public static string OLD_VEHICLE_SURCHARGE_FEE = "OLD_VEHICLE_SURCHARGE_FEE";

        /// <summary>
        /// Tax rate and its after-round value per side. These differ from the _TAX_RATE_COMPUTE
        /// entries near the top.
        /// </summary>
        public static string NEW_VEHICLE_TAX_RATE = "NEW_VEHICLE_TAX_RATE";

        public static string NEW_VEHICLE_TAX_RATE_AFTER_ROUND = "NEW_VEHICLE_TAX_RATE_AFTER_ROUND";

        public static string OLD_VEHICLE_TAX_RATE = "OLD_VEHICLE_TAX_RATE";

        public static string OLD_VEHICLE_TAX_RATE_AFTER_ROUND = "OLD_VEHICLE_TAX_RATE_AFTER_ROUND";

        /// <summary>
        /// Tax fee, tax rate key and tax rate formula per side.
        /// </summary>
        public static string NEW_VEHICLE_TAX_FEE = "NEW_VEHICLE_TAX_FEE";

        public static string OLD_VEHICLE_TAX_FEE = "OLD_VEHICLE_TAX_FEE";

        public static string NEW_VEHICLE_TAX_RATE_KEY = "NEW_VEHICLE_TAX_RATE_KEY";

        public static string OLD_VEHICLE_TAX_RATE_KEY = "OLD_VEHICLE_TAX_RATE_KEY";

        public static string NEW_VEHICLE_TAX_RATE_FORMULA = "NEW_VEHICLE_TAX_RATE_FORMULA";

        public static string OLD_VEHICLE_TAX_RATE_FORMULA = "OLD_VEHICLE_TAX_RATE_FORMULA";

        /// <summary>
        /// Excess credit entries carry an _M suffix and a ROUND variant, with no side prefix in
        /// either the name or the value.
        /// </summary>
        public static string VEHICLE_TAX_EXCESS_CREDIT_M = "VEHICLE_TAX_EXCESS_CREDIT_M";

        public static string VEHICLE_TAX_EXCESS_CREDIT_M_ROUND = "VEHICLE_TAX_EXCESS_CREDIT_M_ROUND";

        /// <summary>
        /// Factory price with underscores. NEW_FACTORYPRICE further down is a different string.
        /// </summary>
        public static string NEW_VEHICLE_FACTORY_PRICE = "NEW_VEHICLE_FACTORY_PRICE";

        public static string OLD_VEHICLE_FACTORY_PRICE = "OLD_VEHICLE_FACTORY_PRICE";

        /// <summary>
        /// The age fee has three stages per side: plain, after round and final.
        /// </summary>
        public static string NEW_VEHICLE_AGE_FEE = "NEW_VEHICLE_AGE_FEE";

        public static string NEW_VEHICLE_AGE_FEE_AFTER_ROUND = "NEW_VEHICLE_AGE_FEE_AFTER_ROUND";

        public static string NEW_VEHICLE_AGE_FEE_FINAL = "NEW_VEHICLE_AGE_FEE_FINAL";

        public static string OLD_VEHICLE_AGE_FEE = "OLD_VEHICLE_AGE_FEE";

        public static string OLD_VEHICLE_AGE_FEE_AFTER_ROUND = "OLD_VEHICLE_AGE_FEE_AFTER_ROUND";

        public static string OLD_VEHICLE_AGE_FEE_FINAL = "OLD_VEHICLE_AGE_FEE_FINAL";

        /// <summary>
        /// Age fee key and formula per side, with an extra MLG_PER formula variant for each side.
        /// </summary>
        public static string NEW_VEHICLE_AGE_FEE_KEY = "NEW_VEHICLE_AGE_FEE_KEY";

        public static string OLD_VEHICLE_AGE_FEE_KEY = "OLD_VEHICLE_AGE_FEE_KEY";

        public static string NEW_VEHICLE_AGE_FEE_FORMULA = "NEW_VEHICLE_AGE_FEE_FORMULA";

        public static string NEW_VEHICLE_AGE_FEE_FORMULA_MLG_PER = "NEW_VEHICLE_AGE_FEE_FORMULA_MLG_PER";

        public static string OLD_VEHICLE_AGE_FEE_FORMULA = "OLD_VEHICLE_AGE_FEE_FORMULA";

        public static string OLD_VEHICLE_AGE_FEE_FORMULA_MLG_PER = "OLD_VEHICLE_AGE_FEE_FORMULA_MLG_PER";

        /// <summary>
        /// Proration factor per side.
        /// </summary>
        public static string NEW_VEHICLE_PRORATION_FACTOR = "NEW_VEHICLE_PRORATION_FACTOR";

        public static string OLD_VEHICLE_PRORATION_FACTOR = "OLD_VEHICLE_PRORATION_FACTOR";

        /// <summary>
        /// Axle fee, key and formula per side, spelled AXLE. NEW_AXELS further down uses a
        /// different spelling and a different string.
        /// </summary>
        public static string NEW_VEHICLE_AXLE_FEE = "NEW_VEHICLE_AXLE_FEE";

        public static string OLD_VEHICLE_AXLE_FEE = "OLD_VEHICLE_AXLE_FEE";

        public static string NEW_VEHICLE_AXLE_FEE_KEY = "NEW_VEHICLE_AXLE_FEE_KEY";

        public static string OLD_VEHICLE_AXLE_FEE_KEY = "OLD_VEHICLE_AXLE_FEE_KEY";

        public static string NEW_VEHICLE_AXLE_FEE_FORMULA = "NEW_VEHICLE_AXLE_FEE_FORMULA";

        public static string OLD_VEHICLE_AXLE_FEE_FORMULA = "OLD_VEHICLE_AXLE_FEE_FORMULA";

        /// <summary>
        /// Seat fee entries for the new side: fee, compute and after round.
        /// </summary>
        public static string NEW_VEHICLE_SEAT_FEE = "NEW_VEHICLE_SEAT_FEE";

        public static string NEW_VEHICLE_SEAT_FEE_COMPUTE = "NEW_VEHICLE_SEAT_FEE_COMPUTE";

        public static string NEW_VEHICLE_SEAT_FEE_AFTER_ROUND = "NEW_VEHICLE_SEAT_FEE_AFTER_ROUND";

        /// <summary>
        /// Old seat fee entries, including a FOR_DELETE_VEHICLE variant that has no new-side
        /// counterpart.
        /// </summary>
        public static string OLD_VEHICLE_SEAT_FEE = "OLD_VEHICLE_SEAT_FEE";

        public static string OLD_VEHICLE_SEAT_FEE_COMPUTE = "OLD_VEHICLE_SEAT_FEE_COMPUTE";

        public static string OLD_VEHICLE_SEAT_FEE_FOR_DELETE_VEHICLE = "OLD_VEHICLE_SEAT_FEE_FOR_DELETE_VEHICLE";

        public static string OLD_VEHICLE_SEAT_FEE_AFTER_ROUND = "OLD_VEHICLE_SEAT_FEE_AFTER_ROUND";

        /// <summary>
        /// Seat fee keys and formulas per side.
        /// </summary>
        public static string NEW_VEHICLE_SEAT_FEE_KEY = "NEW_VEHICLE_SEAT_FEE_KEY";

        public static string OLD_VEHICLE_SEAT_FEE_KEY = "OLD_VEHICLE_SEAT_FEE_KEY";

        public static string NEW_VEHICLE_SEAT_FEE_FORMULA = "NEW_VEHICLE_SEAT_FEE_FORMULA";

        public static string OLD_VEHICLE_SEAT_FEE_FORMULA = "OLD_VEHICLE_SEAT_FEE_FORMULA";

        /// <summary>
        /// Seat excess credit and its ROUND variant have no side prefix.
        /// </summary>
        public static string VEHICLE_SEAT_EXCESS_CREDIT_M = "VEHICLE_SEAT_EXCESS_CREDIT_M";

        public static string VEHICLE_SEAT_EXCESS_CREDIT_M_ROUND = "VEHICLE_SEAT_EXCESS_CREDIT_M_ROUND";

        /// <summary>
        /// Tier size and regulation code per side.
        /// </summary>
        public static string NEW_TIER_SIZE = "NEW_TIER_SIZE";

        public static string OLD_TIER_SIZE = "OLD_TIER_SIZE";

        public static string NEW_REGULATION_CODE = "NEW_REGULATION_CODE";

        public static string OLD_REGULATION_CODE = "OLD_REGULATION_CODE";

        /// <summary>
        /// This block has no blank lines between entries. It starts with unprefixed names such as
        /// QUERYID and FLEETNUMBER, which never equal their OLD_ counterparts like OLD_FLEETNUMBER.
        /// </summary>
        public static string QUERYID = "QUERYID";
        public static string CARRIERACCOUNTNUMBER = "CARRIERACCOUNTNUMBER";
        public static string FLEETNUMBER = "FLEETNUMBER";
        public static string REGYEAR = "REGYEAR";
        public static string REGMONTH = "REGMONTH";
        public static string SUPPLEMENTNUMBER = "SUPPLEMENTNUMBER";
        public static string JURISDICTION = "JURISDICTION";
        /// <summary>
        /// The side marker comes last here (PERCENTTRAVELNEW) instead of first.
        /// </summary>
        public static string PERCENTTRAVELNEW = "PERCENTTRAVELNEW";
        public static string PERCENTTRAVELOLD = "PERCENTTRAVELOLD";
        /// <summary>
        /// Three unit-of-measure names with no side prefix.
        /// </summary>
        public static string WEIGHTUOM = "WEIGHTUOM";
        public static string CURRENCYUOM = "CURRENCYUOM";
        public static string MILEAGEUOM = "MILEAGEUOM";
        /// <summary>
        /// Carrier type, commodity class (spelled COMMADITYCLASS), effective date and total travel,
        /// for the new side and then the old.
        /// </summary>
        public static string NEW_CARRIERTYPE = "NEW_CARRIERTYPE";
        public static string NEW_COMMADITYCLASS = "NEW_COMMADITYCLASS";
        public static string NEW_EFFECTIVEDATE = "NEW_EFFECTIVEDATE";
        public static string NEW_TOTALTRAVEL = "NEW_TOTALTRAVEL";
        public static string OLD_CARRIERTYPE = "OLD_CARRIERTYPE";
        public static string OLD_COMMADITYCLASS = "OLD_COMMADITYCLASS";
        public static string OLD_EFFECTIVEDATE = "OLD_EFFECTIVEDATE";
        public static string OLD_TOTALTRAVEL = "OLD_TOTALTRAVEL";
        /// <summary>
        /// Thirteen new-side names written without internal underscores, apart from COMBINED_AXELS.
        /// The OLD_ block below repeats the same thirteen suffixes.
        /// </summary>
        public static string NEW_VIN = "NEW_VIN";
        public static string NEW_VEHICLEID = "NEW_VEHICLEID";
        public static string NEW_VEHICLETYPE = "NEW_VEHICLETYPE";
        public static string NEW_UNLADENWEIGHT = "NEW_UNLADENWEIGHT";
        public static string NEW_FUELTYPE = "NEW_FUELTYPE";
        public static string NEW_MODELYEAR = "NEW_MODELYEAR";
        public static string NEW_SEATS = "NEW_SEATS";
        public static string NEW_AXELS = "NEW_AXELS";
        public static string NEW_COMBINED_AXELS = "NEW_COMBINED_AXELS";
        public static string NEW_FACTORYPRICE = "NEW_FACTORYPRICE";
        public static string NEW_FEECOMPUTATIONDATE = "NEW_FEECOMPUTATIONDATE";
        public static string NEW_WEIGHTGROUPNUMBER = "NEW_WEIGHTGROUPNUMBER";
        public static string NEW_MONTHS = "NEW_MONTHS";

        /// <summary>
        /// The old-side counterparts of the thirteen new-side names above, in the same order.
        /// </summary>
        public static string OLD_VIN = "OLD_VIN";
        public static string OLD_VEHICLEID = "OLD_VEHICLEID";
        public static string OLD_VEHICLETYPE = "OLD_VEHICLETYPE";
        public static string OLD_UNLADENWEIGHT = "OLD_UNLADENWEIGHT";
        public static string OLD_FUELTYPE = "OLD_FUELTYPE";
        public static string OLD_MODELYEAR = "OLD_MODELYEAR";
        public static string OLD_SEATS = "OLD_SEATS";
        public static string OLD_AXELS = "OLD_AXELS";
        public static string OLD_COMBINED_AXELS = "OLD_COMBINED_AXELS";
        public static string OLD_FACTORYPRICE = "OLD_FACTORYPRICE";
        public static string OLD_FEECOMPUTATIONDATE = "OLD_FEECOMPUTATIONDATE";
        public static string OLD_WEIGHTGROUPNUMBER = "OLD_WEIGHTGROUPNUMBER";
        public static string OLD_MONTHS = "OLD_MONTHS";
        /// <summary>
        /// Audit fee names for old credit, new, total and final, followed by plural original-fee
        /// names. These differ from the singular CREDIT_ORIGINAL_FEE and NEW_ORIGINAL_FEE near the
        /// top.
        /// </summary>
        public static string OLD_CREDIT_AUDIT_FEES = "OLD_CREDIT_AUDIT_FEES";
        public static string NEW_AUDIT_FEES = "NEW_AUDIT_FEES";
        public static string TOTAL_AUDIT_FEES = "TOTAL_AUDIT_FEES";
        public static string FINAL_AUDIT_FEES = "FINAL_AUDIT_FEES";
        public static string OLD_ORIGINAL_CREDIT_FEES = "OLD_ORIGINAL_CREDIT_FEES";
        public static string NEW_ORIGINAL_FEES = "NEW_ORIGINAL_FEES";
        /// <summary>
        /// Audit entries for the old vehicle fee and for percent travel.
        /// </summary>
        public static string NEW_AUDIT_OLD_VEHICLE_FEE = "NEW_AUDIT_OLD_VEHICLE_FEE";
        public static string NEW_AUDIT_OLD_PERCENT_TRAVEL = "NEW_AUDIT_OLD_PERCENT_TRAVEL";
        public static string NEW_AUDIT_PERCENT_TRAVEL = "NEW_AUDIT_PERCENT_TRAVEL";
        /// <summary>
        /// Error correction fee names for old credit and new.
        /// </summary>
        public static string OLD_CREDIT_ERROR_CORRECTION_FEES = "OLD_CREDIT_ERROR_CORRECTION_FEES";
        public static string NEW_ERROR_CORRECTION_FEES = "NEW_ERROR_CORRECTION_FEES";
        /// <summary>
        /// Four level names with no side prefix.
        /// </summary>
        public static string ACCOUNT_LEVEL = "ACCOUNT_LEVEL";
        public static string VEHICLE_LEVEL = "VEHICLE_LEVEL";
        public static string JURIS_LEVEL = "JURIS_LEVEL";
        public static string FEE_LEVEL = "FEE_LEVEL";

        /// <summary>
        /// The tag seat-count name exists only on the new side.
        /// </summary>
        public static string NEW_VEHICLE_TAG_NUMBER_OF_SEAT = "NEW_VEHICLE_TAG_NUMBER_OF_SEAT";

        /// <summary>
        /// UT_SPECIAL_TRUCK, MCO_PROVIDED and WY_INTRA_ALLOWED are each paired per side.
        /// </summary>
        public static string NEW_VEHICLE_UT_SPECIAL_TRUCK = "NEW_VEHICLE_UT_SPECIAL_TRUCK";

        public static string OLD_VEHICLE_UT_SPECIAL_TRUCK = "OLD_VEHICLE_UT_SPECIAL_TRUCK";

        public static string NEW_VEHICLE_MCO_PROVIDED = "NEW_VEHICLE_MCO_PROVIDED";

        public static string OLD_VEHICLE_MCO_PROVIDED = "OLD_VEHICLE_MCO_PROVIDED";

        public static string NEW_VEHICLE_WY_INTRA_ALLOWED = "NEW_VEHICLE_WY_INTRA_ALLOWED";

        public static string OLD_VEHICLE_WY_INTRA_ALLOWED = "OLD_VEHICLE_WY_INTRA_ALLOWED";

        /// <summary>
        /// CALRARIO trailer flag and mileage per side, spelled as the field names show.
        /// </summary>
        public static string NEW_CALRARIO_TRAILER_FLAG = "NEW_CALRARIO_TRAILER_FLAG";

        public static string OLD_CALRARIO_TRAILER_FLAG = "OLD_CALRARIO_TRAILER_FLAG";

        public static string NEW_CALRARIO_MILEAGE = "NEW_CALRARIO_MILEAGE";

        public static string OLD_CALRARIO_MILEAGE = "OLD_CALRARIO_MILEAGE";

        /// <summary>
        /// CO_SPECIAL_TRUCK per side.
        /// </summary>
        public static string NEW_CO_SPECIAL_TRUCK = "NEW_CO_SPECIAL_TRUCK";

        public static string OLD_CO_SPECIAL_TRUCK = "OLD_CO_SPECIAL_TRUCK";

        /// <summary>
        /// The DHBTF entries have no side prefix: rate, compute and reg fee, then CRD compute and
        /// reg CRD.
        /// </summary>
        public static string DHBTF_FEE_RATE = "DHBTF_FEE_RATE";
        public static string DHBTF_FEE_COMPUTE = "DHBTF_FEE_COMPUTE";
        public static string DHBTF_REG_FEE = "DHBTF_REG_FEE";

        public static string DHBTF_CRD_COMPUTE = "DHBTF_CRD_COMPUTE";
        public static string DHBTF_REG_CRD = "DHBTF_REG_CRD";

        /// <summary>
        /// CLEAN_AIR_FEE stands alone. Its credit compute name, CLEAN_AIR_CR_COMPUTE, comes later.
        /// </summary>
        public static string CLEAN_AIR_FEE = "CLEAN_AIR_FEE";

        /// <summary>
        /// DHBTF_EMM and its CRD variant.
        /// </summary>
        public static string DHBTF_EMM = "DHBTF_EMM";

        public static string DHBTF_EMM_CRD = "DHBTF_EMM_CRD";

        /// <summary>
        /// The MTA names come as a DIESEL and a plain form, each with a CRD variant.
        /// </summary>
        public static string MTA_DIESEL = "MTA_DIESEL";

        public static string MTA = "MTA";

        public static string MTA_DIESEL_CRD = "MTA_DIESEL_CRD";

        public static string MTA_CRD = "MTA_CRD";

        /// <summary>
        /// Wrecker key and compute for the new side, with the advalorem compute pair listed in
        /// between.
        /// </summary>
        public static string NEW_WRECKER_KEY = "NEW_WRECKER_KEY";

        public static string NEW_WRECKER_FEE_COMPUTE = "NEW_WRECKER_FEE_COMPUTE";

        public static string NEW_ADVALOREM_FEE_COMPUTE = "NEW_ADVALOREM_FEE_COMPUTE";

        public static string OLD_ADVALOREM_FEE_COMPUTE = "OLD_ADVALOREM_FEE_COMPUTE";

        /// <summary>
        /// Wrecker fee and rate for the new side.
        /// </summary>
        public static string NEW_WRECKER_FEE = "NEW_WRECKER_FEE";

        public static string NEW_WRECKER_FEE_RATE = "NEW_WRECKER_FEE_RATE";

        /// <summary>
        /// Two credit compute names with no side prefix.
        /// </summary>
        public static string BASE_CR_COMPUTE = "BASE_CR_COMPUTE";
        public static string CLEAN_AIR_CR_COMPUTE = "CLEAN_AIR_CR_COMPUTE";

        /// <summary>
        /// The old wrecker key includes VEHICLE (OLD_VEHICLE_WRECKER_KEY) while the new one is
        /// NEW_WRECKER_KEY. Swapping the prefix alone does not give the matching field.
        /// </summary>
        public static string OLD_VEHICLE_WRECKER_KEY = "OLD_VEHICLE_WRECKER_KEY";

        public static string OLD_WRECKER_FEE_COMPUTE = "OLD_WRECKER_FEE_COMPUTE";

        public static string OLD_WRECKER_FEE = "OLD_WRECKER_FEE";

        public static string OLD_WRECKER_FEE_RATE = "OLD_WRECKER_FEE_RATE";

        /// <summary>
        /// The field names lack a side prefix but the values add one: CMV_FEE_RATE holds
        /// "NEW_CMV_FEE_RATE", and CMV_FEE_COMPUTE and CMV_REG_FEE follow the same rule.
        /// </summary>
        public static string CMV_FEE_RATE = "NEW_CMV_FEE_RATE";

        public static string CMV_FEE_COMPUTE = "NEW_CMV_FEE_COMPUTE";

        public static string CMV_REG_FEE = "NEW_CMV_REG_FEE";

        /// <summary>
        /// These values carry OLD_. CMV_CRD_COMPUTE holds "OLD_CMV_CRD_FEE_COMPUTE", which also
        /// adds FEE.
        /// </summary>
        public static string CMV_REG_CREDIT_FEE = "OLD_CMV_REG_CREDIT_FEE";

        public static string CMV_CRD_COMPUTE = "OLD_CMV_CRD_FEE_COMPUTE";

        /// <summary>
        /// The CH values add NEW_ to the field name, as the CMV values do. This keeps them apart
        /// from the NEW_BACK_FEE_CH_ entries.
        /// </summary>
        public static string CH_FEE_RATE = "NEW_CH_FEE_RATE";

        public static string CH_FEE_COMPUTE = "NEW_CH_FEE_COMPUTE";

        public static string CH_REG_FEE = "NEW_CH_REG_FEE";

        /// <summary>
        /// A before-round name for the back fee CMV part, whose value matches its name.
        /// </summary>
        public static string NEW_BACK_FEE_CMV_BEFORE_ROUND = "NEW_BACK_FEE_CMV_BEFORE_ROUND";

        /// <summary>
        /// The value reorders the words: NEW_CMV_FEE_AFTER_DISCOUNT holds "NEW_DISC_CMV_FEE", and
        /// NEW_IS_CMV_DISC_AVAILABLE holds "NEW_DISC_IS_CMV_AVAILABLE".
        /// </summary>
        public static string NEW_CMV_FEE_AFTER_DISCOUNT = "NEW_DISC_CMV_FEE";

        public static string NEW_IS_CMV_DISC_AVAILABLE = "NEW_DISC_IS_CMV_AVAILABLE";

        /// <summary>
        /// Discount percentage per side. The old after-discount value is "OLD_DISC_CMV_FEE".
        /// </summary>
        public static string NEW_CMV_DISC_PERC = "NEW_CMV_DISC_PERC";

        public static string OLD_CMV_DISC_PERC = "OLD_CMV_DISC_PERC";

        public static string OLD_CMV_FEE_AFTER_DISCOUNT = "OLD_DISC_CMV_FEE";

        /// <summary>
        /// Restricted plate fee rate per side.
        /// </summary>
        public static string NEW_RESTRICTED_PLATE_FEE_RATE = "NEW_RESTRICTED_PLATE_FEE_RATE";

        public static string OLD_RESTRICTED_PLATE_FEE_RATE = "OLD_RESTRICTED_PLATE_FEE_RATE";

        /// <summary>
        /// The field has no prefix but the value starts with OLD_: WEIGHT_EXCESS_CREDIT_M holds
        /// "OLD_WEIGHT_EXCESS_CREDIT_M", and its ROUND variant follows the same rule.
        /// </summary>
        public static string WEIGHT_EXCESS_CREDIT_M = "OLD_WEIGHT_EXCESS_CREDIT_M";

        public static string WEIGHT_EXCESS_CREDIT_M_ROUND = "OLD_WEIGHT_EXCESS_CREDIT_M_ROUND";

        /// <summary>
        /// County excess credit and its ROUND variant, with OLD_ in both the names and the values.
        /// </summary>
        public static string OLD_CNTY_EXCESS_CREDIT_M = "OLD_CNTY_EXCESS_CREDIT_M";

        public static string OLD_CNTY_EXCESS_CREDIT_M_ROUND = "OLD_CNTY_EXCESS_CREDIT_M_ROUND";

        /// <summary>
        /// Age and weight fee compute names. The old weight fee compute is listed later, among the
        /// highway entries.
        /// </summary>
        public static string NEW_VEHICLE_AGE_COMPUTE = "NEW_VEHICLE_AGE_COMPUTE";

        public static string OLD_VEHICLE_AGE_COMPUTE = "OLD_VEHICLE_AGE_COMPUTE";

        public static string NEW_VEHICLE_WEIGHT_FEE_COMPUTE = "NEW_VEHICLE_WEIGHT_FEE_COMPUTE";

        /// <summary>
        /// The new light-fee value matches its name. VEHICLE_LIGHT_CREDIT_M adds OLD_ to its value.
        /// </summary>
        public static string NEW_VEHICLE_LIGHT_FEE_M = "NEW_VEHICLE_LIGHT_FEE_M";

        public static string VEHICLE_LIGHT_CREDIT_M = "OLD_VEHICLE_LIGHT_CREDIT_M";

        /// <summary>
        /// EQUAL_HWY values gain a side prefix the field names lack: NEW_ for the fee and OLD_ for
        /// the credit.
        /// </summary>
        public static string EQUAL_HWY_FEE_M = "NEW_EQUAL_HWY_FEE_M";

        public static string EQUAL_HWY_FEE_CREDIT_M = "OLD_EQUAL_HWY_FEE_CREDIT_M";

        /// <summary>
        /// BASE_CNTY_REG values gain NEW_ for the fee and OLD_ for the credit, in the same way as
        /// the EQUAL_HWY pair.
        /// </summary>
        public static string BASE_CNTY_REG_M = "NEW_BASE_CNTY_REG_M";

        public static string BASE_CNTY_REG_CREDIT_M = "OLD_BASE_CNTY_REG_CREDIT_M";

        /// <summary>
        /// Highway compute and after-round names per side, with the old weight fee compute placed
        /// between them.
        /// </summary>
        public static string NEW_VEHICLE_HIGHWAY_FEE_COMPUTE = "NEW_VEHICLE_HIGHWAY_FEE_COMPUTE";

        public static string NEW_VEHICLE_HIGHWAY_FEE_AFTER_ROUND = "NEW_VEHICLE_HIGHWAY_FEE_AFTER_ROUND";

        public static string OLD_VEHICLE_WEIGHT_FEE_COMPUTE = "OLD_VEHICLE_WEIGHT_FEE_COMPUTE";

        public static string OLD_VEHICLE_HIGHWAY_FEE_COMPUTE = "OLD_VEHICLE_HIGHWAY_FEE_COMPUTE";

        public static string OLD_VEHICLE_HIGHWAY_FEE_AFTER_ROUND = "OLD_VEHICLE_HIGHWAY_FEE_AFTER_ROUND";

        /// <summary>
        /// The old registration compute name, the counterpart of NEW_VEHICLE_REGISTRATION_COMPUTE.
        /// </summary>
        public static string OLD_VEHICLE_REGISTRATION_COMPUTE = "OLD_VEHICLE_REGISTRATION_COMPUTE";

        /// <summary>
        /// Trailer fee per side, separate from the trailer fee rates and formulas.
        /// </summary>
        public static string NEW_TRAILER_FEE = "NEW_TRAILER_FEE";

        public static string OLD_TRAILER_FEE = "OLD_TRAILER_FEE";

        /// <summary>
        /// Flat fee and flat fee key per side.
        /// </summary>
        public static string NEW_FLAT_FEE = "NEW_FLAT_FEE";

        public static string OLD_FLAT_FEE = "OLD_FLAT_FEE";

        public static string NEW_FLAT_FEE_KEY = "NEW_FLAT_FEE_KEY";

        public static string OLD_FLAT_FEE_KEY = "OLD_FLAT_FEE_KEY";

        /// <summary>
        /// Depreciation percentage per side.
        /// </summary>
        public static string NEW_VEHICLE_DEPRECIATION_PERCENT = "NEW_VEHICLE_DEPRECIATION_PERCENT";

        public static string OLD_VEHICLE_DEPRECIATION_PERCENT = "OLD_VEHICLE_DEPRECIATION_PERCENT";

        /// <summary>
        /// Millage rate key and rate per side, spelled MILLAGE in name and value.
        /// </summary>
        public static string NEW_VEHICLE_MILLAGE_RATE_KEY = "NEW_VEHICLE_MILLAGE_RATE_KEY";

        public static string OLD_VEHICLE_MILLAGE_RATE_KEY = "OLD_VEHICLE_MILLAGE_RATE_KEY";

        public static string NEW_VEHICLE_MILLAGE_RATE = "NEW_VEHICLE_MILLAGE_RATE";

        public static string OLD_VEHICLE_MILLAGE_RATE = "OLD_VEHICLE_MILLAGE_RATE";

        /// <summary>
        /// Road use time factor key and factor per side.
        /// </summary>
        public static string NEW_ROAD_USE_TIME_FACTOR_KEY = "NEW_ROAD_USE_TIME_FACTOR_KEY";
        
        public static string OLD_ROAD_USE_TIME_FACTOR_KEY = "OLD_ROAD_USE_TIME_FACTOR_KEY";

        public static string NEW_ROAD_USE_TIME_FACTOR = "NEW_ROAD_USE_TIME_FACTOR";

        public static string OLD_ROAD_USE_TIME_FACTOR = "OLD_ROAD_USE_TIME_FACTOR";

        /// <summary>
        /// Road fee rate, compute and rate-compute per side. NEW_VEHICLE_ROAD_FEE_RATE_COMPUTE and
        /// NEW_VEHICLE_ROAD_FEE_COMPUTE are distinct.
        /// </summary>
        public static string NEW_VEHICLE_ROAD_FEE_RATE = "NEW_VEHICLE_ROAD_FEE_RATE";

        public static string OLD_VEHICLE_ROAD_FEE_RATE = "OLD_VEHICLE_ROAD_FEE_RATE";

        public static string NEW_VEHICLE_ROAD_FEE_COMPUTE = "NEW_VEHICLE_ROAD_FEE_COMPUTE";

        public static string OLD_VEHICLE_ROAD_FEE_COMPUTE = "OLD_VEHICLE_ROAD_FEE_COMPUTE";

        public static string NEW_VEHICLE_ROAD_FEE_RATE_COMPUTE = "NEW_VEHICLE_ROAD_FEE_RATE_COMPUTE";

        public static string OLD_VEHICLE_ROAD_FEE_RATE_COMPUTE = "OLD_VEHICLE_ROAD_FEE_RATE_COMPUTE";

        /// <summary>
        /// Kilogram variants of max gross weight and unladen weight per side, spelled UNLADEN here.
        /// </summary>
        public static string NEW_VEHICLE_MAX_GROSS_WEIGHT_KG = "NEW_VEHICLE_MAX_GROSS_WEIGHT_KG";

        public static string OLD_VEHICLE_MAX_GROSS_WEIGHT_KG = "OLD_VEHICLE_MAX_GROSS_WEIGHT_KG";

        public static string NEW_VEHICLE_UNLADEN_WEIGHT_KG = "NEW_VEHICLE_UNLADEN_WEIGHT_KG";

        public static string OLD_VEHICLE_UNLADEN_WEIGHT_KG = "OLD_VEHICLE_UNLADEN_WEIGHT_KG";

        /// <summary>
        /// Bridge and road fee formulas and after-round names, new side first and then old.
        /// </summary>
        public static string NEW_VEHICLE_BRIDGE_FEE_FORMULA = "NEW_VEHICLE_BRIDGE_FEE_FORMULA";

        public static string NEW_VEHICLE_BRIDGE_FEE_AFTER_ROUND = "NEW_VEHICLE_BRIDGE_FEE_AFTER_ROUND";

        public static string NEW_VEHICLE_ROAD_FEE_AFTER_ROUND = "NEW_VEHICLE_ROAD_FEE_AFTER_ROUND";

        public static string NEW_VEHICLE_ROAD_FEE_FORMULA = "NEW_VEHICLE_ROAD_FEE_FORMULA";

        public static string OLD_VEHICLE_BRIDGE_FEE_FORMULA = "OLD_VEHICLE_BRIDGE_FEE_FORMULA";

        public static string OLD_VEHICLE_BRIDGE_FEE_AFTER_ROUND = "OLD_VEHICLE_BRIDGE_FEE_AFTER_ROUND";

        public static string OLD_VEHICLE_ROAD_FEE_AFTER_ROUND = "OLD_VEHICLE_ROAD_FEE_AFTER_ROUND";

        public static string OLD_VEHICLE_ROAD_FEE_FORMULA = "OLD_VEHICLE_ROAD_FEE_FORMULA";

        /// <summary>
        /// A credit name without the percentage, and a flag name for an ownership change.
        /// </summary>
        public static string CREDIT_FEE_WITHOUT_PERC = "CREDIT_FEE_WITHOUT_PERC";

        public static string OWNERSHIP_CHANGE_EXISTS = "OWNERSHIP_CHANGE_EXISTS";

        /// <summary>
        /// The trailing digits are part of each string. There are keys and fees for each number,
        /// per side.
        /// </summary>
        public static string NEW_SERVICE_FEE_KEY_8 = "NEW_SERVICE_FEE_KEY_8";

        public static string OLD_SERVICE_FEE_KEY_8 = "OLD_SERVICE_FEE_KEY_8";

        public static string NEW_SERVICE_FEE_KEY_10 = "NEW_SERVICE_FEE_KEY_10";

        public static string OLD_SERVICE_FEE_KEY_10 = "OLD_SERVICE_FEE_KEY_10";

        public static string NEW_SERVICE_FEE_8 = "NEW_SERVICE_FEE_8";

        public static string OLD_SERVICE_FEE_8 = "OLD_SERVICE_FEE_8";

        public static string NEW_SERVICE_FEE_10 = "NEW_SERVICE_FEE_10";

        public static string OLD_SERVICE_FEE_10 = "OLD_SERVICE_FEE_10";

        /// <summary>
        /// Registration fee without the service fee: a key and a value per side.
        /// </summary>
        public static string NEW_REG_FEE_WITHOUT_SERVICE_FEE_KEY = "NEW_REG_FEE_WITHOUT_SERVICE_FEE_KEY";

        public static string NEW_REG_FEE_WITHOUT_SERVICE_FEE = "NEW_REG_FEE_WITHOUT_SERVICE_FEE";

        public static string OLD_REG_FEE_WITHOUT_SERVICE_FEE_KEY = "OLD_REG_FEE_WITHOUT_SERVICE_FEE_KEY";

        public static string OLD_REG_FEE_WITHOUT_SERVICE_FEE = "OLD_REG_FEE_WITHOUT_SERVICE_FEE";

        /// <summary>
        /// A single flag-like name for the old effective credit calculation.
        /// </summary>
        public static string CALC_CREDIT_FEE_FOR_OLD_EFF = "CALC_CREDIT_FEE_FOR_OLD_EFF";

        /// <summary>
        /// Fee schedule names numbered 1 and 2 per side.
        /// </summary>
        public static string NEW_VEHICLE_FEE_SCHEDULE_1 = "NEW_VEHICLE_FEE_SCHEDULE_1";
        public static string NEW_VEHICLE_FEE_SCHEDULE_2 = "NEW_VEHICLE_FEE_SCHEDULE_2";
        public static string OLD_VEHICLE_FEE_SCHEDULE_1 = "OLD_VEHICLE_FEE_SCHEDULE_1";
        public static string OLD_VEHICLE_FEE_SCHEDULE_2 = "OLD_VEHICLE_FEE_SCHEDULE_2";

        /// <summary>
        /// The unprefixed exchange rate, distinct from NEW_EXCHANGE_RATE and OLD_EXCHANGE_RATE.
        /// </summary>
        public static string EXCHANGE_RATE = "EXCHANGE_RATE";

        /// <summary>
        /// A year-change flag with no side prefix.
        /// </summary>
        public static string YEAR_CHANGE_EXISTS = "YEAR_CHANGE_EXISTS";

        /// <summary>
        /// Weight-per-ton keys and formulas per side.
        /// </summary>
        public static string NEW_WEIGHT_PER_TON_FEE_KEY = "NEW_WEIGHT_PER_TON_FEE_KEY";

        public static string OLD_WEIGHT_PER_TON_FEE_KEY = "OLD_WEIGHT_PER_TON_FEE_KEY";

        public static string NEW_WEIGHT_PER_TON_FORMULA = "NEW_WEIGHT_PER_TON_FORMULA";

        public static string OLD_WEIGHT_PER_TON_FORMULA = "OLD_WEIGHT_PER_TON_FORMULA";

        /// <summary>
        /// Road usage fee key, after round, formula and rate per side.
        /// </summary>
        public static string NEW_VEHICLE_ROAD_USAGE_FEE_KEY = "NEW_VEHICLE_ROAD_USAGE_FEE_KEY";

        public static string OLD_VEHICLE_ROAD_USAGE_FEE_KEY = "OLD_VEHICLE_ROAD_USAGE_FEE_KEY";

        public static string NEW_VEHICLE_ROAD_USAGE_FEE_AFTER_ROUND = "NEW_VEHICLE_ROAD_USAGE_FEE_AFTER_ROUND";

        public static string NEW_VEHICLE_ROAD_USAGE_FEE_FORMULA = "NEW_VEHICLE_ROAD_USAGE_FEE_FORMULA";
       
        public static string OLD_VEHICLE_ROAD_USAGE_FEE_AFTER_ROUND = "OLD_VEHICLE_ROAD_USAGE_FEE_AFTER_ROUND";

        public static string OLD_VEHICLE_ROAD_USAGE_FEE_FORMULA = "OLD_VEHICLE_ROAD_USAGE_FEE_FORMULA";

        public static string NEW_VEHICLE_ROAD_USAGE_FEE_RATE = "NEW_VEHICLE_ROAD_USAGE_FEE_RATE";

        public static string OLD_VEHICLE_ROAD_USAGE_FEE_RATE = "OLD_VEHICLE_ROAD_USAGE_FEE_RATE";

        /// <summary>
        /// Numbered road usage rates 1 and 2 exist, but only KEY_2 has a numbered key. The
        /// unnumbered key above has no _1 suffix.
        /// </summary>
        public static string NEW_VEHICLE_ROAD_USAGE_FEE_RATE_1 = "NEW_VEHICLE_ROAD_USAGE_FEE_RATE_1";

        public static string OLD_VEHICLE_ROAD_USAGE_FEE_RATE_1 = "OLD_VEHICLE_ROAD_USAGE_FEE_RATE_1";

        public static string NEW_VEHICLE_ROAD_USAGE_FEE_RATE_2 = "NEW_VEHICLE_ROAD_USAGE_FEE_RATE_2";

        public static string OLD_VEHICLE_ROAD_USAGE_FEE_RATE_2 = "OLD_VEHICLE_ROAD_USAGE_FEE_RATE_2";

        public static string NEW_VEHICLE_ROAD_USAGE_FEE_KEY_2 = "NEW_VEHICLE_ROAD_USAGE_FEE_KEY_2";

        public static string OLD_VEHICLE_ROAD_USAGE_FEE_KEY_2 = "OLD_VEHICLE_ROAD_USAGE_FEE_KEY_2";

        /// <summary>
        /// Exit tax rate, formula and after-round name per side.
        /// </summary>
        public static string NEW_VEHICLE_EXIT_TAX_FEE_RATE = "NEW_VEHICLE_EXIT_TAX_FEE_RATE";

        public static string OLD_VEHICLE_EXIT_TAX_FEE_RATE= "OLD_VEHICLE_EXIT_TAX_FEE_RATE";

        public static string NEW_VEHICLE_EXIT_TAX_FEE_FORMULA = "NEW_VEHICLE_EXIT_TAX_FEE_FORMULA";

        public static string OLD_VEHICLE_EXIT_TAX_FEE_FORMULA = "OLD_VEHICLE_EXIT_TAX_FEE_FORMULA";

        public static string NEW_VEHICLE_EXIT_TAX_FEE_AFTER_ROUND = "NEW_VEHICLE_EXIT_TAX_FEE_AFTER_ROUND";

        public static string OLD_VEHICLE_EXIT_TAX_FEE_AFTER_ROUND = "OLD_VEHICLE_EXIT_TAX_FEE_AFTER_ROUND";

        /// <summary>
        /// Previous registration months and days for the old side only.
        /// </summary>
        public static string OLD_VEHICLE_PREVIOUS_REGISTRATION_MONTHS = "OLD_VEHICLE_PREVIOUS_REGISTRATION_MONTHS";

        public static string OLD_VEHICLE_PREVIOUS_REGISTRATION_DAYS = "OLD_VEHICLE_PREVIOUS_REGISTRATION_DAYS";

        /// <summary>
        /// The previous-year average travel ratio formula and value, old side only.
        /// </summary>
        public static string OLD_VEHICLE_PREVIOUS_YEAR_AVERAGE_TRAVEL_RATIO_FORMULA = "OLD_VEHICLE_PREVIOUS_YEAR_AVERAGE_TRAVEL_RATIO_FORMULA";

        public static string OLD_VEHICLE_PREVIOUS_YEAR_AVERAGE_TRAVEL_RATIO = "OLD_VEHICLE_PREVIOUS_YEAR_AVERAGE_TRAVEL_RATIO";

        /// <summary>
        /// Exit tax depreciated price formula and price for the new side.
        /// </summary>
        public static string NEW_VEHICLE_EXIT_TAX_DEPRECIATED_PRICE_FORMULA = "NEW_VEHICLE_EXIT_TAX_DEPRECIATED_PRICE_FORMULA";

        public static string NEW_VEHICLE_EXIT_TAX_DEPRECIATED_PRICE= "NEW_VEHICLE_EXIT_TAX_DEPRECIATED_PRICE";

        /// <summary>
        /// The value matches the field name. The rate formula therefore has its own entry, as does
        /// the rate itself.
        /// </summary>
        public static string NEW_VEHICLE_EXIT_TAX_DEPRECIATION_RATE_FORMULA = "NEW_VEHICLE_EXIT_TAX_DEPRECIATION_RATE_FORMULA";

        /// <summary>
        /// The value matches the field name. It is a separate entry from
        /// NEW_VEHICLE_EXIT_TAX_DEPRECIATED_PRICE above, so a rate and a price are kept apart.
        /// </summary>
        public static string NEW_VEHICLE_EXIT_TAX_DEPRECIATION_RATE = "NEW_VEHICLE_EXIT_TAX_DEPRECIATION_RATE";

        /// <summary>
        /// Depreciation month count and per-month rate for the exit tax, new side only.
        /// </summary>
        public static string NEW_VEHICLE_EXIT_TAX_DEPRECIATION_MONTH = "NEW_VEHICLE_EXIT_TAX_DEPRECIATION_MONTH";

        public static string NEW_VEHICLE_EXIT_TAX_DEPRECIATION_PER_MONTH_RATE = "NEW_VEHICLE_EXIT_TAX_DEPRECIATION_PER_MONTH_RATE";

        /// <summary>
        /// Remaining months and previous tax and credit rates for the old side.
        /// </summary>
        public static string OLD_VEHICLE_REGISTRATION_REMAINING_MONTHS = "OLD_VEHICLE_REGISTRATION_REMAINING_MONTHS";

        public static string OLD_VEHICLE_PREVIOUS_TAX_RATE = "OLD_VEHICLE_PREVIOUS_TAX_RATE";

        public static string OLD_VEHICLE_PREVIOUS_CREDIT_RATE = "OLD_VEHICLE_PREVIOUS_CREDIT_RATE";

        /// <summary>
        /// PST credit formula, value, remaining months, travel months and travel ratio for the new
        /// side.
        /// </summary>
        public static string NEW_VEHICLE_PST_CREDIT_FORMULA = "NEW_VEHICLE_PST_CREDIT_FORMULA";

        public static string NEW_VEHICLE_PST_CREDIT = "NEW_VEHICLE_PST_CREDIT";

        public static string NEW_VEHICLE_PST_CREDIT_REMAINING_MONTHS = "NEW_VEHICLE_PST_CREDIT_REMAINING_MONTHS";

        public static string NEW_VEHICLE_PST_CREDIT_TRAVEL_MONTHS = "NEW_VEHICLE_PST_CREDIT_TRAVEL_MONTHS";

        public static string NEW_VEHICLE_PST_CREDIT_TRAVEL_RATIO = "NEW_VEHICLE_PST_CREDIT_TRAVEL_RATIO";

        /// <summary>
        /// The value drops PERCENTAGE: this field holds "NEW_VEHICLE_PST_CREDIT_FACTOR", and its
        /// _KEY field holds "NEW_VEHICLE_PST_CREDIT_FACTOR_KEY".
        /// </summary>
        public static string NEW_VEHICLE_PST_CREDIT_FACTOR_PERCENTAGE = "NEW_VEHICLE_PST_CREDIT_FACTOR";

        public static string NEW_VEHICLE_PST_CREDIT_FACTOR_PERCENTAGE_KEY = "NEW_VEHICLE_PST_CREDIT_FACTOR_KEY";

        /// <summary>
        /// The name for the amount of PST credit consumed on the new side.
        /// </summary>
        public static string NEW_VEHICLE_PST_CREDIT_CONSUMED = "NEW_VEHICLE_PST_CREDIT_CONSUMED";

        /// <summary>
        /// PHX fair market value and date per side.
        /// </summary>
        public static string NEW_PHX_FAIR_MARKET_VALUE = "NEW_PHX_FAIR_MARKET_VALUE";

        public static string NEW_PHX_FAIR_MARKET_DATE = "NEW_PHX_FAIR_MARKET_DATE";

        public static string OLD_PHX_FAIR_MARKET_VALUE = "OLD_PHX_FAIR_MARKET_VALUE";

        public static string OLD_PHX_FAIR_MARKET_DATE = "OLD_PHX_FAIR_MARKET_DATE";

        /// <summary>
        /// Rate compute names for the new side, covering the fee, ownership tax, improvement,
        /// electric and hybrid rates, then the credit fee.
        /// </summary>
        public static string NEW_FEE_RATE_COMPUTE = "NEW_FEE_RATE_COMPUTE";

        public static string NEW_OWNERSHIP_TAX_FEE_COMPUTE = "NEW_OWNERSHIP_TAX_FEE_COMPUTE";

        public static string NEW_IMPROVEMENT_FEE_RATE_COMPUTE = "NEW_IMPROVEMENT_FEE_RATE_COMPUTE";

        public static string NEW_ELECTRIC_FEE_RATE_COMPUTE = "NEW_ELECTRIC_FEE_RATE_COMPUTE";

        public static string NEW_HYBRID_FEE_RATE_COMPUTE = "NEW_HYBRID_FEE_RATE_COMPUTE";

        public static string CREDIT_FEE_RATE_COMPUTE = "CREDIT_FEE_RATE_COMPUTE";

        public static string OLD_OWNERSHIP_TAX_FEE_COMPUTE = "OLD_OWNERSHIP_TAX_FEE_COMPUTE ";

        /// <summary>
        /// Old-side rate compute names for improvement, electric and hybrid.
        /// </summary>
        public static string OLD_IMPROVEMENT_FEE_RATE_COMPUTE = "OLD_IMPROVEMENT_FEE_RATE_COMPUTE";

        public static string OLD_ELECTRIC_FEE_RATE_COMPUTE = "OLD_ELECTRIC_FEE_RATE_COMPUTE";

        public static string OLD_HYBRID_FEE_RATE_COMPUTE = "OLD_HYBRID_FEE_RATE_COMPUTE";

        /// <summary>
        /// FINAL_ compute names. Electric and hybrid share one string here, as they do in
        /// FINAL_ELECTRIC_HYBRID_FEE_COMPUTE.
        /// </summary>
        public static string FINAL_NEW_FEE_RATE_COMPUTE = "FINAL_NEW_FEE_RATE_COMPUTE";

        public static string FINAL_OWNERSHIP_TAX_FEE_COMPUTE = "FINAL_OWNERSHIP_TAX_FEE_COMPUTE";

        public static string FINAL_IMPROVEMENT_FEE_RATE_COMPUTE = "FINAL_IMPROVEMENT_FEE_RATE_COMPUTE";

        public static string FINAL_ELECTRIC_HYBRID_FEE_RATE_COMPUTE = "FINAL_ELECTRIC_HYBRID_FEE_RATE_COMPUTE";

        /// <summary>
        /// SC_BUS names for a GVW-affected calculation and an old unladen credit, with the word
        /// spelled EFFECTED as shown.
        /// </summary>
        public static string SC_BUS_GVW_CALC_EFFECTED = "SC_BUS_GVW_CALC_EFFECTED";

        public static string SC_BUS_OLD_UNLADEN_CALC_CREDIT = "SC_BUS_OLD_UNLADEN_CALC_CREDIT";

        /// <summary>
        /// ND purchase-date change names: an affected-calculation flag and an old-calculation
        /// credit.
        /// </summary>
        public static string ND_PURCHASE_DATE_CHANGE_CALC_AFFECTED = "ND_PURCHASE_DATE_CHANGE_CALC_AFFECTED";

        public static string ND_PURCHASE_DATE_CHANGE_OLD_CALC_CREDIT = "ND_PURCHASE_DATE_CHANGE_OLD_CALC_CREDIT";
    }
}
