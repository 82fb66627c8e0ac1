/*
 * Decodes a byte stream read through PgcFileParser into typed objects, and converts pen serial
 * numbers between a 64-bit integer and a dashed, check-summed base-30 text code. Every Pgc*
 * constructor takes its fields from the parser in wire order, so the parser position is state
 * shared by all of them, and objects must be built in the order their data appears in the stream.
 * Values are tagged: PgcValue.Create reads a type byte and dispatches to the matching class, and
 * list values call back into it for their elements. PgcProperty.Create reads a property id
 * followed by one tagged value, and PgcProperties repeats this until the parser reports end of
 * stream. Pages keep only their header fields and the position of their stroke bytes, which are
 * read later on demand.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Data;


namespace Evmetix
{
    /// <summary>
    /// Sixteen fixed RGB colours. The fields are static but not readonly, so an assignment anywhere
    /// changes the colour for every later reader in the process.
    /// </summary>
    public class Colors
    {
        public static Color PenBlue = Color.FromArgb(42, 0, 140);
        public static Color Black = Color.FromArgb(0, 0, 0);
        public static Color Gray = Color.FromArgb(130, 120, 110);
        public static Color White = Color.FromArgb(254, 254, 254);

        public static Color DarkBlue = Color.FromArgb(30, 70, 110);
        public static Color Blue = Color.FromArgb(50, 100, 200);
        public static Color Purple = Color.FromArgb(150, 50, 150);
        public static Color Pink = Color.FromArgb(250, 74, 150);
        public static Color Brown = Color.FromArgb(110, 10, 0);
        public static Color DarkRed = Color.FromArgb(170, 10, 30);
        public static Color Red = Color.FromArgb(250, 0, 0);
        public static Color Orange = Color.FromArgb(250, 100, 0);
        public static Color DarkGreen = Color.FromArgb(0, 100, 0);
        public static Color Green = Color.FromArgb(24, 150, 24);
        public static Color LightGreen = Color.FromArgb(0, 254, 24);
        public static Color Yellow = Color.FromArgb(224, 224, 0);

        /// <summary>
        /// Equals the number of colour fields declared above (16); it is a plain number and must be
        /// kept in step by hand if a colour is added or removed.
        /// </summary>
        public static int NbEvmetixColor = 16;
    }

    public class Constants
    {
        /// <summary>
        /// The Unix epoch, with Kind set to Utc so that subtracting it from or adding to UTC
        /// DateTime values needs no time-zone conversion.
        /// </summary>
        public static readonly DateTime UtcReference = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    }

    /// <summary>
    /// A PenId identifies a specific Pen by its serial number.
    /// </summary>
    /// <remarks>
    /// <p><see cref="PenId"/> has an internal representation as an unsigned integer and a display representation as a string-based id.</p>
    /// <p><see cref="PenId"/> display representation contains check sum characters (calculated as modulo 877), making it possible to detect most input errors. Characters that are easily confused (0, 1, I, L, O and V) are not used. The <see cref="PenId"/> is formatted in groups of three characters, separated by dashes to make reading easier.</p>
    /// </remarks>
    [Serializable()]
    public struct PenId
    {
        /// <summary>
        /// Characters per dash-separated group in the display form; the 11 encoded characters print
        /// as groups of 3, 3, 3 and 2.
        /// </summary>
        const int PatternWidth = 3;
        /// <summary>
        /// Radix of the text code; it equals the length of Digits, so each character carries
        /// exactly one base-30 digit.
        /// </summary>
        const int ConversionBase = 30;
        /// <summary>
        /// Divisor for the check value; 877 is below 30 * 30 = 900, so id % 877 always fits in the
        /// two trailing check characters.
        /// </summary>
        const int CheckSumModulo = 877;
        /// <summary>
        /// Digit alphabet: the character at index n stands for value n, and Digit below must stay
        /// its exact inverse or encoded ids will no longer decode.
        /// </summary>
        const string Digits = "ABCDEFGHJKMNPQRSTUWXYZ23456789";
        /// <summary>
        /// The raw 64-bit serial number; the display string is computed from it on every ToString
        /// call and never stored.
        /// </summary>
        ulong m_id;

        /// <summary>
        /// Converts a <see cref="PenId"/> to its <see cref="string"/> display representation.
        /// </summary>
        /// <param name="id">The <see cref="PenId"/> to convert.</param>
        /// <returns>The display representation of <paramref name="id"/>.</returns>
        public static string Convert(ulong id)
        {
            // Layout is 3 digits for the upper 32 bits, 6 for the lower 32 bits and 2 check
            // digits, 11 in all. Each field is written modulo 30 to the power of its width, so the
            // text maps back to the same number only while the upper half is below 27000 and the
            // lower half below 729000000.
            char[] buf=new char[11];
            int i=0;
            // Worked example, id = 900: upper half 0 gives AAA, lower half 900 = 1 * 30 * 30 gives
            // AAABAA, check 900 % 877 = 23 gives A3, so the result is AAA-AAA-BAA-A3.
            i=PenId.Convert(buf,i,PenId.PatternWidth,(uint)(id>>32));
            i=PenId.Convert(buf,i,2*PenId.PatternWidth,(uint)id);
            // The check value comes from the whole 64-bit id, not from either half, and
            // Convert(char[]) recomputes it the same way when decoding.
            i=PenId.Convert(buf,i,PenId.PatternWidth-1,(uint)(id%PenId.CheckSumModulo));
            // The raw buffer has no separators; Format adds them.
            return PenId.Format(buf);
        }
        /// <summary>
        /// Converts a <see cref="PenId"/> display representation to its bit representation.
        /// </summary>
        /// <param name="id">The <see cref="PenId"/> to convert.</param>
        /// <returns>The bit representation of <paramref name="id"/>.</returns>
        public static ulong Convert(string id)
        {
            // A null id fails here on ToCharArray with NullReferenceException before any decoding
            // starts.
            return PenId.Convert(id.ToCharArray());
        }
        /// <summary>
        /// Convert a character <see cref="PenId"/> display array to its bit representation.
        /// </summary>
        /// <param name="id">The <see cref="PenId"/> to convert.</param>
        /// <returns>The bit representation of <paramref name="id"/>.</returns>
        public static ulong Convert(char[] id)
        {
            // Unformat drops every fourth character without looking at it, so the input must carry
            // one separator after each group of three; text typed without dashes is read from the
            // wrong positions and will usually fail the check.
            id=PenId.Unformat(id);
            // Positions 0-2 hold the upper half and 3-8 the lower half, matching the layout
            // written by Convert(ulong). Input that is shorter than 11 characters after
            // unformatting makes a read past the end of the array and throws
            // IndexOutOfRangeException.
            uint upper=PenId.Convert(id,0,3);
            uint lower=PenId.Convert(id,3,6);
            // The check digits are decoded here and compared against id % 877, so a mistyped
            // code is rejected.
            uint check=PenId.Convert(id,9,2);
            // This is a local, not the field: the method is static. The 3-digit field goes into
            // the high 32 bits, reversing the split made when encoding.
            ulong m_id=((ulong)upper<<32)|lower;
            if (check!=m_id%PenId.CheckSumModulo)
                throw new FormatException(string.Format("PenId check digits do not match in {0}",new string(id)));
            return m_id;
        }
        /// <summary>
        /// Writes value as width base-30 digits ending at startIndex + width, filling from right to
        /// left so the least significant digit lands last; digits above width are dropped. For
        /// example, value 31 with width 2 gives BB (31 = 1 * 30 + 1). It returns the index just
        /// past the field, which the caller passes into the next call.
        /// </summary>
        static int Convert(char[] buf,int startIndex,int width,uint value)
        {
            int i = startIndex + width; 
            while (width-- != 0) {
                buf[startIndex + width] = PenId.Digits[(int)(value % PenId.ConversionBase)];
                value /= PenId.ConversionBase;
            }
            return i;
        }
        /// <summary>
        /// Reads length digits starting at startIndex, walking from the rightmost digit with a
        /// running place value a (1, 30, 900, ...). For BB the result is 1 * 1 + 1 * 30 = 31. With
        /// at most 6 digits, a peaks at 30^6 = 729000000 and the sum stays within uint.
        /// </summary>
        static uint Convert(char[] buf,int startIndex,int length)
        {
            uint value=0;
            uint a=1;
            while (length-->0)
            {
                value+=a*PenId.Digit(buf[startIndex+length]);
                a*=PenId.ConversionBase;
            }
            return value;
        }
        /// <summary>
        /// Splits the buffer into runs of PatternWidth characters joined by '-', and the last run
        /// keeps whatever is left. An 11-character buffer gives 14 characters, which matches the
        /// builder capacity 4 * 3 + 2.
        /// </summary>
        static string Format(char[] s)
        {
            StringBuilder builder = new StringBuilder(4*PenId.PatternWidth+(PenId.PatternWidth-1));
            for (int i = 0, l = s.Length; i < l; i += PenId.PatternWidth)
            {
                if (i > 0)
                    builder.Append("-");
                builder.Append(s, i, Math.Min(l - i, PenId.PatternWidth));
            }
            return builder.ToString();
        }
        /// <summary>
        /// Inverse of Format: it steps by 4 (one group plus its separator) and copies up to 3
        /// characters at each step. AAA-AAA-BAA-A3 yields AAAAAABAAA3, and an empty input yields an
        /// empty array.
        /// </summary>
        static char[] Unformat(char[] s)
        {
            StringBuilder builder=new StringBuilder(4*PenId.PatternWidth+(PenId.PatternWidth-1));
            for (int i=0,l=s.Length;i<l;i+=4) {
                builder.Append(s,i,Math.Min(l-i,PenId.PatternWidth));
            }
            return builder.ToString().ToCharArray();
        }
        /// <summary>
        /// Inverse of Digits. Any other character, including lower-case letters, decodes as 0 (the
        /// same as A) instead of throwing, so only the check-digit comparison can reject such
        /// input.
        /// </summary>
        static uint Digit(char c)
        {
            switch (c) {
                case 'A' : return 0;
                case 'B' : return 1;
                case 'C' : return 2;
                case 'D' : return 3;
                case 'E' : return 4;
                case 'F' : return 5;
                case 'G' : return 6;
                case 'H' : return 7;
                case 'J' : return 8;
                case 'K' : return 9;
                case 'M' : return 10;
                case 'N' : return 11;
                case 'P' : return 12;
                case 'Q' : return 13;
                case 'R' : return 14;
                case 'S' : return 15;
                case 'T' : return 16;
                case 'U' : return 17;
                case 'W' : return 18;
                case 'X' : return 19;
                case 'Y' : return 20;
                case 'Z' : return 21;
                case '2' : return 22;
                case '3' : return 23;
                case '4' : return 24;
                case '5' : return 25;
                case '6' : return 26;
                case '7' : return 27;
                case '8' : return 28;
                case '9' : return 29;
                default : return 0;
            }
        }

        /// <summary>
        /// Constructs a <see cref="PenId"/> from its <see cref="string"/> display representation.
        /// </summary>
        /// <param name="id">The <see cref="PenId"/> to represent.</param>
        public PenId(string id)
        {
            // Throws FormatException when the check digits do not match the decoded number.
            m_id=PenId.Convert(id);
        }
        /// <summary>
        /// Constructs a <see cref="PenId"/> from its character display representation.
        /// </summary>
        /// <param name="id">The <see cref="PenId"/> to represent.</param>
        public PenId(char[] id)
        {
            m_id=PenId.Convert(id);
        }
        /// <summary>
        /// Constructs a <see cref="PenId"/> from an <see cref="ulong"/> representation.
        /// </summary>
        /// <param name="id">The <see cref="PenId"/> to represent.</param>
        public PenId(ulong id)
        {
            // Stores the number as given, with no range check. default(PenId) holds 0 and prints
            // as AAA-AAA-AAA-AA.
            m_id=id;
        }

        /// <summary>
        /// Recomputes the dashed code from m_id on every call.
        /// </summary>
        public override string ToString()
        {
            return PenId.Convert(m_id);
        }
        public static implicit operator ulong(PenId id)
        {
            return id.m_id;
        }
        /// <summary>
        /// Lets a PenId be passed wherever a string is expected; the text is the dashed display
        /// form, not the decimal number.
        /// </summary>
        public static implicit operator String(PenId id)
        {
            return id.ToString();
        }
    }


    public class PgcProtocolVersion
    {
        private byte m_major;
        private byte m_minor;

        /// <summary>
        /// Consumes two bytes from the parser's current position: the major byte first, then the
        /// minor byte.
        /// </summary>
        public PgcProtocolVersion(PgcFileParser parser)
        {
            m_major = parser.ReadByte();
            m_minor = parser.ReadByte();
        }

        public byte Major
        {
            get { return m_major; }
        }
        public byte Minor
        {
            get { return m_minor; }
        }
    }

    public class PgcRequestHeader
    {
        private ushort m_size;
        private ulong m_pageAddress;
        private ushort m_pidgetId;
        private ushort m_pageHeaderSize;
        private ushort m_pidgetHeaderSize;
        private ushort m_propertyHeaderSize;
        private ushort m_valueHeaderSize;
        private ushort m_pageCount;
        private ushort m_propertyCount;

        /// <summary>
        /// Fields are read in wire order: a 2-byte size, an 8-byte page address, a 2-byte pidget
        /// id, then six 2-byte values, 24 bytes in all. Reordering these reads changes the value
        /// that every later field receives.
        /// </summary>
        public PgcRequestHeader(PgcFileParser parser)
        {
            m_size = parser.ReadUInt16();
            m_pageAddress = parser.ReadUInt64();
            m_pidgetId = parser.ReadUInt16();

            m_pageHeaderSize = parser.ReadUInt16();
            m_pidgetHeaderSize = parser.ReadUInt16();
            m_propertyHeaderSize = parser.ReadUInt16();
            m_valueHeaderSize = parser.ReadUInt16();
            m_pageCount = parser.ReadUInt16();
            m_propertyCount = parser.ReadUInt16();
        }

        public ushort Size
        {
            get { return m_size; }
        }
        public ulong PageAddress
        {
            get { return m_pageAddress; }
        }
        public ushort PidgetId
        {
            get { return m_pidgetId; }
        }
        public ushort PageHeaderSize
        {
            get { return m_pageHeaderSize; }
        }
        public ushort PidgetHeaderSize
        {
            get { return m_pidgetHeaderSize; }
        }
        public ushort PropertyHeaderSize
        {
            get { return m_propertyHeaderSize; }
        }
        public ushort ValueHeaderSize
        {
            get { return m_valueHeaderSize; }
        }
        public ushort PageCount
        {
            get { return m_pageCount; }
        }
        public ushort PropertyCount
        {
            get { return m_propertyCount; }
        }
    }

    /// <summary>
    /// A page header that leaves its stroke bytes in the stream and fetches them on first use
    /// through the parser it keeps. That same parser must still be readable when StrokesData is
    /// first accessed.
    /// </summary>
    public class PgcPage
    {
        private ulong m_pageAddress;
        private int m_strokesDataSize;
        private byte m_flags;
        private ushort m_pidgetCount;
        private byte[] m_strokesData;
        private PgcFileParser m_parser;
        /// <summary>
        /// Absolute stream offset of the first stroke byte, taken right after the 15 header bytes
        /// (8 + 4 + 1 + 2).
        /// </summary>
        private long m_strokesDataPosition;

        public PgcPage(PgcFileParser parser)
        {
            m_pageAddress = parser.ReadUInt64();
            m_strokesDataSize = parser.ReadInt32();
            m_flags = parser.ReadByte();
            m_pidgetCount = parser.ReadUInt16();
            m_parser = parser;
            // This must be captured before the Seek below, because it is the only record of where
            // the stroke bytes start.
            m_strokesDataPosition = parser.StreamPosition;
            // The stroke bytes are not read here. Seek is given their size so that the next read,
            // such as the next page header in PgcPages, begins after them.
            parser.Seek((long)m_strokesDataSize);
        }
        public ulong PageAddress
        {
            get { return m_pageAddress; }
        }
        public int StrokesDataSize
        {
            get { return m_strokesDataSize; }
        }
        public byte Flags
        {
            get { return m_flags; }
        }
        public ushort PidgetCount
        {
            get { return m_pidgetCount; }
        }
        public byte[] StrokesData
        {
            get {
                // Lazy load: the first access seeks to the saved absolute position and reads
                // StrokesDataSize bytes, and later calls return the cached array. The read moves
                // the shared parser, so code that reads further fields afterwards cannot assume
                // the parser position is unchanged once this getter has run.
                if (m_strokesData == null)
                {
                    m_parser.Seek(m_strokesDataPosition, SeekOrigin.Begin);
                    m_strokesData = m_parser.ReadBytes(m_strokesDataSize);
                }
                return m_strokesData;
            }
        }
    }

    /// <summary>
    /// Reads pageCount page headers back to back, each one passing over its own stroke bytes.
    /// </summary>
    public class PgcPages : IEnumerable
    {
        private PgcPage[] m_pages;
        private long m_endPosition;

        public PgcPages(PgcFileParser parser, int pageCount)
        {
            // A negative pageCount makes this allocation throw OverflowException. Zero gives an
            // empty collection whose EndPosition equals the starting position.
            m_pages = new PgcPage[pageCount];
            for (int i = 0; i < pageCount; i++)
            {
                m_pages[i] = new PgcPage(parser);
            }
            // Parser position after the last page's stroke data, so whatever follows the page
            // block can be read from here. It is captured before any StrokesData access can move
            // the parser.
            m_endPosition = parser.StreamPosition;
        }
        public PgcPage this[int index]
        {
            get { return m_pages[index]; }
        }

        internal long EndPosition
        {
            get { return m_endPosition;}
        }
        /// <summary>
        /// Enumerates the PgcPage objects in stream order.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_pages.GetEnumerator();
        }
    }

    /// <summary>
    /// ADT representing an abstract value within the Pgc ontology. The concrete values can be: PgcNull, PgcBoolean, PgcByte, PgcShort, PgcInteger, PgcLong, PgcUtf8, PgcBinary, PgcValues and PgcArray.
    /// </summary>
    public abstract class PgcValue
    {
        /// <summary>
        /// Factory method that creates a concrete value from a Pgc Byte Stream.
        /// </summary>
        /// <param name="parser">The <see cref="PgcFileParser"/> that is used to read a value from a Pgc Byte Stream.</param>
        /// <returns>A concrete PgcValue instance.</returns>
        public static PgcValue Create(PgcFileParser parser)
        {
            // Reads the one-byte type tag first; the layout of the payload that follows depends on
            // that tag.
            return PgcValue.Create(parser,parser.ReadByte());
        }
        /// <summary>
        /// Factory method that creates a concrete value from a Pgc Byte Stream and an expected type.
        /// </summary>
        /// <param name="parser">The <see cref="PgcFileParser"/> that is used to read a value from a Pgc Byte Stream.</param>
        /// <param name="type">The expected type of the value.</param>
        /// <returns>A concrete PgcValue instance.</returns>
        /// <exception cref="NotSupportedException"><paramref name="type"/> is unknown.</exception>
        public static PgcValue Create(PgcFileParser parser,byte type)
        {
            // Tag 0 has no payload; 8 is a list whose elements each carry their own tag, and 9 is
            // a list whose elements share a single tag. Any tag outside 0-9 throws
            // NotSupportedException.
            switch ((ValueType)type) {
                case PgcValue.ValueType.Null: return new PgcNull();
                case PgcValue.ValueType.Boolean: return new PgcBoolean(parser);
                case PgcValue.ValueType.Byte: return new PgcByte(parser);
                case PgcValue.ValueType.Short: return new PgcShort(parser);
                case PgcValue.ValueType.Integer: return new PgcInteger(parser);
                case PgcValue.ValueType.Long: return new PgcLong(parser);
                case PgcValue.ValueType.Utf8: return new PgcUtf8(parser);
                case PgcValue.ValueType.Binary: return new PgcBinary(parser);
                case PgcValue.ValueType.ValueArray: return new PgcValues(parser);
                case PgcValue.ValueType.DataArray: return new PgcArray(parser);
                default : throw new System.NotSupportedException(string.Format("PGC value type {0} not recognized",type));
            }
        }

        protected PgcValue()
        {
        }

        /// <summary>
        /// The byte base lets a raw tag from the stream be cast straight to this enum. Inside
        /// PgcValue, this name hides System.ValueType.
        /// </summary>
        private enum ValueType:byte
        {
            Null=0,
            Boolean=1,
            Byte=2,
            Short=3,
            Integer=4,
            Long=5,
            Utf8=6,
            Binary=7,
            ValueArray=8,
            DataArray=9
        }
    }

    public class PgcNull:PgcValue
    {
        /// <summary>
        /// Tag 0 carries no payload, so nothing is read from the parser.
        /// </summary>
        public PgcNull()
        {
        }
    }
    
    public class PgcBoolean:PgcValue
    {
        private bool m_value;
        public static implicit operator bool(PgcBoolean obj) {
            return obj.ToBool();
        }
        public PgcBoolean(PgcFileParser parser)
        {
            // Any non-zero byte counts as true; for example, 0x02 reads as true.
            m_value=(parser.ReadByte()!=0x00);
        }
        public override string ToString()
        {
            return m_value.ToString();
        }
        public bool ToBool()
        {
            return m_value;
        }
    }
    public class PgcByte:PgcValue
    {
        private byte m_value;
        public static implicit operator byte(PgcByte obj) {
            return obj.ToByte();
        }
        public PgcByte(PgcFileParser parser)
        {
            m_value=parser.ReadByte();
        }
        public override string ToString()
        {
            return m_value.ToString();
        }
        public byte ToByte()
        {
            return m_value;
        }
    }
    public class PgcShort:PgcValue
    {
        private ushort m_value;
        public static implicit operator ushort(PgcShort obj) {
            return obj.ToUShort();
        }
        public PgcShort(PgcFileParser parser)
        {
            m_value=parser.ReadUInt16();
        }
        public override string ToString()
        {
            return m_value.ToString();
        }
        public ushort ToUShort()
        {
            return m_value;
        }
    }
    public class PgcInteger:PgcValue
    {
        private uint m_value;
        public static implicit operator uint(PgcInteger obj) {
            return obj.ToUInt();
        }
        public PgcInteger(PgcFileParser parser)
        {
            m_value=parser.ReadUInt32();
        }
        public override string ToString()
        {
            return m_value.ToString();
        }
        public uint ToUInt()
        {
            return m_value;
        }
    }
    public class PgcLong:PgcValue
    {
        private ulong m_value;
        public static implicit operator ulong(PgcLong obj) {
            return obj.ToULong();
        }
        public PgcLong(PgcFileParser parser)
        {
            m_value=parser.ReadUInt64();
        }
        public override string ToString()
        {
            return m_value.ToString();
        }
        public ulong ToULong()
        {
            return m_value;
        }
    }
    public class PgcUtf8:PgcValue
    {
        private string m_value;
        public static implicit operator string(PgcUtf8 obj) {
            return obj.ToString();
        }
        public PgcUtf8(PgcFileParser parser)
        {
            // The length prefix counts bytes, not characters, so a character that takes two bytes
            // in UTF-8 uses 2 of the count.
            ushort count=parser.ReadUInt16();
            string value = Encoding.UTF8.GetString(parser.ReadBytes(count));
            // The regex \0 matches the NUL character, so the text is cut at its first NUL, and
            // everything after it is discarded. Split always returns at least one element, so
            // parts[0] exists even for an empty string; for example, the bytes of "Pen", NUL, "xx"
            // give "Pen".
            string[] parts=Regex.Split(value,"\\0");
            m_value=parts[0];
        }
        public override string ToString()
        {
            return m_value;
        }
    }
    public class PgcBinary:PgcValue
    {
        private byte[] m_value;
        public static implicit operator byte[](PgcBinary obj) {
            return obj.ToArray();
        }
        public PgcBinary(PgcFileParser parser)
        {
            // A two-byte length followed by that many raw bytes, which are kept exactly as read.
            ushort count=parser.ReadUInt16();
            m_value=parser.ReadBytes(count);
        }
        public override string ToString()
        {
            return m_value.ToString();
        }
        public byte[] ToArray()
        {
            return m_value;
        }
    }
    /// <summary>
    /// Mixed-type list for tag 8: a 2-byte count, then count tagged values, each read through
    /// Create and so able to contain further lists. It is exposed through IList, but every
    /// operation that would add, remove, search or clear throws NotSupportedException; only the
    /// indexer setter can change its contents.
    /// </summary>
    public class PgcValues:PgcValue,IList
    {
        PgcValue[] m_values;

        public PgcValues(PgcFileParser parser)
        {
            ushort count=parser.ReadUInt16();
            m_values=new PgcValue[count];
            for (uint i=0;i<count;i++) {
                m_values[i]=PgcValue.Create(parser);
            }
        }
        public bool IsFixedSize {
            // These report the backing array's values: fixed size is true and read-only is false.
            get {return m_values.IsFixedSize;}
        }
        public bool IsReadOnly {
            get {return m_values.IsReadOnly;}
        }
        public object this[int index]
        {
            get {return m_values[index];}
            // Replaces one element in place; an argument that is not a PgcValue throws
            // InvalidCastException.
            set {m_values[index]=(PgcValue)value;}
        }
        void IList.RemoveAt(int index)
        {
            throw new NotSupportedException();
        }
        void IList.Insert(int index,object value) 
        {
            throw new NotSupportedException();
        }
        void IList.Remove(object value)
        {
            throw new NotSupportedException();
        }
        bool IList.Contains(object value)
        {
            throw new NotSupportedException();
        }
        int IList.IndexOf(object value)
        {
            throw new NotSupportedException();
        }
        int IList.Add(object value)
        {
            throw new NotSupportedException();
        }
        void IList.Clear()
        {
            throw new NotSupportedException();
        }
        public bool IsSynchronized {
            get {return m_values.IsSynchronized;}
        }
        public int Count {
            get {return m_values.Length;}
        }
        public object SyncRoot {
            get {return m_values.SyncRoot;}
        }
        public void CopyTo(Array array,int index) 
        {
            m_values.CopyTo(array,index);
        }
        public System.Collections.IEnumerator GetEnumerator() 
        {
            return m_values.GetEnumerator();
        }
    }

    /// <summary>
    /// Single-type list for tag 9. Unlike PgcValues, one type byte follows the count and applies to
    /// every element, and the elements carry no tag of their own.
    /// </summary>
    public class PgcArray:PgcValue,IList
    {
        PgcValue[] m_values;

        public PgcArray(PgcFileParser parser)
        {
            ushort count=parser.ReadUInt16();
            m_values=new PgcValue[count];
            // The type byte is read even when the count is 0, so an empty array still consumes 3
            // bytes (count plus tag). For example, count 2 and type 3 followed by four bytes yield
            // two PgcShort values.
            byte type=parser.ReadByte();
            for (uint i=0;i<count;i++) {
                // Passing the shared type skips the per-element tag read that Create(parser) would
                // perform.
                m_values[i]=PgcValue.Create(parser,type);
            }
        }
        public bool IsFixedSize {
            get {return m_values.IsFixedSize;}
        }
        public bool IsReadOnly {
            get {return m_values.IsReadOnly;}
        }
        public object this[int index]
        {
            get {return m_values[index];}
            set {m_values[index]=(PgcValue)value;}
        }
        void IList.RemoveAt(int index)
        {
            throw new NotSupportedException();
        }
        void IList.Insert(int index,object value) 
        {
            throw new NotSupportedException();
        }
        void IList.Remove(object value)
        {
            throw new NotSupportedException();
        }
        bool IList.Contains(object value)
        {
            throw new NotSupportedException();
        }
        int IList.IndexOf(object value)
        {
            throw new NotSupportedException();
        }
        int IList.Add(object value)
        {
            throw new NotSupportedException();
        }
        void IList.Clear()
        {
            throw new NotSupportedException();
        }
        public bool IsSynchronized {
            get {return m_values.IsSynchronized;}
        }
        public int Count {
            get {return m_values.Length;}
        }
        public object SyncRoot {
            get {return m_values.SyncRoot;}
        }
        public void CopyTo(Array array,int index) 
        {
            m_values.CopyTo(array,index);
        }
        public System.Collections.IEnumerator GetEnumerator() 
        {
            return m_values.GetEnumerator();
        }
    }

    /// <summary>
    /// A typed wrapper over one PgcValue; each subclass interprets that value and assumes a
    /// particular concrete value type.
    /// </summary>
    public abstract class PgcProperty
    {
        protected PgcValue m_value;
        public static PgcProperty Create(PgcFileParser parser,out PgcPropertyId id)
        {
            // Reads a 2-byte property id, then one tagged value. An id without a matching case
            // throws NotSupportedException, which ends the whole PgcProperties read.
            id=(PgcPropertyId)parser.ReadUInt16();
            switch (id) {
                case PgcPropertyId.PenId: return new PgcPenId(Evmetix.PgcValue.Create(parser));
                case PgcPropertyId.PenSoftwareVersion: 
                    return new PgcPenSoftwareVersion(Evmetix.PgcValue.Create(parser));
                case PgcPropertyId.DasDiff: return new PgcDasDiff(Evmetix.PgcValue.Create(parser));
                case PgcPropertyId.SystemTime: return new PgcSystemTime(Evmetix.PgcValue.Create(parser));
                case PgcPropertyId.PgcVersion: return new PgcPgcVersion(Evmetix.PgcValue.Create(parser));
                case PgcPropertyId.PenBrand: return new PgcPenBrand(Evmetix.PgcValue.Create(parser));
                case PgcPropertyId.PenOwnerLocale: return new PgcPenOwnerLocale(Evmetix.PgcValue.Create(parser));
                case PgcPropertyId.PenOwnerVcard: return new PgcPenOwnerVcard(Evmetix.PgcValue.Create(parser));
                case PgcPropertyId.PenOwnerEmail: return new PgcPenOwnerEmail(Evmetix.PgcValue.Create(parser));
                case PgcPropertyId.PenOwnerCellPhone: 
                    return new PgcPenOwnerCellPhone(Evmetix.PgcValue.Create(parser));
                case PgcPropertyId.ManufacturerData:
                    return new PgcManufacturerData(Evmetix.PgcValue.Create(parser));
                 default: 
                    throw new System.NotSupportedException(string.Format("PGC Property {0} not implemented",id));
            }
        }
        internal PgcProperty(PgcValue value)
        {
            // The concrete value type is not checked here; it is checked only when a subclass
            // accessor casts it.
            m_value=value;
        }
        public PgcValue PgcValue
        {
            get {return m_value;}
        }
    }

    public class PgcPenId:PgcProperty
    {
        public static implicit operator string(PgcPenId penId) {
            return penId.ToString();
        }
        public static implicit operator ulong(PgcPenId penId) {
            return penId.ToULong();
        }
        internal PgcPenId(PgcValue value):base(value)
        {
        }
        public override string ToString()
        {
            // Formats the raw serial through PenId.Convert, giving the dashed check-summed code
            // rather than the decimal number.
            return Evmetix.PenId.Convert(ToULong());
        }
        public ulong ToULong()
        {
            // The value must be a PgcLong; any other type makes the as-cast yield null, and the
            // call then throws NullReferenceException. Every typed accessor in the property
            // classes below follows the same pattern with its own expected type.
            return (m_value as PgcLong).ToULong();
        }
    }

    public class PgcPenSoftwareVersion:PgcProperty
    {
        public static implicit operator ushort(PgcPenSoftwareVersion version) {
            return version.ToUShort();
        }
        internal PgcPenSoftwareVersion(PgcValue value):base(value)
        {
        }
        public override string ToString()
        {
            // Four upper-case hex digits, zero-padded: 258 (0x0102) prints as 0102.
            return ToUShort().ToString("X4");
        }
        public ushort ToUShort()
        {
            return (m_value as PgcShort).ToUShort();
        }
    }

    public class PgcDasDiff:PgcProperty
    {
        public static implicit operator ulong(PgcDasDiff dasDiff) {
            return dasDiff.ToULong();
        }
        internal PgcDasDiff(PgcValue value):base(value)
        {
        }
        public override string ToString()
        {
            // Plain decimal text of the raw 64-bit value.
            return ToULong().ToString();
        }
        public ulong ToULong()
        {
            return (m_value as PgcLong).ToULong();
        }
    }

    public class PgcSystemTime:PgcProperty
    {
        public static implicit operator ulong(PgcSystemTime time) {
            return time.ToULong();
        }
        internal PgcSystemTime(PgcValue value):base(value)
        {
        }
        public override string ToString()
        {
            // Returns the raw number as text; no conversion to a date is made here.
            return ToULong().ToString();
        }
        public ulong ToULong()
        {
            return (m_value as PgcLong).ToULong();
        }
    }

    public class PgcPgcVersion:PgcProperty
    {
        public static implicit operator ushort(PgcPgcVersion version) {
            return version.ToUShort();
        }
        internal PgcPgcVersion(PgcValue value):base(value)
        {
        }
        public override string ToString()
        {
            // Uses the same four-digit hex formatting as PgcPenSoftwareVersion.
            return ToUShort().ToString("X4");
        }
        public ushort ToUShort()
        {
            return (m_value as PgcShort).ToUShort();
        }
    }

    public class PgcPenBrand:PgcProperty
    {
        public static implicit operator string(PgcPenBrand penBrand) {
            return penBrand.ToString();
        }
        internal PgcPenBrand(PgcValue value):base(value)
        {
        }
        public override string ToString()
        {
            // Requires a PgcUtf8 value; its text has already been cut at the first NUL.
            return (m_value as PgcUtf8).ToString();
        }
    }

    /// <summary>
    /// Expects a PgcValues list with Country at index 0, Language at 1 and TimeZone at 2. A shorter
    /// list throws IndexOutOfRangeException, and an element of the wrong type throws
    /// NullReferenceException.
    /// </summary>
    public class PgcPenOwnerLocale:PgcProperty
    {
        internal PgcPenOwnerLocale(PgcValue value):base(value)
        {
        }
        public string Country
        {
            get { return ((m_value as PgcValues)[0] as PgcUtf8).ToString(); }
        }
        public string Language
        {
            get { return ((m_value as PgcValues)[1] as PgcUtf8).ToString(); }
        }
        public int TimeZone
        {
            // The 16-bit value is widened without a sign, so the result ranges from 0 to 65535 and
            // is never negative; 0xFFFF gives 65535, not -1.
            get { return ((m_value as PgcValues)[2] as PgcShort).ToUShort(); }
        }
    }

    /// <summary>
    /// Expects a PgcArray of at least 18 elements whose shared tag is Utf8. Each property reads one
    /// fixed index: the owner name at 0, the postal address at 1-6, the invoice address at 7-12 and
    /// the phone and fax numbers at 13-17.
    /// </summary>
    public class PgcPenOwnerVcard:PgcProperty
    {
        internal PgcPenOwnerVcard(PgcValue value):base(value)
        {
        }
        public string OwnerName
        {
            get { return ((m_value as PgcArray)[0] as PgcUtf8).ToString(); }
        }
        public string PostalAddressStreet
        {
            get { return ((m_value as PgcArray)[1] as PgcUtf8).ToString(); }
        }
        public string PostalAddressAddressLine
        {
            get { return ((m_value as PgcArray)[2] as PgcUtf8).ToString(); }
        }
        public string PostalAddressCity
        {
            get { return ((m_value as PgcArray)[3] as PgcUtf8).ToString(); }
        }
        public string PostalAddressPostalCode
        {
            get { return ((m_value as PgcArray)[4] as PgcUtf8).ToString(); }
        }
        public string PostalAddressState
        {
            get { return ((m_value as PgcArray)[5] as PgcUtf8).ToString(); }
        }
        public string PostalAddressCountry
        {
            get { return ((m_value as PgcArray)[6] as PgcUtf8).ToString(); }
        }
        public string InvoiceAddressStreet
        {
            get { return ((m_value as PgcArray)[7] as PgcUtf8).ToString(); }
        }
        public string InvoiceAddressAddressLine
        {
            get { return ((m_value as PgcArray)[8] as PgcUtf8).ToString(); }
        }
        public string InvoiceAddressCity
        {
            get { return ((m_value as PgcArray)[9] as PgcUtf8).ToString(); }
        }
        public string InvoiceAddressPostalCode
        {
            get { return ((m_value as PgcArray)[10] as PgcUtf8).ToString(); }
        }
        public string InvoiceAddressState
        {
            get { return ((m_value as PgcArray)[11] as PgcUtf8).ToString(); }
        }
        public string InvoiceAddressCountry
        {
            get { return ((m_value as PgcArray)[12] as PgcUtf8).ToString(); }
        }
        public string OwnerHomePhoneNumber
        {
            get { return ((m_value as PgcArray)[13] as PgcUtf8).ToString(); }
        }
        public string OwnerPagerPhoneNumber
        {
            get { return ((m_value as PgcArray)[14] as PgcUtf8).ToString(); }
        }
        public string OwnerHomeFaxNumber
        {
            get { return ((m_value as PgcArray)[15] as PgcUtf8).ToString(); }
        }
        public string OwnerBusinessFaxNumber
        {
            get { return ((m_value as PgcArray)[16] as PgcUtf8).ToString(); }
        }
        public string OwnerBusinessPhoneNumber
        {
            get { return ((m_value as PgcArray)[17] as PgcUtf8).ToString(); }
        }
    }

    public class PgcPenOwnerEmail:PgcProperty
    {
        public static implicit operator string(PgcPenOwnerEmail email) {
            return email.ToString();
        }

        internal PgcPenOwnerEmail(PgcValue value):base(value)
        {
        }
        public override string ToString()
        {
            // Requires a PgcUtf8 value.
            return (m_value as PgcUtf8).ToString();
        }
    }

    public class PgcPenOwnerCellPhone:PgcProperty
    {
        public static implicit operator string(PgcPenOwnerCellPhone phone) {
            return phone.ToString();
        }
        internal PgcPenOwnerCellPhone(PgcValue value):base(value)
        {
        }
        public override string ToString()
        {
            // Requires a PgcUtf8 value.
            return (m_value as PgcUtf8).ToString();
        }
    }

    public class PgcManufacturerData:PgcProperty
    {
        public static implicit operator byte[](PgcManufacturerData data) {
            return data.ToArray();
        }
        internal PgcManufacturerData(PgcValue value):base(value)
        {
        }
        public override string ToString()
        {
            return ToArray().ToString();
        }
        public byte[] ToArray()
        {
            // Returns the same array that PgcBinary holds, so writing into it changes the stored
            // bytes for every later caller.
            return (m_value as PgcBinary).ToArray();
        }
    }

    /// <summary>
    /// Reads properties until the parser reports end of stream, so it must be constructed while the
    /// parser is at the start of the property block, and it consumes the rest of the stream.
    /// </summary>
    public class PgcProperties:IEnumerable
    {
        private Hashtable m_properties;

        public PgcProperties(PgcFileParser parser)
        {
            m_properties=new Hashtable();
            while (!parser.Eof()) {
                PgcPropertyId id;
                PgcProperty property=PgcProperty.Create(parser,out id);
                // Indexer assignment overwrites, so if an id appears twice, the later value
                // replaces the earlier one without error.
                m_properties[id]=property;
            }
        }
        public PgcProperty this[PgcPropertyId index]
        {
            // Returns null when the id was not in the stream, as do all the typed getters below,
            // so callers must check before use.
            get {return m_properties[index] as PgcProperty;}
        }
        public PgcPenId PenId
        {
            get {return m_properties[PgcPropertyId.PenId] as PgcPenId;}
        }
        public PgcPenSoftwareVersion PenSoftwareVersion
        {
            get {return m_properties[PgcPropertyId.PenSoftwareVersion] as PgcPenSoftwareVersion;}
        }
        public PgcDasDiff DasDiff
        {
            get {return m_properties[PgcPropertyId.DasDiff] as PgcDasDiff;}
        }
        public PgcSystemTime SystemTime
        {
            get {return m_properties[PgcPropertyId.SystemTime] as PgcSystemTime;}
        }
        public PgcPgcVersion PgcVersion
        {
            get {return m_properties[PgcPropertyId.PgcVersion] as PgcPgcVersion;}
        }
        public PgcPenBrand PenBrand
        {
            get {return m_properties[PgcPropertyId.PenBrand] as PgcPenBrand;}
        }
        public PgcPenOwnerLocale PenOwnerLocale
        {
            get {return m_properties[PgcPropertyId.PenOwnerLocale] as PgcPenOwnerLocale;}
        }
        public PgcPenOwnerVcard PenOwnerVcard
        {
            get {return m_properties[PgcPropertyId.PenOwnerVcard] as PgcPenOwnerVcard;}
        }
        public PgcPenOwnerEmail PenOwnerEmail
        {
            get {return m_properties[PgcPropertyId.PenOwnerEmail] as PgcPenOwnerEmail;}
        }
        public PgcPenOwnerCellPhone PenOwnerCellPhone
        {
            get {return m_properties[PgcPropertyId.PenOwnerCellPhone] as PgcPenOwnerCellPhone;}
        }
        public PgcManufacturerData ManufacturerData
        {
            get {return m_properties[PgcPropertyId.ManufacturerData] as PgcManufacturerData;}
        }
        public IEnumerator GetEnumerator()
        {
            // Yields the PgcPropertyId keys, not the property objects, in Hashtable order, which
            // need not match stream order; use the indexer to reach each property.
            return ((IEnumerable)m_properties.Keys).GetEnumerator();
        }
    }
}
