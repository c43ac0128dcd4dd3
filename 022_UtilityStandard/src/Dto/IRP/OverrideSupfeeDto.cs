/*
 * Holds seven fee-override values as strings for callers to fill and read. Each value has one
 * property over its own field, with no parsing, range check or link between them.
 */
namespace Utility.Standard.Dto.IRP
{
    public class OverrideSupfeeDto
    {
        /// <summary>
        /// Every field starts as "", so a new instance reports empty strings rather than null. A
        /// property returns null only after null has been assigned to it.
        /// </summary>
        private string replaceCabcardfeeOverride = "";
        private string replacePlatefeeOverride = "";
        private string replacePermitFeeOverride = "";
        private string plateTransferfeeOverride = "";
        private string replaceValidationStickerFeeOverride = "";
        private string adminFeeOverride = "";
        private string denialFeeOverride = "";

        public string ReplaceCabCardFeeOverride
        {
            get { return replaceCabcardfeeOverride; }
            set { replaceCabcardfeeOverride = value; }
        }

        public string ReplacePlateFeeOverride
        {
            get { return replacePlatefeeOverride; }
            set { replacePlatefeeOverride = value; }
        }

        public string ReplacePermitFeeOverride
        {
            get { return replacePermitFeeOverride; }
            set { replacePermitFeeOverride = value; }
        }


        public string PlateTransferFeeOverride
        {
            get { return plateTransferfeeOverride; }
            set { plateTransferfeeOverride = value; }
        }

        public string ReplaceValidationStickerFeeOverride
        {
            get { return replaceValidationStickerFeeOverride; }
            set { replaceValidationStickerFeeOverride = value; }
        }

        public string AdminFeeOverride
        {
            get { return adminFeeOverride; }
            set { adminFeeOverride = value; }
        }

        public string DenialFeeOverride
        {
            get { return denialFeeOverride; }
            set { denialFeeOverride = value; }
        }

    }
}
