/*
 * Defines a fixed set of label layouts as Enumeration values: nine static instances numbered 0 to
 * 8. Each one's display name and localization identifier are its field name, and a flag records
 * whether the layout has room for custom text. The alignment combo box turns an item index
 * straight into one of these values, and the label list reads the flag to gray out custom text.
 */
using TapeLabels.Classes.TLS;

namespace TapeLabels.Classes.Alignment
{
    public sealed class TLSAlignmentType : Enumeration
    {
        public bool SupportsCustomText { get; set; }

        /// <summary>
        /// A group key for localization lookups, shared by all alignments, separate from each
        /// instance's LocalizationIdentifier.
        /// </summary>
        public static string LocalizationTypeIdentifier
        {
            get { return "AlignmentType"; }
        }

        /// <summary>
        /// Sets nothing itself, so SupportsCustomText stays false.
        /// </summary>
        public TLSAlignmentType()
        {
        }

        /// <summary>
        /// The named layouts are built only here, through the static fields below.
        /// </summary>
        private TLSAlignmentType(int value, string displayName, string localizationIdentifier, bool supportsCustomText) :
            base(value, displayName)
        {
            SupportsCustomText = supportsCustomText;
            LocalizationIdentifier = localizationIdentifier;
        }

        /// <summary>
        /// Values must stay zero-based and contiguous in combo box order, because the combo box
        /// converts an item index to a value with FromValue.
        /// </summary>
        public static readonly TLSAlignmentType BarcodeHorizontalTextAtTop = new TLSAlignmentType(0, nameof(BarcodeHorizontalTextAtTop), nameof(BarcodeHorizontalTextAtTop), false);
        public static readonly TLSAlignmentType BarcodeHorizontalTextAtBottom = new TLSAlignmentType(1, nameof(BarcodeHorizontalTextAtBottom), nameof(BarcodeHorizontalTextAtBottom), false);
        public static readonly TLSAlignmentType BarcodeVerticalTextOnTheLeft = new TLSAlignmentType(2, nameof(BarcodeVerticalTextOnTheLeft), nameof(BarcodeVerticalTextOnTheLeft), false);
        public static readonly TLSAlignmentType BarcodeVerticalTextOnTheRight = new TLSAlignmentType(3, nameof(BarcodeVerticalTextOnTheRight), nameof(BarcodeVerticalTextOnTheRight), false);
        public static readonly TLSAlignmentType BarcodeOnly = new TLSAlignmentType(4, nameof(BarcodeOnly), nameof(BarcodeOnly), false);
        /// <summary>
        /// Values 5 to 8 are the only layouts that pass true, so custom text is drawn black only
        /// for these.
        /// </summary>
        public static readonly TLSAlignmentType BarcodeHorizontalTextAtTopCustomTextLeft = new TLSAlignmentType(5, nameof(BarcodeHorizontalTextAtTopCustomTextLeft), nameof(BarcodeHorizontalTextAtTopCustomTextLeft), true);
        public static readonly TLSAlignmentType BarcodeHorizontalTextAtTopCustomTextRight = new TLSAlignmentType(6, nameof(BarcodeHorizontalTextAtTopCustomTextRight), nameof(BarcodeHorizontalTextAtTopCustomTextRight), true);
        public static readonly TLSAlignmentType BarcodeHorizontalTextAtBottomCustomTextLeft = new TLSAlignmentType(7, nameof(BarcodeHorizontalTextAtBottomCustomTextLeft), nameof(BarcodeHorizontalTextAtBottomCustomTextLeft), true);
        public static readonly TLSAlignmentType BarcodeHorizontalTextAtBottomCustomTextRight = new TLSAlignmentType(8, nameof(BarcodeHorizontalTextAtBottomCustomTextRight), nameof(BarcodeHorizontalTextAtBottomCustomTextRight), true);
    }
}
