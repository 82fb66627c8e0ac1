/*
 * Translates a 16-bit UTF-16 code unit into the recognizer's numeric class id by using a fixed
 * static table of (character, class id) pairs. ToClassId walks the shared table from the start
 * until it finds the character or reaches the closing (0, 0) entry, so the table carries no
 * separate length. The method keeps no state of its own and only reads the table. Each pair is a
 * small struct with explicit layout that stores the character and its class id as two adjacent
 * 16-bit values. A character with no entry yields 0.
 */
using System;

namespace Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper
{
    public sealed partial class VoHelper
    {
        /// <summary>
        ///Map between unicode code UTF-16 and Vision Objects classId
        /// </summary>
        private static LabelClassIdEquivalenceType[] LABEL_CLASS_ID_EQUIVALENCES =
            new LabelClassIdEquivalenceType[]{
                new LabelClassIdEquivalenceType(   32, 8704),
                new LabelClassIdEquivalenceType(   45, 8897),
                new LabelClassIdEquivalenceType(   46, 8706),
                new LabelClassIdEquivalenceType(   44, 8707),
                new LabelClassIdEquivalenceType(   58, 8708),
                new LabelClassIdEquivalenceType(   59, 8709),
                new LabelClassIdEquivalenceType(   33, 8838),
                new LabelClassIdEquivalenceType(  161, 8774),
                new LabelClassIdEquivalenceType(   63, 8839),
                new LabelClassIdEquivalenceType(  191, 8775),
                new LabelClassIdEquivalenceType(   34, 8712),
                new LabelClassIdEquivalenceType( 8220, 8776),
                new LabelClassIdEquivalenceType( 8221, 8840),
                new LabelClassIdEquivalenceType(   39, 8713),
                new LabelClassIdEquivalenceType( 8216, 8777),
                new LabelClassIdEquivalenceType( 8217, 8841),
                new LabelClassIdEquivalenceType(   40, 9802),
                new LabelClassIdEquivalenceType(   41, 9867),
                new LabelClassIdEquivalenceType(   91, 9804),
                new LabelClassIdEquivalenceType(   93, 9869),
                new LabelClassIdEquivalenceType(  123, 9806),
                new LabelClassIdEquivalenceType(  125, 9871),
                new LabelClassIdEquivalenceType(   42, 9232),
                new LabelClassIdEquivalenceType(   43, 9233),
                new LabelClassIdEquivalenceType(   60, 9810),
                new LabelClassIdEquivalenceType(   61, 9235),
                new LabelClassIdEquivalenceType(   62, 9876),
                new LabelClassIdEquivalenceType(  215, 9237),
                new LabelClassIdEquivalenceType(  247, 9238),
                new LabelClassIdEquivalenceType(   47, 8192),
                new LabelClassIdEquivalenceType(   92, 8193),
                new LabelClassIdEquivalenceType(   37, 8194),
                new LabelClassIdEquivalenceType(   35, 8195),
                new LabelClassIdEquivalenceType(  124, 8196),
                new LabelClassIdEquivalenceType(   38, 8197),
                new LabelClassIdEquivalenceType(   64, 8198),
                new LabelClassIdEquivalenceType(  169, 8199),
                new LabelClassIdEquivalenceType(  174, 8200),
                new LabelClassIdEquivalenceType(  167, 8201),
                new LabelClassIdEquivalenceType(   94, 8202),
                new LabelClassIdEquivalenceType(  126, 8203),
                new LabelClassIdEquivalenceType(   95, 8204),
                new LabelClassIdEquivalenceType(  162, 10242),
                new LabelClassIdEquivalenceType(  164, 10245),
                new LabelClassIdEquivalenceType(   36, 10246),
                new LabelClassIdEquivalenceType( 8364, 10250),
                new LabelClassIdEquivalenceType(  163, 10259),
                new LabelClassIdEquivalenceType(  165, 10264),
                new LabelClassIdEquivalenceType(   48, 16384),
                new LabelClassIdEquivalenceType(   49, 16385),
                new LabelClassIdEquivalenceType(   50, 16386),
                new LabelClassIdEquivalenceType(   51, 16387),
                new LabelClassIdEquivalenceType(   52, 16388),
                new LabelClassIdEquivalenceType(   53, 16389),
                new LabelClassIdEquivalenceType(   54, 16390),
                new LabelClassIdEquivalenceType(   55, 16391),
                new LabelClassIdEquivalenceType(   56, 16392),
                new LabelClassIdEquivalenceType(   57, 16393),
                new LabelClassIdEquivalenceType(   96, 24586),
                new LabelClassIdEquivalenceType(  180, 24577),
                new LabelClassIdEquivalenceType(  710, 24581),
                new LabelClassIdEquivalenceType(  126, 24595),
                new LabelClassIdEquivalenceType(  168, 24582),
                new LabelClassIdEquivalenceType(  176, 24593),
                new LabelClassIdEquivalenceType(  184, 24580),
                new LabelClassIdEquivalenceType(  175, 24590),
                new LabelClassIdEquivalenceType(  192, 24650),
                new LabelClassIdEquivalenceType(  224, 24682),
                new LabelClassIdEquivalenceType(  193, 24641),
                new LabelClassIdEquivalenceType(  225, 24673),
                new LabelClassIdEquivalenceType(  194, 24645),
                new LabelClassIdEquivalenceType(  226, 24677),
                new LabelClassIdEquivalenceType(  195, 24659),
                new LabelClassIdEquivalenceType(  227, 24691),
                new LabelClassIdEquivalenceType(  196, 24646),
                new LabelClassIdEquivalenceType(  228, 24678),
                new LabelClassIdEquivalenceType(  197, 24657),
                new LabelClassIdEquivalenceType(  229, 24689),
                new LabelClassIdEquivalenceType(   65, 24640),
                new LabelClassIdEquivalenceType(   97, 24672),
                new LabelClassIdEquivalenceType(  198, 24704),
                new LabelClassIdEquivalenceType(  230, 24736),
                new LabelClassIdEquivalenceType(   66, 24768),
                new LabelClassIdEquivalenceType(   98, 24800),
                new LabelClassIdEquivalenceType(  199, 24836),
                new LabelClassIdEquivalenceType(  231, 24868),
                new LabelClassIdEquivalenceType(   67, 24832),
                new LabelClassIdEquivalenceType(   99, 24864),
                new LabelClassIdEquivalenceType(   68, 24896),
                new LabelClassIdEquivalenceType(  100, 24928),
                new LabelClassIdEquivalenceType(  208, 24960),
                new LabelClassIdEquivalenceType(  200, 25034),
                new LabelClassIdEquivalenceType(  232, 25066),
                new LabelClassIdEquivalenceType(  201, 25025),
                new LabelClassIdEquivalenceType(  233, 25057),
                new LabelClassIdEquivalenceType(  202, 25029),
                new LabelClassIdEquivalenceType(  234, 25061),
                new LabelClassIdEquivalenceType(  203, 25030),
                new LabelClassIdEquivalenceType(  235, 25062),
                new LabelClassIdEquivalenceType(   69, 25024),
                new LabelClassIdEquivalenceType(  101, 25056),
                new LabelClassIdEquivalenceType(   70, 25088),
                new LabelClassIdEquivalenceType(  102, 25120),
                new LabelClassIdEquivalenceType(   71, 25152),
                new LabelClassIdEquivalenceType(  103, 25184),
                new LabelClassIdEquivalenceType(   72, 25216),
                new LabelClassIdEquivalenceType(  104, 25248),
                new LabelClassIdEquivalenceType(  204, 25290),
                new LabelClassIdEquivalenceType(  236, 25322),
                new LabelClassIdEquivalenceType(  205, 25281),
                new LabelClassIdEquivalenceType(  237, 25313),
                new LabelClassIdEquivalenceType(  206, 25285),
                new LabelClassIdEquivalenceType(  238, 25317),
                new LabelClassIdEquivalenceType(  207, 25286),
                new LabelClassIdEquivalenceType(  239, 25318),
                new LabelClassIdEquivalenceType(   73, 25280),
                new LabelClassIdEquivalenceType(  105, 25312),
                new LabelClassIdEquivalenceType(   74, 25344),
                new LabelClassIdEquivalenceType(  106, 25376),
                new LabelClassIdEquivalenceType(   75, 25408),
                new LabelClassIdEquivalenceType(  107, 25440),
                new LabelClassIdEquivalenceType(   76, 25472),
                new LabelClassIdEquivalenceType(  108, 25504),
                new LabelClassIdEquivalenceType(   77, 25536),
                new LabelClassIdEquivalenceType(  109, 25568),
                new LabelClassIdEquivalenceType(  209, 25619),
                new LabelClassIdEquivalenceType(  241, 25651),
                new LabelClassIdEquivalenceType(   78, 25600),
                new LabelClassIdEquivalenceType(  110, 25632),
                new LabelClassIdEquivalenceType(  210, 25674),
                new LabelClassIdEquivalenceType(  242, 25706),
                new LabelClassIdEquivalenceType(  211, 25665),
                new LabelClassIdEquivalenceType(  243, 25697),
                new LabelClassIdEquivalenceType(  212, 25669),
                new LabelClassIdEquivalenceType(  244, 25701),
                new LabelClassIdEquivalenceType(  213, 25683),
                new LabelClassIdEquivalenceType(  245, 25715),
                new LabelClassIdEquivalenceType(  214, 25670),
                new LabelClassIdEquivalenceType(  246, 25702),
                new LabelClassIdEquivalenceType(  216, 25679),
                new LabelClassIdEquivalenceType(   79, 25664),
                new LabelClassIdEquivalenceType(  111, 25696),
                new LabelClassIdEquivalenceType(  338, 25728),
                new LabelClassIdEquivalenceType(  339, 25760),
                new LabelClassIdEquivalenceType(   80, 25792),
                new LabelClassIdEquivalenceType(  112, 25824),
                new LabelClassIdEquivalenceType(   81, 25856),
                new LabelClassIdEquivalenceType(  113, 25888),
                new LabelClassIdEquivalenceType(   82, 25920),
                new LabelClassIdEquivalenceType(  114, 25952),
                new LabelClassIdEquivalenceType(  352, 25987),
                new LabelClassIdEquivalenceType(   83, 25984),
                new LabelClassIdEquivalenceType(  115, 26016),
                new LabelClassIdEquivalenceType(  223, 26048),
                new LabelClassIdEquivalenceType(   84, 26112),
                new LabelClassIdEquivalenceType(  116, 26144),
                new LabelClassIdEquivalenceType(  217, 26186),
                new LabelClassIdEquivalenceType(  249, 26218),
                new LabelClassIdEquivalenceType(  218, 26177),
                new LabelClassIdEquivalenceType(  250, 26209),
                new LabelClassIdEquivalenceType(  219, 26181),
                new LabelClassIdEquivalenceType(  251, 26213),
                new LabelClassIdEquivalenceType(  220, 26182),
                new LabelClassIdEquivalenceType(  252, 26214),
                new LabelClassIdEquivalenceType(   85, 26176),
                new LabelClassIdEquivalenceType(  117, 26208),
                new LabelClassIdEquivalenceType(   86, 26240),
                new LabelClassIdEquivalenceType(  118, 26272),
                new LabelClassIdEquivalenceType(   87, 26304),
                new LabelClassIdEquivalenceType(  119, 26336),
                new LabelClassIdEquivalenceType(   88, 26368),
                new LabelClassIdEquivalenceType(  120, 26400),
                new LabelClassIdEquivalenceType(  221, 26433),
                new LabelClassIdEquivalenceType(  376, 26438),
                new LabelClassIdEquivalenceType(   89, 26432),
                new LabelClassIdEquivalenceType(  121, 26464),
                new LabelClassIdEquivalenceType(  381, 26499),
                new LabelClassIdEquivalenceType(   90, 26496),
                new LabelClassIdEquivalenceType(  122, 26528),
                new LabelClassIdEquivalenceType(  222, 26560),
                new LabelClassIdEquivalenceType(    0,     0)
            };

        /// <summary>
        /// Find Vision Objects classId corresponding to unicode code UTF-16
        /// </summary>
        /// <param name="c">unicode code UTF-16</param>
        /// <returns>Vision Objects classId</returns>
        public static ushort ToClassId(ushort c)
        {
            // Starts at 0 and stays 0 when nothing matches, so 0 is the "no mapping" answer. Only
            // the closing entry pairs with class id 0, so a 0 result never stands for a real
            // mapping. For example, c = 1 has no entry and returns 0.
            ushort VoClassId = 0;
            // The loop has no length bound and stops only on the (0, 0) entry, so that entry must
            // stay last and no real entry may use Char 0. Without it the index would run past the
            // array and throw IndexOutOfRangeException. The check on Char runs before the
            // comparison, so c = 0 stops the loop at the closing entry without matching and
            // returns 0. Each call scans linearly, so the cost grows with the table length.
            for (int i = 0; LABEL_CLASS_ID_EQUIVALENCES[i].Char != 0; i++)
                if (c == LABEL_CLASS_ID_EQUIVALENCES[i].Char)
                {
                    // Worked case: for c = 45, index 0 holds Char 32 and does not match, and index
                    // 1 holds Char 45. The result is therefore 8897.
                    VoClassId = LABEL_CLASS_ID_EQUIVALENCES[i].ClassId;
                    // Stopping at the first match means that table order decides any character
                    // listed twice. Char 126 appears first with class id 8203 and later with
                    // 24595. This method returns 8203 for it, and the later pair is never reached.
                    break;
                }
            // The result is whatever the match assigned, or the initial 0 when the scan reached
            // the closing entry first.
            return VoClassId;
        }
        /// <summary>
        /// Explicit layout with Size = 4 packs the two 16-bit fields back to back with no padding,
        /// so each pair occupies exactly four bytes in memory.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 4, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private struct LabelClassIdEquivalenceType
        {
            /// <summary>
            /// The character sits at byte offset 0, so it fills the first two bytes of the
            /// four-byte pair.
            /// </summary>
            [System.Runtime.InteropServices.FieldOffset(0)]
            public ushort Char;
            /// <summary>
            /// The class id starts at byte offset 2, right after the 16-bit character, so the two
            /// fields do not overlap.
            /// </summary>
            [System.Runtime.InteropServices.FieldOffset(2)]
            public ushort ClassId;

            /// <summary>
            /// Both fields are assigned here, as a struct constructor must do before it returns.
            /// The table entries above pass their int literals through the ushort parameters, so
            /// every value must fit in 0 to 65535.
            /// </summary>
            public LabelClassIdEquivalenceType(ushort c, ushort classId)
            {
                // Char 0 is reserved for the closing entry that ToClassId uses to stop scanning,
                // so a real pair must not pass 0 here.
                Char = c;
                // Zero is also what ToClassId returns for an unmapped character, so only the
                // closing entry should store 0 as its class id.
                ClassId = classId;
            }
        }

    }

}
