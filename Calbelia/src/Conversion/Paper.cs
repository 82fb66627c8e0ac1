/*
 * Turns a PaperKind into a PaperSize. GetSize looks up a fixed width and height for the kind, in
 * either millimetres or inches, and tags the pair with a Unit. It then runs both figures through
 * ConvertToHundredthsOfInch and passes the results, with the kind's enum name, to the PaperSize
 * constructor. Both methods are static and keep no state, so there is no call order to follow and
 * no instance is needed.
 */
using System;
using System.Drawing.Printing;

namespace Calbelia.Conversion
{
    /// <summary>
    /// Summary description for Paper.
    /// </summary>
    public class Paper
    {
        /// <summary>
        /// Picks the arithmetic branch in ConvertToHundredthsOfInch. That switch has a case for
        /// each of the two members, so a new member without its own case there would convert to -1.
        /// </summary>
        public enum Unit
        {
            Inch,
            Mm
        }

        /// <summary>
        /// The class has no fields, so this constructor sets nothing and is not needed before
        /// calling GetSize.
        /// </summary>
        public Paper()
        {          
        }

        /// <summary>
        /// Dimensions are in millimetres or inches and are converted to hundredths of an inch, the
        /// unit PaperSize uses.
        /// </summary>
        public static PaperSize GetSize( PaperKind pk )
        {
            // A kind not listed in the switch keeps 0 by 0, giving a PaperSize of zero size that
            // still carries the kind's name.
            float width=0;
            float height=0;
            // Unit starts as Mm, so a kind missing from the switch goes through the Mm branch.
            // There 0 / 25.4 * 100 is 0, which is how the zero-size result comes about.
            Unit unit=Unit.Mm;
            switch( pk )
            {
            // A2 traced through the Mm branch: 420 / 25.4 * 100 = 1653.5 truncates to 1653, and
            // 594 gives 2338.6, which truncates to 2338.
            case PaperKind.A2:
                width = 420;
                height = 594;
                unit = Unit.Mm;
                break;
            case PaperKind.A3:
                width = 297;
                height = 420;
                unit = Unit.Mm;
                break;
            case PaperKind.A3Extra:
                width = 322;
                height = 445;
                unit = Unit.Mm;
                break;
            // The transverse and rotated-named kinds below do not all swap width and height; each
            // case uses the figures set here as they stand.
            case PaperKind.A3ExtraTransverse:
                width = 322;
                height = 445;
                unit = Unit.Mm;
                break;
            case PaperKind.A3Rotated:
                width = 420;
                height = 297;
                unit = Unit.Mm;
                break;
            case PaperKind.A3Transverse:
                width = 297;
                height = 420;
                unit = Unit.Mm;
                break;
            case PaperKind.A4:
                width = 210;
                height = 297;
                unit = Unit.Mm;
                break;
            case PaperKind.A4Extra:
                width = 236;
                height = 322;
                unit = Unit.Mm;
                break;
            case PaperKind.A4Plus:
                width = 210;
                height = 330;
                unit = Unit.Mm;
                break;
            case PaperKind.A4Rotated:
                width = 297;
                height = 210;
                unit = Unit.Mm;
                break;
            case PaperKind.A4Small:
                width = 210;
                height = 297;
                unit = Unit.Mm;
                break;
            case PaperKind.A4Transverse:
                width = 210;
                height = 297;
                unit = Unit.Mm;
                break;
            // A5 traced: 148 mm gives 582.7 and so 582, and 210 mm gives 826. A6 below gives 413
            // by 582 in the same way.
            case PaperKind.A5:
                width = 148;
                height = 210;
                unit = Unit.Mm;
                break;
            case PaperKind.A5Extra:
                width = 174;
                height = 235;
                unit = Unit.Mm;
                break;
            case PaperKind.A5Rotated:
                width = 210;
                height = 148;
                unit = Unit.Mm;
                break;
            case PaperKind.A5Transverse:
                width = 148;
                height = 210;
                unit = Unit.Mm;
                break;
            case PaperKind.A6:
                width = 105;
                height = 148;
                unit = Unit.Mm;
                break;
            case PaperKind.A6Rotated:
                width = 148;
                height = 105;
                unit = Unit.Mm;
                break;
            case PaperKind.APlus:
                width = 227;
                height = 356;
                unit = Unit.Mm;
                break;
            case PaperKind.B4:
                width = 250;
                height = 353;
                unit = Unit.Mm;
                break;
            // B4Envelope and IsoB4 carry the same 250 by 353 mm figures as B4, so all three give
            // the same 984 by 1389 size and differ only in name.
            case PaperKind.B4Envelope:
                width = 250;
                height = 353;
                unit = Unit.Mm;
                break;
            case PaperKind.B4JisRotated:
                width = 364;
                height = 257;
                unit = Unit.Mm;
                break;
            case PaperKind.B5:
                width = 182;
                height = 257;
                unit = Unit.Mm;
                break;
            case PaperKind.B5Envelope:
                width = 176;
                height = 250;
                unit = Unit.Mm;
                break;
            case PaperKind.B5Extra:
                width = 201;
                height = 276;
                unit = Unit.Mm;
                break;
            case PaperKind.B5JisRotated:
                width = 257;
                height = 182;
                unit = Unit.Mm;
                break;
            case PaperKind.B5Transverse:
                width = 182;
                height = 257;
                unit = Unit.Mm;
                break;
            case PaperKind.B6Envelope:
                width = 176;
                height = 125;
                unit = Unit.Mm;
                break;
            case PaperKind.B6Jis:
                width = 128;
                height = 182;
                unit = Unit.Mm;
                break;
            case PaperKind.B6JisRotated:
                width = 182;
                height = 128;
                unit = Unit.Mm;
                break;
            case PaperKind.BPlus:
                width = 305;
                height = 487;
                unit = Unit.Mm;
                break;
            // DLEnvelope traced: 110 mm gives 433.07 and so 433, and 220 mm gives 866.
            case PaperKind.DLEnvelope:
                width = 110;
                height = 220;
                unit = Unit.Mm;
                break;
            // C3Envelope carries the same 324 by 458 mm figures as PrcEnvelopeNumber10 further
            // down, so both give 1275 by 1803.
            case PaperKind.C3Envelope:
                width = 324;
                height = 458;
                unit = Unit.Mm;
                break;
            case PaperKind.C4Envelope:
                width = 229;
                height = 324;
                unit = Unit.Mm;
                break;
            case PaperKind.C5Envelope:
                width = 162;
                height = 229;
                unit = Unit.Mm;
                break;
            case PaperKind.C65Envelope:
                width = 114;
                height = 229;
                unit = Unit.Mm;
                break;
            case PaperKind.C6Envelope:
                width = 114;
                height = 162;
                unit = Unit.Mm;
                break;
            // The sheet sizes below are whole inches, so the Inch branch gives exact results:
            // CSheet becomes 1700 by 2200.
            case PaperKind.CSheet:
                width = 17f;
                height = 22f;
                unit = Unit.Inch;
                break;
            case PaperKind.DSheet:
                width = 22f;
                height = 34f;
                unit = Unit.Inch;
                break;
            case PaperKind.ESheet:
                width = 34f;
                height = 44f;
                unit = Unit.Inch;
                break;
            // Executive traced through the Inch branch: 7.25 * 100 = 725 and 10.5 * 100 = 1050.
            case PaperKind.Executive:
                width = 7.25f;
                height = 10.5f;
                unit = Unit.Inch;
                break;
            case PaperKind.Folio:
                width = 8.5f;
                height = 13f;
                unit = Unit.Inch;
                break;
            case PaperKind.GermanLegalFanfold:
                width = 8.5f;
                height = 13f;
                unit = Unit.Inch;
                break;
            case PaperKind.GermanStandardFanfold:
                width = 8.5f;
                height = 12f;
                unit = Unit.Inch;
                break;
            case PaperKind.InviteEnvelope:
                width = 220;
                height = 220;
                unit = Unit.Mm;
                break;
            case PaperKind.IsoB4:
                width = 250;
                height = 353;
                unit = Unit.Mm;
                break;
            case PaperKind.ItalyEnvelope:
                width = 110;
                height = 230;
                unit = Unit.Mm;
                break;
            case PaperKind.JapaneseDoublePostcard:
                width = 200;
                height = 148;
                unit = Unit.Mm;
                break;
            case PaperKind.JapaneseDoublePostcardRotated:
                width = 148;
                height = 200;
                unit = Unit.Mm;
                break;
            case PaperKind.JapanesePostcard:
                width = 100;
                height = 148;
                unit = Unit.Mm;
                break;
            case PaperKind.JapanesePostcardRotated:
                width = 148;
                height = 100;
                unit = Unit.Mm;
                break;
            // Ledger is stored wider than tall, so its PaperSize comes out as 1700 wide by 1100
            // high, the reverse of Tabloid's 1100 by 1700.
            case PaperKind.Ledger:
                width = 17f;
                height = 11f;
                unit = Unit.Inch;
                break;
            case PaperKind.Legal:
                width = 8.5f;
                height = 14f;
                unit = Unit.Inch;
                break;
            // The figure 9.275 has no exact float value; it is held just below 9.275, so the
            // product sits just under 927.5 and truncates to 927.
            case PaperKind.LegalExtra:
                width = 9.275f;
                height = 15f;
                unit = Unit.Inch;
                break;
            case PaperKind.Letter:
                width = 8.5f;
                height = 11;
                unit = Unit.Inch;
                break;
            case PaperKind.LetterExtra:
                width = 9.275f;
                height = 12;
                unit = Unit.Inch;
                break;
            case PaperKind.LetterExtraTransverse:
                width = 9.275f;
                height = 12;
                unit = Unit.Inch;
                break;
            // With 12.69 the converted height depends on how the float product lands around 1269,
            // because the cast drops any fraction, however small.
            case PaperKind.LetterPlus:
                width = 8.5f;
                height = 12.69f;
                unit = Unit.Inch;
                break;
            case PaperKind.LetterRotated:
                width = 11;
                height = 8.5f;
                unit = Unit.Inch;
                break;
            case PaperKind.LetterSmall:
                width = 8.5f;
                height = 11;
                unit = Unit.Inch;
                break;
            // LetterTransverse uses a width of 8.275 inches, not Letter's 8.5, so it converts to
            // 827 rather than 850, with the same 1100 height.
            case PaperKind.LetterTransverse:
                width = 8.275f;
                height = 11;
                unit = Unit.Inch;
                break;
            case PaperKind.MonarchEnvelope:
                width = 3.875f;
                height = 7.5f;
                unit = Unit.Inch;
                break;
            case PaperKind.Note:
                width = 8.5f;
                height = 11;
                unit = Unit.Inch;
                break;
            case PaperKind.Number10Envelope:
                width = 4.125f;
                height = 9.5f;
                unit = Unit.Inch;
                break;
            case PaperKind.Number11Envelope:
                width = 4.5f;
                height = 10.375f;
                unit = Unit.Inch;
                break;
            case PaperKind.Number12Envelope:
                width = 4.75f;
                height = 11f;
                unit = Unit.Inch;
                break;
            case PaperKind.Number14Envelope:
                width = 5f;
                height = 11.5f;
                unit = Unit.Inch;
                break;
            case PaperKind.Number9Envelope:
                width = 3.875f;
                height = 8.875f;
                unit = Unit.Inch;
                break;
            case PaperKind.PersonalEnvelope:
                width = 3.625f;
                height = 6.5f;
                unit = Unit.Inch;
                break;
            // Prc16KRotated below repeats Prc16K's 146 by 215 mm, and all four Prc32K kinds share
            // 97 by 151 mm. Those kinds therefore give identical sizes (574 by 846 and 381 by 594)
            // under different names.
            case PaperKind.Prc16K:
                width = 146;
                height = 215;
                unit = Unit.Mm;
                break;
            case PaperKind.Prc16KRotated:
                width = 146;
                height = 215;
                unit = Unit.Mm;
                break;
            case PaperKind.Prc32K:
                width = 97;
                height = 151;
                unit = Unit.Mm;
                break;
            case PaperKind.Prc32KBig:
                width = 97;
                height = 151;
                unit = Unit.Mm;
                break;
            case PaperKind.Prc32KBigRotated:
                width = 97;
                height = 151;
                unit = Unit.Mm;
                break;
            case PaperKind.Prc32KRotated:
                width = 97;
                height = 151;
                unit = Unit.Mm;
                break;
            case PaperKind.PrcEnvelopeNumber1:
                width = 102;
                height = 165;
                unit = Unit.Mm;
                break;
            case PaperKind.PrcEnvelopeNumber10:
                width = 324;
                height = 458;
                unit = Unit.Mm;
                break;
            // The rotated Prc envelope cases do swap the width and height of their base kinds; for
            // example Number10Rotated converts to 1803 by 1275.
            case PaperKind.PrcEnvelopeNumber10Rotated:
                width = 458;
                height = 324;
                unit = Unit.Mm;
                break;
            case PaperKind.PrcEnvelopeNumber1Rotated:
                width = 165;
                height = 102;
                unit = Unit.Mm;
                break;
            case PaperKind.PrcEnvelopeNumber2:
                width = 102;
                height = 176;
                unit = Unit.Mm;
                break;
            case PaperKind.PrcEnvelopeNumber2Rotated:
                width = 176;
                height = 102;
                unit = Unit.Mm;
                break;
            case PaperKind.PrcEnvelopeNumber3:
                width = 125;
                height = 176;
                unit = Unit.Mm;
                break;
            case PaperKind.PrcEnvelopeNumber3Rotated:
                width = 176;
                height = 125;
                unit = Unit.Mm;
                break;
            case PaperKind.PrcEnvelopeNumber4:
                width = 110;
                height = 208;
                unit = Unit.Mm;
                break;
            case PaperKind.PrcEnvelopeNumber4Rotated:
                width = 208;
                height = 110;
                unit = Unit.Mm;
                break;
            case PaperKind.PrcEnvelopeNumber5:
                width = 110;
                height = 220;
                unit = Unit.Mm;
                break;
            case PaperKind.PrcEnvelopeNumber5Rotated:
                width = 220;
                height = 110;
                unit = Unit.Mm;
                break;
            case PaperKind.PrcEnvelopeNumber6:
                width = 120;
                height = 230;
                unit = Unit.Mm;
                break;
            case PaperKind.PrcEnvelopeNumber6Rotated:
                width = 230;
                height = 120;
                unit = Unit.Mm;
                break;
            case PaperKind.PrcEnvelopeNumber7:
                width = 160;
                height = 230;
                unit = Unit.Mm;
                break;
            case PaperKind.PrcEnvelopeNumber7Rotated:
                width = 230;
                height = 160;
                unit = Unit.Mm;
                break;
            case PaperKind.PrcEnvelopeNumber8:
                width = 120;
                height = 309;
                unit = Unit.Mm;
                break;
            case PaperKind.PrcEnvelopeNumber8Rotated:
                width = 309;
                height = 120;
                unit = Unit.Mm;
                break;
            case PaperKind.PrcEnvelopeNumber9:
                width = 229;
                height = 324;
                unit = Unit.Mm;
                break;
            case PaperKind.PrcEnvelopeNumber9Rotated:
                width = 324;
                height = 229;
                unit = Unit.Mm;
                break;
            case PaperKind.Quarto:
                width = 215;
                height = 275;
                unit = Unit.Mm;
                break;
            // The StandardAxB kinds are whole inches, so they convert exactly; Standard10x14, for
            // example, gives 1000 by 1400.
            case PaperKind.Standard10x11:
                width = 10;
                height = 11;
                unit = Unit.Inch;
                break;
            case PaperKind.Standard10x14:
                width = 10;
                height = 14;
                unit = Unit.Inch;
                break;
            case PaperKind.Standard11x17:
                width = 11;
                height = 17;
                unit = Unit.Inch;
                break;
            case PaperKind.Standard12x11:
                width = 12;
                height = 11;
                unit = Unit.Inch;
                break;
            case PaperKind.Standard15x11:
                width = 15;
                height = 11;
                unit = Unit.Inch;
                break;
            case PaperKind.Standard9x11:
                width = 9;
                height = 11;
                unit = Unit.Inch;
                break;
            case PaperKind.Statement:
                width = 5.5f;
                height = 8.5f;
                unit = Unit.Inch;
                break;
            case PaperKind.Tabloid:
                width = 11;
                height = 17;
                unit = Unit.Inch;
                break;
            // TabloidExtra mixes a fractional 11.69 width with a whole 18 height, so only the
            // width is open to float truncation; the height is exactly 1800.
            case PaperKind.TabloidExtra:
                width = 11.69f;
                height = 18f;
                unit = Unit.Inch;
                break;
            // USStandardFanfold is stored wider than tall: 14.875 * 100 is exactly 1487.5 in
            // float, which truncates to 1487, by a height of 1100.
            case PaperKind.USStandardFanfold:
                width = 14.875f;
                height = 11;
                unit = Unit.Inch;
                break;
            }
			// The kind name from the enum becomes the PaperSize name; the converted sizes are
			// truncated, not rounded.
			return new PaperSize( Enum.GetName( typeof(PaperKind), pk ), ConvertToHundredthsOfInch( width, unit ), ConvertToHundredthsOfInch( height, unit ) );
        }

        /// <summary>
        /// Mm values are divided by 25.4 and truncated: A4 gives 210 mm = 826 and 297 mm = 1169,
        /// and Letter gives 8.5 in = 850.
        /// </summary>
        private static int ConvertToHundredthsOfInch( float f, Unit u )
        {
            // Stays -1 only for a unit the switch does not handle.
            int result=-1;
            // The switch only picks the formula; the input is neither range-checked nor rounded,
            // so a zero figure converts to zero in either unit.
            switch( u )
            {
                case Unit.Inch:
                    // Inches need only a scale by 100 before the cast. Whole and quarter-inch
                    // figures in the table come out exact, for example Letter's 11 in gives 1100.
                    result = (int)(f*100);
                    break;
                case Unit.Mm:
                    // Float rounding can drop a result by one after truncation, since the cast
                    // cuts off the fraction.
                    result = (int)(f/25.4f*100);
                    break;
            }
            // For every kind listed in GetSize this is a non-negative count of hundredths of an
            // inch, because every table figure is zero or positive and both units have a branch.
            return result;
        }
    }
}
