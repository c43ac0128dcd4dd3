/*
 * Exposes a run of localized label texts as static read-only properties of AppResources, one
 * property per resource key. Each getter makes a single call to getResourceString, passing a
 * string literal as the key together with the shared resourceCulture value, and returns the result
 * as is. Nothing is cached in these getters, so every read performs a fresh lookup against
 * whatever culture resourceCulture holds at that moment. The properties have no setters, take no
 * input and do not depend on one another, so callers may read them in any order and as often as
 * they like.
 */
namespace Utility.Standard.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class AppResources {
        
        /// <summary>
        /// Gets the text stored under "lblSalesTax". The literal passed to getResourceString
        /// decides which entry is fetched, not the property name. Renaming the property alone
        /// therefore leaves the lookup unchanged, and editing the literal alone changes what every
        /// caller sees.
        /// </summary>
        public static string lblSalesTax {
            // No setter is declared, so callers cannot assign this property. The text can only
            // come from the lookup below.
            get {
                // resourceCulture is read on every call rather than captured once. A culture
                // change made before the next read takes effect on that read.
                return getResourceString("lblSalesTax", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter uses its own key, separate from lblSalesTax. The two getters share nothing
        /// except resourceCulture, and each read goes through getResourceString on its own.
        /// </summary>
        public static string lblSalesTaxReceipt {
            get {
                return getResourceString("lblSalesTaxReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        /// "lblSalesTxDoc" uses "Tx" where lblSalesTax uses "Tax". The keys are different strings,
        /// so they name separate entries that may hold different texts.
        /// </summary>
        public static string lblSalesTxDoc {
            get {
                // The returned string is passed back without trimming, casing or formatting. Any
                // decoration a screen needs must be added by the caller.
                return getResourceString("lblSalesTxDoc", resourceCulture);
            }
        }
        
        /// <summary>
        /// Follows the same single-call pattern: a key literal plus resourceCulture, with the
        /// result returned directly.
        /// </summary>
        public static string lblSalvageInspection {
            get {
                return getResourceString("lblSalvageInspection", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key begins with a lowercase "lblsame". It is passed verbatim, so the letter case
        /// written here is exactly what reaches getResourceString.
        /// </summary>
        public static string lblsameday {
            get {
                return getResourceString("lblsameday", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSampleID". The "ID" suffix is part of the key, so the key must
        /// stay identical to the resource entry's name.
        /// </summary>
        public static string lblSampleID {
            get {
                return getResourceString("lblSampleID", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSampleName". Like its neighbours, it has no fallback logic of its
        /// own, so whatever getResourceString yields is what the caller receives.
        /// </summary>
        public static string lblSampleName {
            get {
                return getResourceString("lblSampleName", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSamplePercentage". The getter returns text only; no number is
        /// computed or formatted here.
        /// </summary>
        public static string lblSamplePercentage {
            get {
                return getResourceString("lblSamplePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        /// "lblsampleVeh" (lowercase "sample", shortened "Veh") and lblSampleVehicle below are two
        /// separate lookups. Choosing one property over the other can yield different text.
        /// </summary>
        public static string lblsampleVeh {
            get {
                return getResourceString("lblsampleVeh", resourceCulture);
            }
        }
        
        /// <summary>
        /// The longer key "lblSampleVehicle" is requested independently of lblsampleVeh above, and
        /// neither getter reads the other.
        /// </summary>
        public static string lblSampleVehicle {
            get {
                return getResourceString("lblSampleVehicle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSamplingType". Each read repeats the lookup, so a culture switch
        /// between reads changes the result.
        /// </summary>
        public static string lblSamplingType {
            get {
                return getResourceString("lblSamplingType", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSaveAdHocReport". The mixed-case "AdHoc" inside the key is passed
        /// exactly as written.
        /// </summary>
        public static string lblSaveAdHocReport {
            get {
                return getResourceString("lblSaveAdHocReport", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSaveClose". Nothing here performs a save or a close; the getter
        /// only fetches text.
        /// </summary>
        public static string lblSaveClose {
            get {
                return getResourceString("lblSaveClose", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSavedPoint", using the same key-plus-culture call as every getter
        /// in this class.
        /// </summary>
        public static string lblSavedPoint {
            get {
                return getResourceString("lblSavedPoint", resourceCulture);
            }
        }
        
        /// <summary>
        /// "lblScanDocs" and "lblScanDocuments" below are distinct keys. Each property asks for its
        /// own entry, so the two may be localized differently.
        /// </summary>
        public static string lblScanDocs {
            get {
                return getResourceString("lblScanDocs", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the longer counterpart of lblScanDocs. The two keys are independent, and
        /// changing one entry does not affect the other.
        /// </summary>
        public static string lblScanDocuments {
            get {
                return getResourceString("lblScanDocuments", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblScheduleA". The key lblScheduleACorMV below extends this one, but
        /// each getter passes its complete key string.
        /// </summary>
        public static string lblScheduleA {
            get {
                return getResourceString("lblScheduleA", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblScheduleACorMV". The full literal, including the trailing letters,
        /// is the key and must match the resource name exactly.
        /// </summary>
        public static string lblScheduleACorMV {
            get {
                return getResourceString("lblScheduleACorMV", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblScreenCapture". The result is only text; no capture is triggered
        /// by reading it.
        /// </summary>
        public static string lblScreenCapture {
            get {
                return getResourceString("lblScreenCapture", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblScreenName", fetched fresh on each access with the current
        /// resourceCulture.
        /// </summary>
        public static string lblScreenName {
            get {
                return getResourceString("lblScreenName", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblScreenSection". The getter has no parameters, so every caller
        /// receives the same text for a given culture.
        /// </summary>
        public static string lblScreenSection {
            get {
                return getResourceString("lblScreenSection", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblScriptName". The key is returned through unchanged, with no
        /// alteration by this getter.
        /// </summary>
        public static string lblScriptName {
            get {
                return getResourceString("lblScriptName", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key "lblSctualEstimatedDistance" is spelled exactly like the property. If either is
        /// edited, keep the literal identical to the resource entry's name, or the lookup will ask
        /// for a different entry.
        /// </summary>
        public static string lblSctualEstimatedDistance {
            get {
                return getResourceString("lblSctualEstimatedDistance", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only "lblSearch" is passed here. The longer lblSearch… keys that follow are requested by
        /// their own getters, not derived from this one.
        /// </summary>
        public static string lblSearch {
            get {
                return getResourceString("lblSearch", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSearchCustomer". This is one of several lblSearch-prefixed keys,
        /// each fetched by a separate call.
        /// </summary>
        public static string lblSearchCustomer {
            get {
                return getResourceString("lblSearchCustomer", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSearchExitNumber". The key is a fixed literal, so the same entry
        /// is requested on every read.
        /// </summary>
        public static string lblSearchExitNumber {
            get {
                return getResourceString("lblSearchExitNumber", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSearchIntersection". The getter returns text only and performs no
        /// search.
        /// </summary>
        public static string lblSearchIntersection {
            get {
                return getResourceString("lblSearchIntersection", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSearchKey". Despite the name, this returns the localized text for
        /// that key rather than any search value.
        /// </summary>
        public static string lblSearchKey {
            get {
                return getResourceString("lblSearchKey", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSearchLatitudeLongitude". The result is returned verbatim, with no
        /// coordinate handling.
        /// </summary>
        public static string lblSearchLatitudeLongitude {
            get {
                return getResourceString("lblSearchLatitudeLongitude", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSearchResult", following the same stateless lookup as its
        /// neighbours.
        /// </summary>
        public static string lblSearchResult {
            get {
                return getResourceString("lblSearchResult", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSeats". It is a single lookup with no branching, so its only
        /// outcome is whatever getResourceString returns.
        /// </summary>
        public static string lblSeats {
            get {
                return getResourceString("lblSeats", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal "lblSecendaryDoc" is the key as it stands. Keep property and literal in step
        /// with the resource name when editing either one.
        /// </summary>
        public static string lblSecendaryDoc {
            get {
                return getResourceString("lblSecendaryDoc", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSecondary". It is a separate entry from lblSecendaryDoc above, so
        /// their texts are maintained independently.
        /// </summary>
        public static string lblSecondary {
            get {
                return getResourceString("lblSecondary", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSecondHalfFees". The SecondHalf keys here are each fetched by
        /// their own getter, and none reads another.
        /// </summary>
        public static string lblSecondHalfFees {
            get {
                return getResourceString("lblSecondHalfFees", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSecondHalfPaymentNotice". The whole multi-word key is passed as
        /// one literal.
        /// </summary>
        public static string lblSecondHalfPaymentNotice {
            get {
                return getResourceString("lblSecondHalfPaymentNotice", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSecondHalfYearM". The trailing capital "M" belongs to the key and
        /// must be kept for the lookup to match.
        /// </summary>
        public static string lblSecondHalfYearM {
            get {
                return getResourceString("lblSecondHalfYearM", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSecondYr". It is distinct from the SecondHalf keys above despite
        /// the shared prefix.
        /// </summary>
        public static string lblSecondYr {
            get {
                return getResourceString("lblSecondYr", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns only the resource text for this key. The getter takes no input, so no
        /// user-entered answer passes through it.
        /// </summary>
        public static string lblSecretAnswer {
            get {
                return getResourceString("lblSecretAnswer", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the resource text for "lblSecretQuestion". Like lblSecretAnswer, it reads
        /// nothing from the user and stores nothing.
        /// </summary>
        public static string lblSecretQuestion {
            get {
                return getResourceString("lblSecretQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSection15Safety". The digits inside the key are part of the
        /// literal and are not computed.
        /// </summary>
        public static string lblSection15Safety {
            get {
                return getResourceString("lblSection15Safety", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key ends in lowercase "cd" and is passed verbatim, so the case must match the
        /// resource name exactly.
        /// </summary>
        public static string lblSecuritycd {
            get {
                return getResourceString("lblSecuritycd", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSegment". The longer lblSegmentDetails and lblSegmentInquiry keys
        /// are separate lookups.
        /// </summary>
        public static string lblSegment {
            get {
                return getResourceString("lblSegment", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSegmentDetails", fetched on each access with no stored copy.
        /// </summary>
        public static string lblSegmentDetails {
            get {
                return getResourceString("lblSegmentDetails", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSegmentInquiry". This is an independent entry from the plain
        /// lblSegment key.
        /// </summary>
        public static string lblSegmentInquiry {
            get {
                return getResourceString("lblSegmentInquiry", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSelect". The many lblSelect… keys below each pass their own full
        /// literal; none is built from this one.
        /// </summary>
        public static string lblSelect {
            get {
                return getResourceString("lblSelect", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSelectAll". It is a fixed key, so each read asks for the same
        /// entry under the current culture.
        /// </summary>
        public static string lblSelectAll {
            get {
                return getResourceString("lblSelectAll", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSelectAVehicle". The capital "A" sits inside the key exactly as
        /// written and must be kept.
        /// </summary>
        public static string lblSelectAVehicle {
            get {
                return getResourceString("lblSelectAVehicle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSelectBatchProcess". It is separate from
        /// lblSelectSuspensionBatchProcess further down.
        /// </summary>
        public static string lblSelectBatchProcess {
            get {
                return getResourceString("lblSelectBatchProcess", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSelectCarrier". The plural lblSelectedCarriers below is a
        /// different key.
        /// </summary>
        public static string lblSelectCarrier {
            get {
                return getResourceString("lblSelectCarrier", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSelectChartType". The getter only fetches text and selects
        /// nothing.
        /// </summary>
        public static string lblSelectChartType {
            get {
                return getResourceString("lblSelectChartType", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSelectedCarriers". Note that "Selected" here differs from the
        /// "Select" prefix of its neighbours, so these are distinct keys.
        /// </summary>
        public static string lblSelectedCarriers {
            get {
                return getResourceString("lblSelectedCarriers", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSelectedDate". It returns localized text, not a date value.
        /// </summary>
        public static string lblSelectedDate {
            get {
                return getResourceString("lblSelectedDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSelectedTransaction". Like every getter here, the result is read
        /// fresh on each access.
        /// </summary>
        public static string lblSelectedTransaction {
            get {
                return getResourceString("lblSelectedTransaction", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSelectFile". This is a single call with no side effects.
        /// </summary>
        public static string lblSelectFile {
            get {
                return getResourceString("lblSelectFile", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSelectForCabcardPrint". The lowercase "card" inside the key is
        /// passed exactly as written.
        /// </summary>
        public static string lblSelectForCabcardPrint {
            get {
                return getResourceString("lblSelectForCabcardPrint", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSelection". It is a separate key from lblSelect despite the shared
        /// start.
        /// </summary>
        public static string lblSelection {
            get {
                return getResourceString("lblSelection", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSelectMonth". The month names themselves, such as lblSeptember,
        /// are fetched by other getters.
        /// </summary>
        public static string lblSelectMonth {
            get {
                return getResourceString("lblSelectMonth", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSelectMoreTransaction", with the key passed verbatim.
        /// </summary>
        public static string lblSelectMoreTransaction {
            get {
                return getResourceString("lblSelectMoreTransaction", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSelectQuery". The getter returns text only and runs no query.
        /// </summary>
        public static string lblSelectQuery {
            get {
                return getResourceString("lblSelectQuery", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSelectReportType", requested under the current resourceCulture.
        /// </summary>
        public static string lblSelectReportType {
            get {
                return getResourceString("lblSelectReportType", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSelectReprintReissue". The whole compound key is a single literal.
        /// </summary>
        public static string lblSelectReprintReissue {
            get {
                return getResourceString("lblSelectReprintReissue", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key ends in lowercase "text" and is passed as written, so the casing must match the
        /// resource name exactly.
        /// </summary>
        public static string lblSelectRestrictiontext {
            get {
                return getResourceString("lblSelectRestrictiontext", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSelectRunDate". Each read repeats the lookup rather than reusing
        /// an earlier result.
        /// </summary>
        public static string lblSelectRunDate {
            get {
                return getResourceString("lblSelectRunDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSelectSuspensionBatchProcess". It is independent of
        /// lblSelectBatchProcess above.
        /// </summary>
        public static string lblSelectSuspensionBatchProcess {
            get {
                return getResourceString("lblSelectSuspensionBatchProcess", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSelectUser". The getter returns text only and does not touch any
        /// user record.
        /// </summary>
        public static string lblSelectUser {
            get {
                return getResourceString("lblSelectUser", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSelectVinOrPlateForPermit". The mixed-case key is sent unchanged.
        /// </summary>
        public static string lblSelectVinOrPlateForPermit {
            get {
                return getResourceString("lblSelectVinOrPlateForPermit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSelectYear". It is a fixed key with no year value involved.
        /// </summary>
        public static string lblSelectYear {
            get {
                return getResourceString("lblSelectYear", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSelfIssuance". The SelfIssu… and SelfReg… keys that follow are
        /// each looked up on their own.
        /// </summary>
        public static string lblSelfIssuance {
            get {
                return getResourceString("lblSelfIssuance", resourceCulture);
            }
        }
        
        /// <summary>
        /// The shortened key "lblSelfIssuPltAcc" is passed as it stands. Keep it identical to the
        /// resource entry's name.
        /// </summary>
        public static string lblSelfIssuPltAcc {
            get {
                return getResourceString("lblSelfIssuPltAcc", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSelfRegAccount". It is a separate lookup from lblSelfRegistration.
        /// </summary>
        public static string lblSelfRegAccount {
            get {
                return getResourceString("lblSelfRegAccount", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSelfRegBehalfOfCarrier", with the full key passed in one literal.
        /// </summary>
        public static string lblSelfRegBehalfOfCarrier {
            get {
                return getResourceString("lblSelfRegBehalfOfCarrier", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSelfRegExt". The short suffix is part of the key as written.
        /// </summary>
        public static string lblSelfRegExt {
            get {
                return getResourceString("lblSelfRegExt", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSelfRegistration". The other lblSelfReg… getters do not derive
        /// their text from this one.
        /// </summary>
        public static string lblSelfRegistration {
            get {
                return getResourceString("lblSelfRegistration", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSellerDealerNo". It is a distinct key from lblSellerDealerOvrNo
        /// below.
        /// </summary>
        public static string lblSellerDealerNo {
            get {
                return getResourceString("lblSellerDealerNo", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSellerDealerOvrNo". "Ovr" is part of the literal and must match
        /// the resource name.
        /// </summary>
        public static string lblSellerDealerOvrNo {
            get {
                return getResourceString("lblSellerDealerOvrNo", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSendEmail". Reading this property sends nothing; it only returns
        /// text.
        /// </summary>
        public static string lblSendEmail {
            get {
                return getResourceString("lblSendEmail", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSenderEmailId". The key ends in "Id" with a lowercase "d", passed
        /// as written.
        /// </summary>
        public static string lblSenderEmailId {
            get {
                return getResourceString("lblSenderEmailId", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSendRecipient", fetched with the current culture on every access.
        /// </summary>
        public static string lblSendRecipient {
            get {
                return getResourceString("lblSendRecipient", resourceCulture);
            }
        }
        
        /// <summary>
        /// The month text comes only from the resource for the current culture; no date or calendar
        /// API is consulted here.
        /// </summary>
        public static string lblSeptember {
            get {
                return getResourceString("lblSeptember", resourceCulture);
            }
        }
        
        /// <summary>
        /// "lblSeqNo" and "lblSequenceNo" below are separate keys. Each property fetches its own
        /// entry.
        /// </summary>
        public static string lblSeqNo {
            get {
                return getResourceString("lblSeqNo", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSeqQuesAnswer". The shortened key is passed verbatim.
        /// </summary>
        public static string lblSeqQuesAnswer {
            get {
                return getResourceString("lblSeqQuesAnswer", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the long form beside lblSeqNo. The two lookups are independent and may return
        /// different text.
        /// </summary>
        public static string lblSequenceNo {
            get {
                return getResourceString("lblSequenceNo", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSerialNo". It is a plain fixed-key lookup.
        /// </summary>
        public static string lblSerialNo {
            get {
                return getResourceString("lblSerialNo", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "Colon" suffix is part of the key, so this fetches a separate entry. No colon is
        /// appended by the getter itself.
        /// </summary>
        public static string lblServcProviderIDColon {
            get {
                return getResourceString("lblServcProviderIDColon", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key starts with lowercase "lblserv". The case is passed unchanged and must match the
        /// resource name.
        /// </summary>
        public static string lblservEffDate {
            get {
                return getResourceString("lblservEffDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblServerRequestErr". Reading it raises no error; only the stored
        /// text is returned.
        /// </summary>
        public static string lblServerRequestErr {
            get {
                return getResourceString("lblServerRequestErr", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the counterpart of lblservEffDate above, with the same lowercase "serv" start
        /// kept verbatim.
        /// </summary>
        public static string lblservExpDate {
            get {
                return getResourceString("lblservExpDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblServiceLocation". Each lblServiceProvider… key below has its own
        /// getter.
        /// </summary>
        public static string lblServiceLocation {
            get {
                return getResourceString("lblServiceLocation", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblServiceProvider". It is not the same key as the all-lowercase
        /// lblserviceproviders.
        /// </summary>
        public static string lblServiceProvider {
            get {
                return getResourceString("lblServiceProvider", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblServiceProviderAccount". It is a separate entry from the
        /// …AccountList key below.
        /// </summary>
        public static string lblServiceProviderAccount {
            get {
                return getResourceString("lblServiceProviderAccount", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblServiceProviderAccountList", fetched independently of
        /// lblServiceProviderAccount.
        /// </summary>
        public static string lblServiceProviderAccountList {
            get {
                return getResourceString("lblServiceProviderAccountList", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblServiceProviderClientID", with "ID" in uppercase as written.
        /// </summary>
        public static string lblServiceProviderClientID {
            get {
                return getResourceString("lblServiceProviderClientID", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblServiceProviderInformation". It is a plain lookup with no
        /// formatting.
        /// </summary>
        public static string lblServiceProviderInformation {
            get {
                return getResourceString("lblServiceProviderInformation", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblServiceProviderName". The combined key
        /// lblServiceProviderNameClientID is a separate entry.
        /// </summary>
        public static string lblServiceProviderName {
            get {
                return getResourceString("lblServiceProviderName", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for a single compound key. It does not join the texts of
        /// lblServiceProviderName and lblServiceProviderClientID.
        /// </summary>
        public static string lblServiceProviderNameClientID {
            get {
                return getResourceString("lblServiceProviderNameClientID", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is all lowercase and differs from lblServiceProvider by case and a trailing "s",
        /// so it is a different lookup string.
        /// </summary>
        public static string lblserviceproviders {
            get {
                return getResourceString("lblserviceproviders", resourceCulture);
            }
        }
        
        /// <summary>
        /// "lblServiceTransId", "lblSrvcTransId" and "lblSrvsTransId" further down are three
        /// distinct keys. Each is fetched by its own getter.
        /// </summary>
        public static string lblServiceTransId {
            get {
                return getResourceString("lblServiceTransId", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblServiceType". It is separate from lblServiceTypeInd below.
        /// </summary>
        public static string lblServiceType {
            get {
                return getResourceString("lblServiceType", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblServiceTypeInd". The "Ind" suffix is part of the key string.
        /// </summary>
        public static string lblServiceTypeInd {
            get {
                return getResourceString("lblServiceTypeInd", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSessionExpired". Reading it has no effect on any session.
        /// </summary>
        public static string lblSessionExpired {
            get {
                return getResourceString("lblSessionExpired", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSessionNo". lblSessionNoColon is its separate colon variant.
        /// </summary>
        public static string lblSessionNo {
            get {
                return getResourceString("lblSessionNo", resourceCulture);
            }
        }
        
        /// <summary>
        /// This fetches its own entry, so the colon-bearing text lives in the resources rather than
        /// being built from lblSessionNo.
        /// </summary>
        public static string lblSessionNoColon {
            get {
                return getResourceString("lblSessionNoColon", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSetAppeal". It is distinct from lblSetAppealFlag below.
        /// </summary>
        public static string lblSetAppeal {
            get {
                return getResourceString("lblSetAppeal", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSetAppealFlag". The getter sets no flag; it only returns text.
        /// </summary>
        public static string lblSetAppealFlag {
            get {
                return getResourceString("lblSetAppealFlag", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSetEffectiveDatePurchaseDate". The …Help key below is a separate
        /// entry.
        /// </summary>
        public static string lblSetEffectiveDatePurchaseDate {
            get {
                return getResourceString("lblSetEffectiveDatePurchaseDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "Help" suffix makes this a different key from lblSetEffectiveDatePurchaseDate, so
        /// the two texts are fetched and maintained separately.
        /// </summary>
        public static string lblSetEffectiveDateToPurchaseDateHelp {
            get {
                return getResourceString("lblSetEffectiveDateToPurchaseDateHelp", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSeverity". It is a fixed key, read fresh each time.
        /// </summary>
        public static string lblSeverity {
            get {
                return getResourceString("lblSeverity", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSftyTIN". The uppercase tail is part of the key and is passed as
        /// written.
        /// </summary>
        public static string lblSftyTIN {
            get {
                return getResourceString("lblSftyTIN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSftyUSDOT", passed verbatim like its neighbours.
        /// </summary>
        public static string lblSftyUSDOT {
            get {
                return getResourceString("lblSftyUSDOT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblShipFeeOver". The getter computes no fee.
        /// </summary>
        public static string lblShipFeeOver {
            get {
                return getResourceString("lblShipFeeOver", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblShipmentDate". It returns text, not a date.
        /// </summary>
        public static string lblShipmentDate {
            get {
                return getResourceString("lblShipmentDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblShipping". The longer lblShipping… keys below are separate
        /// lookups.
        /// </summary>
        public static string lblShipping {
            get {
                return getResourceString("lblShipping", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblShippingAdd". The shortened suffix belongs to the key as written.
        /// </summary>
        public static string lblShippingAdd {
            get {
                return getResourceString("lblShippingAdd", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblShippingFee". It is independent of lblShipFeeOver above.
        /// </summary>
        public static string lblShippingFee {
            get {
                return getResourceString("lblShippingFee", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblShippingMethod", using the same key-plus-culture call.
        /// </summary>
        public static string lblShippingMethod {
            get {
                return getResourceString("lblShippingMethod", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblShippingName". It is a plain lookup.
        /// </summary>
        public static string lblShippingName {
            get {
                return getResourceString("lblShippingName", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblShowAwaitingApprovals". Reading it shows nothing by itself.
        /// </summary>
        public static string lblShowAwaitingApprovals {
            get {
                return getResourceString("lblShowAwaitingApprovals", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblShowEndDateRoute", with the key passed unchanged.
        /// </summary>
        public static string lblShowEndDateRoute {
            get {
                return getResourceString("lblShowEndDateRoute", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblShowStatistics". No statistics are gathered here.
        /// </summary>
        public static string lblShowStatistics {
            get {
                return getResourceString("lblShowStatistics", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key "lblSIfOperator" keeps its uppercase "SI" exactly as written; the lookup depends
        /// on that casing.
        /// </summary>
        public static string lblSIfOperator {
            get {
                return getResourceString("lblSIfOperator", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSignedTtlApp". The shortened key is passed verbatim.
        /// </summary>
        public static string lblSignedTtlApp {
            get {
                return getResourceString("lblSignedTtlApp", resourceCulture);
            }
        }
        
        /// <summary>
        /// "lblSignoff" ends in lowercase "off", while lblSignOn below uses "On". Each is its own
        /// key.
        /// </summary>
        public static string lblSignoff {
            get {
                return getResourceString("lblSignoff", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSignOn". It is separate from lblSignons and lblSignOnToMCS.
        /// </summary>
        public static string lblSignOn {
            get {
                return getResourceString("lblSignOn", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSignons", with a lowercase "ons" that differs by case from
        /// lblSignOn.
        /// </summary>
        public static string lblSignons {
            get {
                return getResourceString("lblSignons", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSignOnToMCS". The uppercase tail stays as written.
        /// </summary>
        public static string lblSignOnToMCS {
            get {
                return getResourceString("lblSignOnToMCS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSignOut". Reading it signs nobody out.
        /// </summary>
        public static string lblSignOut {
            get {
                return getResourceString("lblSignOut", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSilverLight". The capital "L" inside the key must be kept.
        /// </summary>
        public static string lblSilverLight {
            get {
                return getResourceString("lblSilverLight", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSimple". It is separate from lblSimpleAudit below.
        /// </summary>
        public static string lblSimple {
            get {
                return getResourceString("lblSimple", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSimpleAudit". The getter starts no audit.
        /// </summary>
        public static string lblSimpleAudit {
            get {
                return getResourceString("lblSimpleAudit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSingleAxleUnit", a fixed-key lookup.
        /// </summary>
        public static string lblSingleAxleUnit {
            get {
                return getResourceString("lblSingleAxleUnit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSingleTrip". It is independent of the SingleUserSession keys.
        /// </summary>
        public static string lblSingleTrip {
            get {
                return getResourceString("lblSingleTrip", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSingleUserSession". The …Warning key below is a separate entry.
        /// </summary>
        public static string lblSingleUserSession {
            get {
                return getResourceString("lblSingleUserSession", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "Warning" suffix makes this a separate key. This getter raises no warning; it only
        /// returns the stored text.
        /// </summary>
        public static string lblSingleUserSessionWarning {
            get {
                return getResourceString("lblSingleUserSessionWarning", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSiteMap", fetched with the current culture.
        /// </summary>
        public static string lblSiteMap {
            get {
                return getResourceString("lblSiteMap", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSitusCounty". The key is passed unchanged.
        /// </summary>
        public static string lblSitusCounty {
            get {
                return getResourceString("lblSitusCounty", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSkill". It is a plain lookup.
        /// </summary>
        public static string lblSkill {
            get {
                return getResourceString("lblSkill", resourceCulture);
            }
        }
        
        /// <summary>
        /// "lblSmallAcc", "lblSmallAccount" and "lblSmallAccounts" are three different keys. Each
        /// getter fetches only its own entry.
        /// </summary>
        public static string lblSmallAcc {
            get {
                return getResourceString("lblSmallAcc", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the singular full-word key, separate from the shortened lblSmallAcc and the
        /// plural below.
        /// </summary>
        public static string lblSmallAccount {
            get {
                return getResourceString("lblSmallAccount", resourceCulture);
            }
        }
        
        /// <summary>
        /// The plural key is looked up on its own; it is not derived from lblSmallAccount.
        /// </summary>
        public static string lblSmallAccounts {
            get {
                return getResourceString("lblSmallAccounts", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSmallThreshold". The "_unit" key below is a separate entry.
        /// </summary>
        public static string lblSmallThreshold {
            get {
                return getResourceString("lblSmallThreshold", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key contains an underscore, and the property name mirrors it exactly. Both must stay
        /// identical to the resource name.
        /// </summary>
        public static string lblSmallThreshold_unit {
            get {
                return getResourceString("lblSmallThreshold_unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSoarJournal", with the key passed as written.
        /// </summary>
        public static string lblSoarJournal {
            get {
                return getResourceString("lblSoarJournal", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSoldDate". It returns text only.
        /// </summary>
        public static string lblSoldDate {
            get {
                return getResourceString("lblSoldDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSoldGallon". No quantity is computed here.
        /// </summary>
        public static string lblSoldGallon {
            get {
                return getResourceString("lblSoldGallon", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSort". The lblSort… keys below each have their own getter.
        /// </summary>
        public static string lblSort {
            get {
                return getResourceString("lblSort", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSortExp". The short suffix is part of the key.
        /// </summary>
        public static string lblSortExp {
            get {
                return getResourceString("lblSortExp", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSortingOption". It is a fixed-key lookup.
        /// </summary>
        public static string lblSortingOption {
            get {
                return getResourceString("lblSortingOption", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSource". lblSourceColon is its separate colon variant.
        /// </summary>
        public static string lblSource {
            get {
                return getResourceString("lblSource", resourceCulture);
            }
        }
        
        /// <summary>
        /// This fetches a separate entry from lblSource. The getter appends no colon itself.
        /// </summary>
        public static string lblSourceColon {
            get {
                return getResourceString("lblSourceColon", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSourceFile". No file is opened here.
        /// </summary>
        public static string lblSourceFile {
            get {
                return getResourceString("lblSourceFile", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSourceID", with "ID" in uppercase as written.
        /// </summary>
        public static string lblSourceID {
            get {
                return getResourceString("lblSourceID", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returned raw. No string.Format or other substitution is applied by this getter, so any
        /// filling-in is left to the caller.
        /// </summary>
        public static string lblSpaceOfSpace {
            get {
                return getResourceString("lblSpaceOfSpace", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSpanInfo". It is separate from lblSpanLength.
        /// </summary>
        public static string lblSpanInfo {
            get {
                return getResourceString("lblSpanInfo", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSpanLength". It returns text, not a length.
        /// </summary>
        public static string lblSpanLength {
            get {
                return getResourceString("lblSpanLength", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSpclDlEligDt". The shortened key is passed verbatim.
        /// </summary>
        public static string lblSpclDlEligDt {
            get {
                return getResourceString("lblSpclDlEligDt", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSpclDlIssueDt". It is a separate entry from the …EligDt key above.
        /// </summary>
        public static string lblSpclDlIssueDt {
            get {
                return getResourceString("lblSpclDlIssueDt", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSpecial10FeeType". The digits inside the key are literal, not
        /// computed.
        /// </summary>
        public static string lblSpecial10FeeType {
            get {
                return getResourceString("lblSpecial10FeeType", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSpecial10Tolerance". It shares only its prefix with the key above.
        /// </summary>
        public static string lblSpecial10Tolerance {
            get {
                return getResourceString("lblSpecial10Tolerance", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSpecialMailOut". Nothing is mailed here.
        /// </summary>
        public static string lblSpecialMailOut {
            get {
                return getResourceString("lblSpecialMailOut", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSpecialOverlenPermit", with the key passed as written.
        /// </summary>
        public static string lblSpecialOverlenPermit {
            get {
                return getResourceString("lblSpecialOverlenPermit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSpecialPermitFee". No fee is calculated here.
        /// </summary>
        public static string lblSpecialPermitFee {
            get {
                return getResourceString("lblSpecialPermitFee", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSpecialSize". It is a plain lookup.
        /// </summary>
        public static string lblSpecialSize {
            get {
                return getResourceString("lblSpecialSize", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSpecialUse". It is a fixed key.
        /// </summary>
        public static string lblSpecialUse {
            get {
                return getResourceString("lblSpecialUse", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSpecialWts". The shortened suffix is part of the key.
        /// </summary>
        public static string lblSpecialWts {
            get {
                return getResourceString("lblSpecialWts", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSpecifySynevelRoute". The singular "Route" separates it from the
        /// "NonSynevelRoutes" key below.
        /// </summary>
        public static string lblSpecifySynevelRoute {
            get {
                return getResourceString("lblSpecifySynevelRoute", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is a separate key from lblSpecifySynevelRoute; the "Non" prefix and the plural are
        /// both part of the literal.
        /// </summary>
        public static string lblSpecifyNonSynevelRoutes {
            get {
                return getResourceString("lblSpecifyNonSynevelRoutes", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSpecVehAxleConf". The shortened key is passed verbatim.
        /// </summary>
        public static string lblSpecVehAxleConf {
            get {
                return getResourceString("lblSpecVehAxleConf", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSpeedType". It is a plain lookup.
        /// </summary>
        public static string lblSpeedType {
            get {
                return getResourceString("lblSpeedType", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSpouse". It returns the text for this key only.
        /// </summary>
        public static string lblSpouse {
            get {
                return getResourceString("lblSpouse", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSqlQuery". Reading it runs no query.
        /// </summary>
        public static string lblSqlQuery {
            get {
                return getResourceString("lblSqlQuery", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key includes a digit and is passed exactly as written.
        /// </summary>
        public static string lblSrlv6 {
            get {
                return getResourceString("lblSrlv6", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSrvcFeeAmt". No amount is produced here.
        /// </summary>
        public static string lblSrvcFeeAmt {
            get {
                return getResourceString("lblSrvcFeeAmt", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is all lowercase, so its case differs from the mixed-case lblSrvc… keys around
        /// it.
        /// </summary>
        public static string lblsrvcprvdr {
            get {
                return getResourceString("lblsrvcprvdr", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSrvcTransGlCode". It is a separate entry from lblSrvcTransId.
        /// </summary>
        public static string lblSrvcTransGlCode {
            get {
                return getResourceString("lblSrvcTransGlCode", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is one of three similar trans-id keys. "Srvc" here differs from "Srvs" below and
        /// from "Service" above.
        /// </summary>
        public static string lblSrvcTransId {
            get {
                return getResourceString("lblSrvcTransId", resourceCulture);
            }
        }
        
        /// <summary>
        /// "lblSrvsTransId" differs from lblSrvcTransId by one letter, so it requests a different
        /// entry.
        /// </summary>
        public static string lblSrvsTransId {
            get {
                return getResourceString("lblSrvsTransId", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSSCDate". It is separate from lblSSCNo.
        /// </summary>
        public static string lblSSCDate {
            get {
                return getResourceString("lblSSCDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSSCNo". The uppercase prefix is kept as written.
        /// </summary>
        public static string lblSSCNo {
            get {
                return getResourceString("lblSSCNo", resourceCulture);
            }
        }
        
        /// <summary>
        /// "lblSsn" is mixed case, while lblSSNFEIN below is uppercase. They are distinct keys.
        /// </summary>
        public static string lblSsn {
            get {
                return getResourceString("lblSsn", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSSNFEIN". The combined uppercase key is a single literal.
        /// </summary>
        public static string lblSSNFEIN {
            get {
                return getResourceString("lblSSNFEIN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStackTrace". It is only label text; no exception is read here.
        /// </summary>
        public static string lblStackTrace {
            get {
                return getResourceString("lblStackTrace", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the colon variant of lblStackTrace, fetched as its own entry with no colon
        /// appended in code.
        /// </summary>
        public static string lblStackTraceColon {
            get {
                return getResourceString("lblStackTraceColon", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStaleDatedApplications". It is separate from the …Supplements key.
        /// </summary>
        public static string lblStaleDatedApplications {
            get {
                return getResourceString("lblStaleDatedApplications", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStaleDatedSupplements", a fixed-key lookup.
        /// </summary>
        public static string lblStaleDatedSupplements {
            get {
                return getResourceString("lblStaleDatedSupplements", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStandard". It is a plain lookup.
        /// </summary>
        public static string lblStandard {
            get {
                return getResourceString("lblStandard", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStartDate". The numbered lblStartDate1 to lblStartDate3 below are
        /// separate keys.
        /// </summary>
        public static string lblStartDate {
            get {
                return getResourceString("lblStartDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// The digit suffix is part of the key. lblStartDate1, lblStartDate2 and lblStartDate3 each
        /// fetch their own entry, and none falls back to lblStartDate in this getter.
        /// </summary>
        public static string lblStartDate1 {
            get {
                return getResourceString("lblStartDate1", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the second numbered variant; it is requested independently of lblStartDate1.
        /// </summary>
        public static string lblStartDate2 {
            get {
                return getResourceString("lblStartDate2", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the third numbered variant; it too is its own key.
        /// </summary>
        public static string lblStartDate3 {
            get {
                return getResourceString("lblStartDate3", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is all lowercase and is a different string from lblStartDate, so the case must
        /// be kept as written.
        /// </summary>
        public static string lblstartdatefrom {
            get {
                return getResourceString("lblstartdatefrom", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the all-lowercase counterpart of lblstartdatefrom, passed verbatim.
        /// </summary>
        public static string lblstartdateto {
            get {
                return getResourceString("lblstartdateto", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStartDecalNo". It is a plain lookup.
        /// </summary>
        public static string lblStartDecalNo {
            get {
                return getResourceString("lblStartDecalNo", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStartFleetExpirationYear", with the key passed unchanged.
        /// </summary>
        public static string lblStartFleetExpirationYear {
            get {
                return getResourceString("lblStartFleetExpirationYear", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStartingQuarterAndYear". It is separate from lblStartQtrYear and
        /// lblStartYearQutr.
        /// </summary>
        public static string lblStartingQuarterAndYear {
            get {
                return getResourceString("lblStartingQuarterAndYear", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key starts with lowercase "lblstart" and is passed as written.
        /// </summary>
        public static string lblstartInvDt {
            get {
                return getResourceString("lblstartInvDt", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is one of several start-quarter keys. "QtrYear" is a different literal from
        /// "YearQutr" below.
        /// </summary>
        public static string lblStartQtrYear {
            get {
                return getResourceString("lblStartQtrYear", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStartQuarter". It is a fixed key.
        /// </summary>
        public static string lblStartQuarter {
            get {
                return getResourceString("lblStartQuarter", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStartTime". It returns text, not a time.
        /// </summary>
        public static string lblStartTime {
            get {
                return getResourceString("lblStartTime", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStartTimeStamp". It is separate from lblStartTime.
        /// </summary>
        public static string lblStartTimeStamp {
            get {
                return getResourceString("lblStartTimeStamp", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStartYear". It is a plain lookup.
        /// </summary>
        public static string lblStartYear {
            get {
                return getResourceString("lblStartYear", resourceCulture);
            }
        }
        
        /// <summary>
        /// The word order "YearQutr" makes this a different key from lblStartQtrYear.
        /// </summary>
        public static string lblStartYearQutr {
            get {
                return getResourceString("lblStartYearQutr", resourceCulture);
            }
        }
        
        /// <summary>
        /// "lblStat" and "lblState" below are two separate keys. Each getter passes its full
        /// string.
        /// </summary>
        public static string lblStat {
            get {
                return getResourceString("lblStat", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblState". It is independent of lblStat and lblStateAndProv.
        /// </summary>
        public static string lblState {
            get {
                return getResourceString("lblState", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStateAndProv". The combined key is one literal.
        /// </summary>
        public static string lblStateAndProv {
            get {
                return getResourceString("lblStateAndProv", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStateHwy", passed verbatim.
        /// </summary>
        public static string lblStateHwy {
            get {
                return getResourceString("lblStateHwy", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStatementDate". It returns text, not a date.
        /// </summary>
        public static string lblStatementDate {
            get {
                return getResourceString("lblStatementDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStatementOfUnderstanding", fetched fresh each read.
        /// </summary>
        public static string lblStatementOfUnderstanding {
            get {
                return getResourceString("lblStatementOfUnderstanding", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStatus". The many lblStatus… keys below each have their own
        /// getter.
        /// </summary>
        public static string lblStatus {
            get {
                return getResourceString("lblStatus", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStatusCode". It returns no code value.
        /// </summary>
        public static string lblStatusCode {
            get {
                return getResourceString("lblStatusCode", resourceCulture);
            }
        }
        
        /// <summary>
        /// "lblStatusDate" and "lblStatusDt" below are different keys. Choosing one or the other
        /// can give different text.
        /// </summary>
        public static string lblStatusDate {
            get {
                return getResourceString("lblStatusDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the shortened "Dt" form, looked up separately from lblStatusDate.
        /// </summary>
        public static string lblStatusDt {
            get {
                return getResourceString("lblStatusDt", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStatusEffDate". Its colon variant and the "Dt" form below are
        /// separate entries.
        /// </summary>
        public static string lblStatusEffDate {
            get {
                return getResourceString("lblStatusEffDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// The colon variant is fetched as its own entry; no colon is added in code.
        /// </summary>
        public static string lblStatusEffDateColon {
            get {
                return getResourceString("lblStatusEffDateColon", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStatusEffDt". The "Dt" ending differs from lblStatusEffDate.
        /// </summary>
        public static string lblStatusEffDt {
            get {
                return getResourceString("lblStatusEffDt", resourceCulture);
            }
        }
        
        /// <summary>
        /// Its position among the lblStatus… properties has no effect on lookup, because each
        /// property is independent and passes its own key.
        /// </summary>
        public static string lblPasswordEffDate {
            get {
                return getResourceString("lblPasswordEffDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStatusEffective". It is a plain lookup.
        /// </summary>
        public static string lblStatusEffective {
            get {
                return getResourceString("lblStatusEffective", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returned as stored, with no string.Format applied. Any formatting is left to the caller.
        /// </summary>
        public static string lblStatusFormat {
            get {
                return getResourceString("lblStatusFormat", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStatusForWeb", with the key passed unchanged.
        /// </summary>
        public static string lblStatusForWeb {
            get {
                return getResourceString("lblStatusForWeb", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStatusFromDate". It is separate from lblStatusToDate.
        /// </summary>
        public static string lblStatusFromDate {
            get {
                return getResourceString("lblStatusFromDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStatusInq". The shortened suffix is part of the key.
        /// </summary>
        public static string lblStatusInq {
            get {
                return getResourceString("lblStatusInq", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the "To" counterpart of lblStatusFromDate, fetched independently.
        /// </summary>
        public static string lblStatusToDate {
            get {
                return getResourceString("lblStatusToDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStdAnnual". It is a fixed key.
        /// </summary>
        public static string lblStdAnnual {
            get {
                return getResourceString("lblStdAnnual", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStdProject". It is a plain lookup.
        /// </summary>
        public static string lblStdProject {
            get {
                return getResourceString("lblStdProject", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStep". The numbered and spelled-out step keys below are all
        /// separate.
        /// </summary>
        public static string lblStep {
            get {
                return getResourceString("lblStep", resourceCulture);
            }
        }
        
        /// <summary>
        /// lblStep1 and lblstepone are distinct keys that differ in digit versus word and in case.
        /// Each is fetched by its own getter.
        /// </summary>
        public static string lblStep1 {
            get {
                return getResourceString("lblStep1", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the digit form; lblsteptwo below is a separate entry.
        /// </summary>
        public static string lblStep2 {
            get {
                return getResourceString("lblStep2", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the digit form; lblstepthree is looked up on its own.
        /// </summary>
        public static string lblStep3 {
            get {
                return getResourceString("lblStep3", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the digit form; lblstepfour is a different key.
        /// </summary>
        public static string lblStep4 {
            get {
                return getResourceString("lblStep4", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is all lowercase. There is no digit form lblStep5 in this class, only this one.
        /// </summary>
        public static string lblstepfive {
            get {
                return getResourceString("lblstepfive", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the lowercase word form, separate from lblStep4.
        /// </summary>
        public static string lblstepfour {
            get {
                return getResourceString("lblstepfour", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the lowercase word form, separate from lblStep1.
        /// </summary>
        public static string lblstepone {
            get {
                return getResourceString("lblstepone", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key "lblsteps53" includes digits and is passed as written.
        /// </summary>
        public static string lblsteps53 {
            get {
                return getResourceString("lblsteps53", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is all lowercase. No lblStep6 digit form exists in this class.
        /// </summary>
        public static string lblstepsix {
            get {
                return getResourceString("lblstepsix", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the lowercase word form, separate from lblStep3.
        /// </summary>
        public static string lblstepthree {
            get {
                return getResourceString("lblstepthree", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the lowercase word form, separate from lblStep2.
        /// </summary>
        public static string lblsteptwo {
            get {
                return getResourceString("lblsteptwo", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblSticker". The lblSticker… keys below each have their own getter.
        /// </summary>
        public static string lblSticker {
            get {
                return getResourceString("lblSticker", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStickerFee". No fee is computed here.
        /// </summary>
        public static string lblStickerFee {
            get {
                return getResourceString("lblStickerFee", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStickerIssueDate". It returns text, not a date.
        /// </summary>
        public static string lblStickerIssueDate {
            get {
                return getResourceString("lblStickerIssueDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStickerNo". It is a fixed key.
        /// </summary>
        public static string lblStickerNo {
            get {
                return getResourceString("lblStickerNo", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStickerYear". It is separate from the "Stkr" keys below.
        /// </summary>
        public static string lblStickerYear {
            get {
                return getResourceString("lblStickerYear", resourceCulture);
            }
        }
        
        /// <summary>
        /// The shortened "Stkr" prefix makes this a different key from the "Sticker" ones above.
        /// </summary>
        public static string lblStkrExpMonth {
            get {
                return getResourceString("lblStkrExpMonth", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the year counterpart of lblStkrExpMonth, fetched independently.
        /// </summary>
        public static string lblStkrExpYear {
            get {
                return getResourceString("lblStkrExpYear", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStop". It is separate from lblStops and lblStopType.
        /// </summary>
        public static string lblStop {
            get {
                return getResourceString("lblStop", resourceCulture);
            }
        }
        
        /// <summary>
        /// The plural "lblStops" is a different key from lblStop.
        /// </summary>
        public static string lblStops {
            get {
                return getResourceString("lblStops", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStopType". It is a plain lookup.
        /// </summary>
        public static string lblStopType {
            get {
                return getResourceString("lblStopType", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStoredCredBalance". It returns no balance value.
        /// </summary>
        public static string lblStoredCredBalance {
            get {
                return getResourceString("lblStoredCredBalance", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStoredCreditIrp". Its Credit and Us variants below are separate
        /// entries.
        /// </summary>
        public static string lblStoredCreditIrp {
            get {
                return getResourceString("lblStoredCreditIrp", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "Credit" suffix makes this a distinct key from lblStoredCreditIrp.
        /// </summary>
        public static string lblStoredCreditIrpCredit {
            get {
                return getResourceString("lblStoredCreditIrpCredit", resourceCulture);
            }
        }
        
        /// <summary>
        /// This ends in uppercase "US", whereas lblStoredCreditIrpUs below ends in "Us". The two
        /// are different keys.
        /// </summary>
        public static string lblStoredCreditIrpCreditUS {
            get {
                return getResourceString("lblStoredCreditIrpCreditUS", resourceCulture);
            }
        }
        
        /// <summary>
        /// This ends in "Us", and the case difference from the key above is kept exactly.
        /// </summary>
        public static string lblStoredCreditIrpUs {
            get {
                return getResourceString("lblStoredCreditIrpUs", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStoredCreditOO". It is separate from its Credit and Us variants.
        /// </summary>
        public static string lblStoredCreditOO {
            get {
                return getResourceString("lblStoredCreditOO", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "Credit" suffix gives this its own key, separate from lblStoredCreditOO.
        /// </summary>
        public static string lblStoredCreditOOCredit {
            get {
                return getResourceString("lblStoredCreditOOCredit", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the "Us" variant of lblStoredCreditOO, fetched independently.
        /// </summary>
        public static string lblStoredCreditOOUs {
            get {
                return getResourceString("lblStoredCreditOOUs", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStratification". It is a plain lookup.
        /// </summary>
        public static string lblStratification {
            get {
                return getResourceString("lblStratification", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStreet1". The key lblStreet1If below extends it but is a separate
        /// entry.
        /// </summary>
        public static string lblStreet1 {
            get {
                return getResourceString("lblStreet1", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "If" suffix is part of this key, so it does not return the same text as lblStreet1
        /// unless the resources make it so.
        /// </summary>
        public static string lblStreet1If {
            get {
                return getResourceString("lblStreet1If", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStreet2". The digit is part of the key.
        /// </summary>
        public static string lblStreet2 {
            get {
                return getResourceString("lblStreet2", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStreetDirection". It is a fixed key.
        /// </summary>
        public static string lblStreetDirection {
            get {
                return getResourceString("lblStreetDirection", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStreetName". It is a plain lookup.
        /// </summary>
        public static string lblStreetName {
            get {
                return getResourceString("lblStreetName", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStreetNbrFrom". It is separate from the …Input and …To keys.
        /// </summary>
        public static string lblStreetNbrFrom {
            get {
                return getResourceString("lblStreetNbrFrom", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gets the text for "lblStreetNbrInput". It returns text only and reads no input.
        /// </summary>
        public static string lblStreetNbrInput {
            get {
                return getResourceString("lblStreetNbrInput", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the "To" counterpart of lblStreetNbrFrom. Like every getter here, it performs
        /// one fresh lookup per read.
        /// </summary>
        public static string lblStreetNbrTo {
            get {
                return getResourceString("lblStreetNbrTo", resourceCulture);
            }
        }
    }
}
