/*
 * Holds a catalog of books, each with a dotted id string and a name, whose page ranges map to
 * background image file names, and lets XmlSerializer read and write that catalog. The string
 * constants come in per-book groups: an id, a name, and one or more image file names. GetDefault
 * feeds those groups into Book, PageRange and BackgroundFile objects and appends each Book through
 * Add. Add and the Books property share one private ArrayList, so the order of Add calls is the
 * order the getter returns and the serializer writes. When the serializer assigns Books, the
 * setter replaces the list the constructor created.
 */
using System;
using System.Collections;
using System.Xml.Serialization;


namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Serialized under the root element "BackgroundReferences". Only the public read/write Books
	/// property carries data: the constants are static and m_books is private, and XmlSerializer
	/// skips both. XmlSerializer needs the public parameterless constructor to create the instance
	/// before it fills Books, so that constructor has to stay public and parameterless.
	/// </summary>
	[XmlRoot("BackgroundReferences")]
	public class BackgroundReferences
	{
		/// <summary>
		/// HAMELIN EasyBook
		/// </summary>
		public const string HAMELIN_EASYBOOK = "48.0.1";
		/// <summary>
		/// HAMELIN EasyBook Name
		/// </summary>
		public const string HAMELIN_EASYBOOK_NAME = "hamelin_easybook";
		/// <summary>
		/// HAMELIN_EASYBOOK_NOTE_LEFT
		/// </summary>
		public const string HAMELIN_EASYBOOK_NOTE_LEFT	= "hamelin_48.0.1.3-80_left.png";
		/// <summary>
		/// HAMELIN_EASYBOOK_NOTE_RIGHT
		/// </summary>
		public const string HAMELIN_EASYBOOK_NOTE_RIGHT	= "hamelin_48.0.1.3-80_right.png";

		/// <summary>
		/// HAMELIN_EASYBOOK_CALENDAR_LEFT_LOW
		/// </summary>
		public const string HAMELIN_EASYBOOK_CALENDAR_LEFT_LOW = "hamelin_48.0.1.81-128_left_low.png";
		/// <summary>
		/// HAMELIN_EASYBOOK_CALENDAR_RIGHT_LOW
		/// </summary>
		public const string HAMELIN_EASYBOOK_CALENDAR_RIGHT_LOW = "hamelin_48.0.1.81-128_right_low.png";
		/// <summary>
		/// HAMELIN_EASYBOOK_CALENDAR_LEFT_HIGH
		/// </summary>
		public const string HAMELIN_EASYBOOK_CALENDAR_LEFT_HIGH = "hamelin_48.0.1.81-128_left_high.png";
		/// <summary>
		/// HAMELIN_EASYBOOK_CALENDAR_RIGHT_HIGH
		/// </summary>
		public const string HAMELIN_EASYBOOK_CALENDAR_RIGHT_HIGH = "hamelin_48.0.1.81-128_right_high.png";

		/// <summary>
		/// HAMELIN OXFORD B7 BOOK
		/// </summary>
		public const string HAMELIN_OXFORD_B7_BOOK				= "33.0.13";
		/// <summary>
		/// HAMELIN OXFORD B7 BOOK NAME
		/// </summary>
		public const string HAMELIN_OXFORD_B7_BOOK_NAME			= "hamelin_oxford_b7_book";
		/// <summary>
		/// HAMELIN OXFORD B7 RIGHT
		/// </summary>
		public const string HAMELIN_OXFORD_B7_RIGHT				= "Hamelin Oxford B7 33.0.13.0-120_right.png";
		/// <summary>
		/// HAMELIN OXFORD B7 LEFT
		/// </summary>
		public const string HAMELIN_OXFORD_B7_LEFT				= "Hamelin Oxford B7 33.0.13.0-120_left.png";

		/// <summary>
		/// HAMELIN OXFORD A5 BOOK
		/// </summary>
		public const string HAMELIN_OXFORD_A5_BOOK = "33.0.12";
		/// <summary>
		/// HAMELIN OXFORD A5 BOOK NAME
		/// </summary>
		public const string HAMELIN_OXFORD_A5_BOOK_NAME = "hamelin_oxford_a5_book";
		/// <summary>
		/// HAMELIN OXFORD A5 RIGHT
		/// </summary>
		public const string HAMELIN_OXFORD_A5_RIGHT = "Hamelin Oxford A5 33.0.12.1-96_right.png";
		/// <summary>
		/// HAMELIN OXFORD A5 LEFT
		/// </summary>
		public const string HAMELIN_OXFORD_A5_LEFT = "Hamelin Oxford A5 33.0.12.1-96_left.png";

		

		/// <summary>
		/// POST IT BOOK
		/// </summary>
		public const string POST_IT_BOOK = "48.0.2";
		/// <summary>
		/// POST IT BOOK NAME
		/// </summary>
		public const string POST_IT_BOOK_NAME = "post_it_book";
		/// <summary>
		/// POST IT PAGE
		/// </summary>
		public const string POST_IT_PAGE = "Post-it 3M 48.0.2.0.png";

		/// <summary>
		/// Mead_06396 BOOK
		/// </summary>
		public const string MEAD_06396_BOOK = "48.0.12"; 
		/// <summary>
		/// Mead_06396 BOOK NAME
		/// </summary>
		public const string MEAD_06396_BOOK_NAME = "Mead_06396_book";
		/// <summary>
		/// Mead_06396 RIGHT
		/// </summary>
		public const string MEAD_06396_RIGHT_PAGE = "Mead 06396 48.0.12.4-159 Right page DBI.png";
		/// <summary>
		/// Mead_06396 LEFT
		/// </summary>
		public const string MEAD_06396_LEFT_PAGE = "Mead 06396 48.0.12.4-159 Left page DBI.png";

		/// <summary>
		/// Mead_06482 BOOK
		/// </summary>
		public const string MEAD_06482_BOOK = "48.0.13"; 
		/// <summary>
		/// Mead_06482 BOOK NAME
		/// </summary>
		public const string MEAD_06482_BOOK_NAME = "Mead_06482_book";
        /// <summary>
        /// Mead_06482 PAGE
        /// </summary>
		public const string MEAD_06482_PAGE = "Mead 06482 48.0.13.7-129 DBI.png";

		/// <summary>
		/// Mead_06480 BOOK
		/// </summary>
		public const string MEAD_06480_BOOK = "48.0.11"; 
		/// <summary>
		/// Mead_06480 BOOK NAME
		/// </summary>
		public const string MEAD_06480_BOOK_NAME = "Mead_06480_book";
		/// <summary>
		/// Mead_06480 RIGHT
		/// </summary>
		public const string MEAD_06480_RIGHT_PAGE = "Mead 06480 48.0.11.4-141 Right page DBI.png";
		/// <summary>
		/// Mead_06480 LEFT
		/// </summary>
		public const string MEAD_06480_LEFT_PAGE = "Mead 06480 48.0.11.4-141 Left page DBI.png";
		/// <summary>
		/// Mead_06480 TODO RIGHT
		/// </summary>
		public const string MEAD_06480_TODO_RIGHT_PAGE = "Mead 06480 48.0.11.144-191 Right page DBI.png";
		/// <summary>
		/// Mead_06480 TODO LEFT
		/// </summary>
		public const string MEAD_06480_TODO_LEFT_PAGE = "Mead 06480 48.0.11.144-191 Left page DBI.png";

		/// <summary>
		/// Mead_06400 BOOK
		/// </summary>
		public const string MEAD_06400_BOOK = "48.0.0"; 
		/// <summary>
		/// Mead_06400 BOOK NAME
		/// </summary>
		public const string MEAD_06400_BOOK_NAME = "Mead_06400_book";
		/// <summary>
		/// Mead_06400 RIGHT
		/// </summary>
		public const string MEAD_06400_RIGHT_PAGE = "Mead 06400 Right page DBI.png";
		/// <summary>
		/// Mead_06400 LEFT
		/// </summary>
		public const string MEAD_06400_LEFT_PAGE = "Mead 06400 Left page DBI.png";
		/// <summary>
		/// Mead_06400 TODO PAGE
		/// </summary>
		public const string MEAD_06400_TODO_PAGE = "Mead 06400 Apttodo DBI.png";

		/// <summary>
		/// Mead_06398_REFILL BOOK
		/// </summary>
		public const string MEAD_06398_REFILL_BOOK = "48.0.6"; 
		/// <summary>
		/// Mead_06398_REFILL BOOK NAME
		/// </summary>
		public const string MEAD_06398_REFILL_BOOK_NAME = "Mead_06398_Refill_book";
		/// <summary>
		/// Mead_06398_REFILL RIGHT
		/// </summary>
		public const string MEAD_06398_REFILL_RIGHT_PAGE = "Mead 06400 Right page DBI.png";
		/// <summary>
		/// Mead_06398_REFILL LEFT
		/// </summary>
		public const string MEAD_06398_REFILL_LEFT_PAGE = "Mead 06400 Left page DBI.png";
		/// <summary>
		/// Mead_06398_REFILL TODO PAGE
		/// </summary>
		public const string MEAD_06398_REFILL_TODO_PAGE = "Mead 06400 Apttodo DBI.png";

		/// <summary>
		/// BlackAndRed_1 Book
		/// </summary>
		public const string BLACK_AND_RED_1_BOOK = "48.0.16"; 
		/// <summary>
		/// BlackAndRed_1 Book Name
		/// </summary>
		public const string BLACK_AND_RED_1_BOOK_NAME = "Black_And_Red_1_book";
		/// <summary>
		/// BlackAndRed_1 Right
		/// </summary>
		public const string BLACK_AND_RED_1_RIGHT_PAGE = "BlackAndRed1 right.png";
		/// <summary>
		/// BlackAndRed_1 Left
		/// </summary>
		public const string BLACK_AND_RED_1_LEFT_PAGE = "BlackAndRed1 left.png";


		/// <summary>
		/// Franklin_Covey_iScribe Email Form Book
		/// </summary>
		public const string FRANKLIN_COVEY_ISCRIBE_EMAIL_FORM_BOOK = "48.0.2"; 
		/// <summary>
		/// Franklin_Covey_iScribe Email Form Book Name
		/// </summary>
		public const string FRANKLIN_COVEY_ISCRIBE_EMAIL_FORM_BOOK_NAME = "Franklin_Covey_iScribe_Email_Form_book";
		/// <summary>
		/// Franklin_Covey_iScribe_Email_Form Page
		/// </summary>
		public const string FRANKLIN_COVEY_ISCRIBE_EMAIL_FORM_PAGE = "CLisEmailFormRH.png";
		/// <summary>
		/// Franklin_Covey_iScribe_Blank_Form Page
		/// </summary>
		public const string FRANKLIN_COVEY_ISCRIBE_BLANK_FORM_PAGE = "CLisBlankPageRH.png";
		/// <summary>
		/// Franklin_Covey_iScribe_Lined_Form Page
		/// </summary>
		public const string FRANKLIN_COVEY_ISCRIBE_LINED_FORM_PAGE = "CLisLinedPageRH.png";
		/// <summary>
		/// Franklin_Covey_iScribe_Graph_Form Page
		/// </summary>
		public const string FRANKLIN_COVEY_ISCRIBE_GRAPH_FORM_PAGE = "CLisGraphPageRH.png";

		/// <summary>
		/// Filofax Digital Notepad Sample Pack Book
		/// </summary>
		public const string FILOFAX_DIGITAL_NOTEPAD_SAMPLE_PACK_BOOK = "48.0.7"; 
		/// <summary>
		/// Filofax Digital Notepad Sample Pack Book Name
		/// </summary>
		public const string FILOFAX_DIGITAL_NOTEPAD_SAMPLE_PACK_BOOK_NAME = "Filofax_Digital_Notepad_Sample_Pack_book";
		/// <summary>
		/// Filofax Digital Notepad Sample Pack Page
		/// </summary>
		public const string FILOFAX_DIGITAL_NOTEPAD_SAMPLE_PACK_RIGHT_PAGE = "FilofaxNPad-RH.jpg";
		/// <summary>
		/// Left-hand image for the 48.0.7 book. It holds the same file name as the left-page
		/// constant of the 48.0.14 book. GetDefault writes these names as string literals rather
		/// than using either constant, so editing a constant alone changes no default entry.
		/// </summary>
		public const string FILOFAX_DIGITAL_NOTEPAD_SAMPLE_PACK_LEFT_PAGE = "FilofaxNPad-LH.jpg";

		/// <summary>
		/// Filofax Digital Notepad Book
		/// </summary>
		public const string FILOFAX_DIGITAL_NOTEPAD_BOOK = "48.0.14"; 
		/// <summary>
		/// Filofax Digital Notepad Book Name
		/// </summary>
		public const string FILOFAX_DIGITAL_NOTEPAD_BOOK_NAME = "Filofax_Digital_Notepad_book";
		/// <summary>
		/// Filofax Digital Notepad Page
		/// </summary>
		public const string FILOFAX_DIGITAL_NOTEPAD_RIGHT_PAGE = "FilofaxNPad-RH.jpg";
		/// <summary>
		/// Left-hand image for the 48.0.14 book. Its value equals the 48.0.7 left-page constant, so
		/// both books draw on one image pair.
		/// </summary>
		public const string FILOFAX_DIGITAL_NOTEPAD_LEFT_PAGE = "FilofaxNPad-LH.jpg";

		/// <summary>
		/// NIPPECRAFT NoteBook A BOOK
		/// </summary>
		public const string NIPPECRAFT_NOTEBOOK_A_BOOK = "33.1.8";
		/// <summary>
		/// NIPPECRAFT NoteBook A BOOK NAME
		/// </summary>
		public const string NIPPECRAFT_NOTEBOOK_A_BOOK_NAME = "NipperCraft NoteBook A";
		/// <summary>
		/// NIPPECRAFT NoteBook A RIGHT PAGE
		/// </summary>
		public const string NIPPECRAFT_NOTEBOOK_A_RIGHT_PAGE = "NipperCraftNoteBook 33.1 Right.png";
		/// <summary>
		/// NIPPECRAFT NoteBook A LEFT PAGE
		/// </summary>
		public const string NIPPECRAFT_NOTEBOOK_A_LEFT_PAGE = "NipperCraftNoteBook 33.1 Left.png";

		/// <summary>
		/// NIPPECRAFT NoteBook B BOOK
		/// </summary>
		public const string NIPPECRAFT_NOTEBOOK_B_BOOK = "33.1.7";
		/// <summary>
		/// NIPPECRAFT NoteBook B BOOK NAME
		/// </summary>
		public const string NIPPECRAFT_NOTEBOOK_B_BOOK_NAME = "NipperCraft NoteBook B";
		/// <summary>
		/// NIPPECRAFT NoteBook B RIGHT PAGE
		/// </summary>
		public const string NIPPECRAFT_NOTEBOOK_B_RIGHT_PAGE = "NipperCraftNoteBook 33.1 Right.png";
		/// <summary>
		/// NIPPECRAFT NoteBook B LEFT PAGE
		/// </summary>
		public const string NIPPECRAFT_NOTEBOOK_B_LEFT_PAGE = "NipperCraftNoteBook 33.1 Left.png";

		/// <summary>
		/// NIPPECRAFT NoteBook C BOOK
		/// </summary>
		public const string NIPPECRAFT_NOTEBOOK_C_BOOK = "33.1.6";
		/// <summary>
		/// NIPPECRAFT NoteBook C BOOK NAME
		/// </summary>
		public const string NIPPECRAFT_NOTEBOOK_C_BOOK_NAME = "NipperCraft NoteBook C";
		/// <summary>
		/// NIPPECRAFT NoteBook C RIGHT PAGE
		/// </summary>
		public const string NIPPECRAFT_NOTEBOOK_C_RIGHT_PAGE = "NipperCraftNoteBook 33.1 Right.png";
		/// <summary>
		/// NIPPECRAFT NoteBook C LEFT PAGE
		/// </summary>
		public const string NIPPECRAFT_NOTEBOOK_C_LEFT_PAGE = "NipperCraftNoteBook 33.1 Left.png";

		/// <summary>
		/// NIPPECRAFT NotePad BOOK
		/// </summary>
		public const string NIPPECRAFT_NOTEPAD_BOOK = "33.1.4";
		/// <summary>
		/// NIPPECRAFT NotePad BOOK NAME
		/// </summary>
		public const string NIPPECRAFT_NOTEPAD_BOOK_NAME = "NipperCraft NotePad";
		/// <summary>
		/// NIPPECRAFT NotePad RIGHT/LEFT PAGE
		/// </summary>
		public const string NIPPECRAFT_NOTEPAD_PAGE = "NipperCraftNotePad 33.1.png";


		/// <summary>
		/// HAMELIN EasyBook A4
		/// </summary>
		public const string HAMELIN_EASYBOOK_A4_BOOK = "33.0.15";
		/// <summary>
		/// HAMELIN EasyBook A4 Name
		/// </summary>
		public const string HAMELIN_EASYBOOK_A4_BOOK_NAME = "hamelin_easybook A4";
		/// <summary>
		/// HAMELIN_EASYBOOK Right
		/// </summary>
		public const string HAMELIN_EASYBOOK_A4_RIGHT_PAGE	= "Hamelin_33.0.15.1-176_right.png";
		/// <summary>
		/// HAMELIN_EASYBOOK Left
		/// </summary>
		public const string HAMELIN_EASYBOOK_A4_LEFT_PAGE	= "Hamelin_33.0.15.1-176_left.png";

		/// <summary>
		/// NIPPECRAFT A5 NoteBook Red BOOK
		/// </summary>
		public const string NIPPECRAFT_A5_RED_NOTEPAD_BOOK = "33.2.4";
		/// <summary>
		/// NIPPECRAFT A5 NoteBook Red BOOK NAME
		/// </summary>
		public const string NIPPECRAFT_A5_RED_NOTEPAD_BOOK_NAME    = "Nippecraft_A5_Red_NoteBook";
		/// <summary>
		/// NIPPECRAFT A5 NoteBook Red PAGE RIGHT
		/// </summary>
		public const string NIPPECRAFT_A5_RED_NOTEPAD_RIGHT_PAGE   = "Io2 A5 Noteb-33.2.X.Y Right.png";
		/// <summary>
		/// NIPPECRAFT A5 NoteBook Red PAGE LEFT
		/// </summary>                                                                                    
		public const string NIPPECRAFT_A5_RED_NOTEPAD_LEFT_PAGE    = "Io2 A5 Noteb-33.2.X.Y Left.png";
		/// <summary>
		/// NIPPECRAFT A5 NoteBook Red PAGE RIGHT
		/// </summary>
		public const string NIPPECRAFT_A5_RED_NOTEPAD_109_127_PAGE = "Io2 A5 Noteb-33.2.X.109_127 Right.png";
		/// <summary>
		/// NIPPECRAFT A5 NoteBook Red PAGE LEFT
		/// </summary>                                                                                       
		public const string NIPPECRAFT_A5_RED_NOTEPAD_108_128_PAGE = "Io2 A5 Noteb-33.2.X.108_128 Left.png";

        /// <summary>
        /// NIPPECRAFT A5 NoteBook Green BOOK
        /// </summary>
        public const string NIPPECRAFT_A5_GREEN_NOTEPAD_BOOK = "33.2.6";
        /// <summary>
        /// NIPPECRAFT A5 NoteBook Green BOOK NAME
        /// </summary>
        public const string NIPPECRAFT_A5_GREEN_NOTEPAD_BOOK_NAME = "Nippecraft_A5_Green_NoteBook";
        /// <summary>
        /// NIPPECRAFT A5 NoteBook Green PAGE RIGHT
        /// </summary>
        public const string NIPPECRAFT_A5_GREEN_NOTEPAD_RIGHT_PAGE = "Io2 A5 Noteb-33.2.X.Y Right.png";
        /// <summary>
        /// NIPPECRAFT A5 NoteBook Green PAGE LEFT
        /// </summary>                                                                                    
        public const string NIPPECRAFT_A5_GREEN_NOTEPAD_LEFT_PAGE = "Io2 A5 Noteb-33.2.X.Y Left.png";
        /// <summary>
        /// NIPPECRAFT A5 NoteBook Green PAGE RIGHT
        /// </summary>
        public const string NIPPECRAFT_A5_GREEN_NOTEPAD_109_127_PAGE = "Io2 A5 Noteb-33.2.X.109_127 Right.png";
        /// <summary>
        /// NIPPECRAFT A5 NoteBook Green PAGE LEFT
        /// </summary>                                                                                       
        public const string NIPPECRAFT_A5_GREEN_NOTEPAD_108_128_PAGE = "Io2 A5 Noteb-33.2.X.108_128 Left.png";

        /// <summary>
        /// NIPPECRAFT A5 NoteBook Grey BOOK
        /// </summary>
        public const string NIPPECRAFT_A5_GREY_NOTEPAD_BOOK = "33.2.7";
        /// <summary>
        /// NIPPECRAFT A5 NoteBook Grey BOOK NAME
        /// </summary>
        public const string NIPPECRAFT_A5_GREY_NOTEPAD_BOOK_NAME = "Nippecraft_A5_Grey_NoteBook";
        /// <summary>
        /// NIPPECRAFT A5 NoteBook Grey PAGE RIGHT
        /// </summary>
        public const string NIPPECRAFT_A5_GREY_NOTEPAD_RIGHT_PAGE = "Io2 A5 Noteb-33.2.X.Y Right.png";
        /// <summary>
        /// NIPPECRAFT A5 NoteBook Grey PAGE LEFT
        /// </summary>                                                                                    
        public const string NIPPECRAFT_A5_GREY_NOTEPAD_LEFT_PAGE = "Io2 A5 Noteb-33.2.X.Y Left.png";
        /// <summary>
        /// NIPPECRAFT A5 NoteBook Grey PAGE RIGHT
        /// </summary>
        public const string NIPPECRAFT_A5_GREY_NOTEPAD_109_127_PAGE = "Io2 A5 Noteb-33.2.X.109_127 Right.png";
        /// <summary>
        /// NIPPECRAFT A5 NoteBook Grey PAGE LEFT
        /// </summary>                                                                                       
        public const string NIPPECRAFT_A5_GREY_NOTEPAD_108_128_PAGE = "Io2 A5 Noteb-33.2.X.108_128 Left.png";

        /// <summary>
        /// NIPPECRAFT LN NoteBook Red BOOK
        /// </summary>
        public const string NIPPECRAFT_LN_RED_NOTEPAD_BOOK = "33.2.8";
        /// <summary>
        /// NIPPECRAFT LN NoteBook Red BOOK NAME
        /// </summary>
        public const string NIPPECRAFT_LN_RED_NOTEPAD_BOOK_NAME = "Nippecraft_LN_Red_NoteBook";
        /// <summary>
        /// NIPPECRAFT LN NoteBook Red PAGE RIGHT
        /// </summary>
        public const string NIPPECRAFT_LN_RED_NOTEPAD_RIGHT_PAGE = "Io2 LN Noteb-33.2.X.Y Right.png";
        /// <summary>
        /// NIPPECRAFT LN NoteBook Red PAGE LEFT
        /// </summary>                                                                                    
        public const string NIPPECRAFT_LN_RED_NOTEPAD_LEFT_PAGE = "Io2 LN Noteb-33.2.X.Y Left.png";
        /// <summary>
        /// NIPPECRAFT LN NoteBook Red PAGE RIGHT
        /// </summary>
        public const string NIPPECRAFT_LN_RED_NOTEPAD_109_127_PAGE = "Io2 LN Noteb-33.2.X.109_127 Right.png";
        /// <summary>
        /// NIPPECRAFT LN NoteBook Red PAGE LEFT
        /// </summary>                                                                                       
        public const string NIPPECRAFT_LN_RED_NOTEPAD_108_128_PAGE = "Io2 LN Noteb-33.2.X.108_128 Left.png";

        /// <summary>
        /// NIPPECRAFT LN NoteBook Green BOOK
        /// </summary>
        public const string NIPPECRAFT_LN_GREEN_NOTEPAD_BOOK = "33.2.9";
        /// <summary>
        /// NIPPECRAFT LN NoteBook Green BOOK NAME
        /// </summary>
        public const string NIPPECRAFT_LN_GREEN_NOTEPAD_BOOK_NAME = "Nippecraft_LN_Green_NoteBook";
        /// <summary>
        /// NIPPECRAFT LN NoteBook Green PAGE RIGHT
        /// </summary>
        public const string NIPPECRAFT_LN_GREEN_NOTEPAD_RIGHT_PAGE = "Io2 LN Noteb-33.2.X.Y Right.png";
        /// <summary>
        /// NIPPECRAFT LN NoteBook Green PAGE LEFT
        /// </summary>                                                                                    
        public const string NIPPECRAFT_LN_GREEN_NOTEPAD_LEFT_PAGE = "Io2 LN Noteb-33.2.X.Y Left.png";
        /// <summary>
        /// NIPPECRAFT LN NoteBook Green PAGE RIGHT
        /// </summary>
        public const string NIPPECRAFT_LN_GREEN_NOTEPAD_109_127_PAGE = "Io2 LN Noteb-33.2.X.109_127 Right.png";
        /// <summary>
        /// NIPPECRAFT LN NoteBook Green PAGE LEFT
        /// </summary>                                                                                       
        public const string NIPPECRAFT_LN_GREEN_NOTEPAD_108_128_PAGE = "Io2 LN Noteb-33.2.X.108_128 Left.png";

        /// <summary>
        /// NIPPECRAFT LN NoteBook Grey BOOK
        /// </summary>
        public const string NIPPECRAFT_LN_GREY_NOTEPAD_BOOK = "33.2.10";
        /// <summary>
        /// NIPPECRAFT LN NoteBook Grey BOOK NAME
        /// </summary>
        public const string NIPPECRAFT_LN_GREY_NOTEPAD_BOOK_NAME = "Nippecraft_LN_Grey_NoteBook";
        /// <summary>
        /// NIPPECRAFT LN NoteBook Grey PAGE RIGHT
        /// </summary>
        public const string NIPPECRAFT_LN_GREY_NOTEPAD_RIGHT_PAGE = "Io2 LN Noteb-33.2.X.Y Right.png";
        /// <summary>
        /// NIPPECRAFT LN NoteBook Grey PAGE LEFT
        /// </summary>                                                                                    
        public const string NIPPECRAFT_LN_GREY_NOTEPAD_LEFT_PAGE = "Io2 LN Noteb-33.2.X.Y Left.png";
        /// <summary>
        /// NIPPECRAFT LN NoteBook Grey PAGE RIGHT
        /// </summary>
        public const string NIPPECRAFT_LN_GREY_NOTEPAD_109_127_PAGE = "Io2 LN Noteb-33.2.X.109_127 Right.png";
        /// <summary>
        /// NIPPECRAFT LN NoteBook Grey PAGE LEFT
        /// </summary>                                                                                       
        public const string NIPPECRAFT_LN_GREY_NOTEPAD_108_128_PAGE = "Io2 LN Noteb-33.2.X.108_128 Left.png";

        /// <summary>
        /// LT_REFILL_A4 BOOK
        /// </summary>
        public const string LT_REFILL_A4_BOOK = "33.0.7";
        /// <summary>
        /// LT_REFILL_A4 Name
        /// </summary>
        public const string LT_REFILL_A4_BOOK_NAME = "LT_Refill_A4_book";
        /// <summary>
        /// LT_REFILL_A4 Page
        /// </summary>
        public const string LT_REFILL_A4_PAGE = "IO2 Refill Page A4 33.0.7.14.png";
        
        /// <summary>
        /// LT_REFILL_LETTER BOOK
        /// </summary>
        public const string LT_REFILL_LETTER_BOOK = "33.0.7";
        /// <summary>
        /// LT_REFILL_LETTER Name
        /// </summary>
        public const string LT_REFILL_LETTER_BOOK_NAME = "LT_Refill_LETTER_book";
        /// <summary>
        /// LT_REFILL_LETTER Page
        /// </summary>
        public const string LT_REFILL_LETTER_PAGE = "IO2 Refill Page Letter 33.0.7.15.png";

        /// <summary>
        /// BLACK_AND_RED_A7 BOOK
        /// </summary>
        public const string BLACK_AND_RED_A7_BOOK = "33.0.7";
        /// <summary>
        /// BLACK_AND_RED_A7 Name
        /// </summary>
        public const string BLACK_AND_RED_A7_BOOK_NAME = "Black_And_Red_A7_book";
        /// <summary>
        /// BLACK_AND_RED_A7 Page
        /// </summary>
        public const string BLACK_AND_RED_A7_PAGE = "Black_And_Red_A7_33.0.7.9.png";

        /// <summary>
        /// BLACK_AND_RED_A4 BOOK
        /// </summary>
        public const string BLACK_AND_RED_A4_BOOK = "33.0.16";
        /// <summary>
        /// BLACK_AND_RED_A4 Name
        /// </summary>
        public const string BLACK_AND_RED_A4_BOOK_NAME = "Black_And_Red_A4_book";
        /// <summary>
        /// BLACK_AND_RED_A4 Page
        /// </summary>
        public const string BLACK_AND_RED_A4_PAGE = "Black_And_Red_A4_33.0.16.1-96.png";

		/// <summary>
		/// Collection of Books
		/// </summary>
		private ArrayList m_books;

		/// <summary>
		/// Array of Books
		/// </summary>
		[XmlArrayItem(ElementName="Book", IsNullable=true, Type=typeof(Book))] 
		[XmlArray]
		public Book[] Books
		{
			// Builds a fresh Book[] from the list on every read, so each caller, XmlSerializer
			// included, gets its own array. Storing into a slot of that array does not alter
			// m_books, but the Book objects inside it are the same instances the list holds. Null
			// entries added through Add pass through to the array, which the item attribute's
			// IsNullable=true writes as nil elements.
			get
			{
				// An empty list gives a zero-length array rather than null, so Books stays
				// non-null for a freshly constructed instance.
				return (Book[])m_books.ToArray(typeof(Book));
			}
			// Replaces the whole list with a new ArrayList built from the given array, so later
			// writes into the caller's array don't reach this object. Add calls made afterwards
			// append after the copied books. Passing null makes the ArrayList constructor throw
			// ArgumentNullException instead of clearing the list.
			set
			{
				// The copy is shallow: the Book references are shared with the source array, so
				// mutating a Book through either side is seen by both.
				m_books = new ArrayList(value); 
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BackgroundReferences"/> class.
		/// </summary>
		public BackgroundReferences()
		{
			// Ten is only a starting capacity, and ArrayList grows as needed; GetDefault adds 28
			// books, so the list grows past it. If a deserialized document has no Books element,
			// the setter is never called and this empty list remains, giving an empty Books array.
			m_books = new ArrayList(10);
		}

		/// <summary>
		/// Adds the specified book.
		/// </summary>
		/// <param name="b">The book.</param>
		public void Add(Book b)
		{
			// Appends with no check for null or duplicate ids. GetDefault relies on this: "48.0.2"
			// is added twice and "33.0.7" three times. The call order fixes each book's position
			// in Books.
			m_books.Add(b);
		}

        /// <summary>
        /// Builds the built-in catalog from scratch on every call and returns a new instance each
        /// time, so a caller can change the result without affecting later calls. Each book follows
        /// the same three steps in its own brace block. First it creates a Book from an id constant
        /// and a name constant. Then it assigns a PageRange array whose ranges each carry a
        /// BackgroundFiles array with entries numbered from 0. Finally it calls Add. The braces
        /// only scope the locals book and pageRanges so the next block can reuse those names.
        /// </summary>
        public static BackgroundReferences GetDefault()
        {
            // Nothing below reads back what was added, so the blocks are independent of one
            // another. Reordering them only changes the position of books in the returned Books
            // array.
            BackgroundReferences backgroundReferences = new BackgroundReferences();
            {
                // Book "48.0.1" has two ranges: a two-image range for pages 2 to 79 and a
                // six-image range for pages 80 to 127.
                Book book = new Book(HAMELIN_EASYBOOK, HAMELIN_EASYBOOK_NAME );
                {
                    // In the first range, entry 0 is the right-page image and entry 1 the left. In
                    // the second, the six entries run right-high, right-high, right-low,
                    // left-high, left-high, left-low. Pages 80 to 127 span 48 numbers, which is 8
                    // groups of the six entries.
                    PageRange[] pageRanges = 
                    { 
                        new PageRange( 2, 79 ){ BackgroundFiles = new BackgroundFile[] 
                        { 
                            new BackgroundFile( 0, HAMELIN_EASYBOOK_NOTE_RIGHT ),
                            new BackgroundFile( 1, HAMELIN_EASYBOOK_NOTE_LEFT ) } }, 
                        new PageRange( 80, 127 ){ BackgroundFiles = new BackgroundFile[] 
                        { 
                            new BackgroundFile( 0, HAMELIN_EASYBOOK_CALENDAR_RIGHT_HIGH ),
                            new BackgroundFile( 1, HAMELIN_EASYBOOK_CALENDAR_RIGHT_HIGH ),
                            new BackgroundFile( 2, HAMELIN_EASYBOOK_CALENDAR_RIGHT_LOW ),
                            new BackgroundFile( 3, HAMELIN_EASYBOOK_CALENDAR_LEFT_HIGH ),
                            new BackgroundFile( 4, HAMELIN_EASYBOOK_CALENDAR_LEFT_HIGH ),
                            new BackgroundFile( 5, HAMELIN_EASYBOOK_CALENDAR_LEFT_LOW ) } }
                    };
                    // PageRanges is assigned only after the whole array is built. Here the two
                    // ranges are in ascending order and neither overlaps the other.
                    book.PageRanges = pageRanges;
                }
                // Added first, so it is Books[0] in the returned catalog.
                backgroundReferences.Add( book );
            }

            {
                // Book "33.0.13" has one range from 0 to 120, with the right image at entry 0 and
                // the left at entry 1.
                Book book = new Book( HAMELIN_OXFORD_B7_BOOK, HAMELIN_OXFORD_B7_BOOK_NAME );
                {
                    // The range starts at 0 rather than the 2 used by "48.0.1"; the numbers go
                    // straight into PageRange with no adjustment in this method.
                    PageRange[] pageRanges = { new PageRange( 0, 120 ){ BackgroundFiles = new BackgroundFile[] 
                    { 
                        new BackgroundFile( 0, HAMELIN_OXFORD_B7_RIGHT ),
                        new BackgroundFile( 1, HAMELIN_OXFORD_B7_LEFT ) } } };
                    book.PageRanges = pageRanges;
                }
                backgroundReferences.Add( book );
            }
            {
                // Book "33.0.12" has the same layout as "33.0.13" over a range from 0 to 96, right
                // image first.
                Book book = new Book( HAMELIN_OXFORD_A5_BOOK, HAMELIN_OXFORD_A5_BOOK_NAME );
                {
                    PageRange[] pageRanges = { new PageRange( 0, 96 ){ BackgroundFiles = new BackgroundFile[] 
                    { 
                        new BackgroundFile( 0, HAMELIN_OXFORD_A5_RIGHT ),
                        new BackgroundFile( 1, HAMELIN_OXFORD_A5_LEFT ) } } };
                    book.PageRanges = pageRanges;
                }
                backgroundReferences.Add( book );
            }

            {
                // Book "48.0.2" has the same id as the four-form book added further down, so the
                // result holds two books with "48.0.2". They differ by name and by page ranges: 0
                // here, 1 to 4 there.
                Book book = new Book(POST_IT_BOOK, POST_IT_BOOK_NAME );
                {
                    // A 0-to-0 range with one entry gives this book a single page number and a
                    // single image.
                    PageRange[] pageRanges = { new PageRange( 0, 0 ){ BackgroundFiles = new BackgroundFile[] 
                    { new BackgroundFile(0, POST_IT_PAGE ) } } };
                    book.PageRanges = pageRanges;
                }
                backgroundReferences.Add( book );
            }

			{
				// Book "48.0.12" covers pages 4 to 159 with the right image at entry 0 and the
				// left at entry 1.
				Book book = new Book(MEAD_06396_BOOK, MEAD_06396_BOOK_NAME );
				{
					PageRange[] pageRanges = { new PageRange( 4, 159 ){ BackgroundFiles = new BackgroundFile[] 
					{ 
						new BackgroundFile(0, MEAD_06396_RIGHT_PAGE),
                        new BackgroundFile(1, MEAD_06396_LEFT_PAGE) } } };
					book.PageRanges = pageRanges;
				}
				backgroundReferences.Add( book );
			}

			{
				// Book "48.0.13" covers pages 7 to 129. The range has only one entry, so every
				// page in it is given the same image.
				Book book = new Book(MEAD_06482_BOOK, MEAD_06482_BOOK_NAME );
				{
					PageRange[] pageRanges = { new PageRange( 7, 129 ){ BackgroundFiles = new BackgroundFile[] 
					{ new BackgroundFile(0, MEAD_06482_PAGE ) } } };
					book.PageRanges = pageRanges;
				}
				backgroundReferences.Add( book );
			}

			{
				// Book "48.0.11" has two ranges: 4 to 141 with the main right/left pair, and 144
				// to 191 with a second pair. Pages 142 and 143 fall in neither range, so the
				// catalog defines no image for them.
				Book book = new Book(MEAD_06480_BOOK, MEAD_06480_BOOK_NAME );
				{
					PageRange[] pageRanges = { new PageRange( 4, 141 ){ BackgroundFiles = new BackgroundFile[] 
					{ 
						new BackgroundFile(0, MEAD_06480_RIGHT_PAGE),
						new BackgroundFile(1, MEAD_06480_LEFT_PAGE) } } ,
                                               new PageRange( 144, 191 ){ BackgroundFiles = new BackgroundFile[] 
					{ 
						new BackgroundFile(0, MEAD_06480_TODO_RIGHT_PAGE),
						new BackgroundFile(1, MEAD_06480_TODO_LEFT_PAGE) } }};
                    book.PageRanges = pageRanges;
                }
                backgroundReferences.Add( book );
            }

            {
                // Book "48.0.0" uses string literals that equal this book's right, left and to-do
                // page constants. Renaming those constants leaves this entry unchanged.
                Book book = new Book(MEAD_06400_BOOK, MEAD_06400_BOOK_NAME );
                {
                    // The 11-to-67 range carries two entries and the 144-to-176 range carries one.
                    // Pages 68 through 143 are in neither range.
                    PageRange[] pageRanges = { new PageRange( 11, 67 ){ BackgroundFiles = new BackgroundFile[] 
                    { 
                        new BackgroundFile(0, "Mead 06400 Right page DBI.png" ),
                        new BackgroundFile(1, "Mead 06400 Left page DBI.png" ) } },
                        new PageRange( 144, 176 ){ BackgroundFiles = new BackgroundFile[]
                        {
                            new BackgroundFile(0, "Mead 06400 Apttodo DBI.png" )
                        }}};
                    book.PageRanges = pageRanges;
                }
                backgroundReferences.Add( book );
            }

			{
				// Book "48.0.6" reuses the "48.0.0" images; its own constants hold the same file
				// names, but literals are written here. It has three ranges: 11-52 and 54-139
				// share one right/left pair, and 144-215 has the single to-do image.
				Book book = new Book(MEAD_06398_REFILL_BOOK, MEAD_06398_REFILL_BOOK_NAME );
				{
					// Page 53 and pages 140 to 143 lie outside every range of this book. Merging
					// the first two ranges into one 11-to-139 range would bring page 53 into the
					// catalog.
					PageRange[] pageRanges = { new PageRange( 11, 52 ){ BackgroundFiles = new BackgroundFile[] 
					{ 
						new BackgroundFile(0, "Mead 06400 Right page DBI.png" ),
						new BackgroundFile(1, "Mead 06400 Left page DBI.png" ) } } ,
											   new PageRange( 54, 139 ){ BackgroundFiles = new BackgroundFile[] 
					{ 
						new BackgroundFile(0, "Mead 06400 Right page DBI.png" ),
						new BackgroundFile(1, "Mead 06400 Left page DBI.png" ) } } ,
												   new PageRange( 144, 215 ){ BackgroundFiles = new BackgroundFile[]
					{
						new BackgroundFile(0, "Mead 06400 Apttodo DBI.png" )
					}}};
					book.PageRanges = pageRanges;
				}
				backgroundReferences.Add( book );
			}

			{
				// Book "48.0.16" covers pages 1 to 96 with the right image at entry 0 and the left
				// at entry 1.
				Book book = new Book(BLACK_AND_RED_1_BOOK, BLACK_AND_RED_1_BOOK_NAME );
				{
					PageRange[] pageRanges = { new PageRange( 1, 96){ BackgroundFiles = new BackgroundFile[] 
					{ 
						new BackgroundFile(0, BLACK_AND_RED_1_RIGHT_PAGE),
						new BackgroundFile(1, BLACK_AND_RED_1_LEFT_PAGE) } } };
					book.PageRanges = pageRanges;
				}
				backgroundReferences.Add( book );
			}

            {
                // Book "48.0.2", sharing its id with the single-page book above, has four one-page
                // ranges for pages 1 to 4. Each range holds one image at entry 0.
                Book book = new Book(FRANKLIN_COVEY_ISCRIBE_EMAIL_FORM_BOOK, FRANKLIN_COVEY_ISCRIBE_EMAIL_FORM_BOOK_NAME);
                {
                    // Because every range covers exactly one page, each page gets its own form
                    // image: email on page 1, blank on 2, lined on 3 and graph on 4.
                    PageRange[] pageRanges =
                    { 
                        new PageRange( 1, 1 ) // FRANKLIN_COVEY_ISCRIBE_EMAIL_FORM_PAGE
						{ 
							// The trailing comments on the PageRange lines name the constant each
							// range uses.
							BackgroundFiles = new BackgroundFile[] 
							{ (new BackgroundFile( 0, FRANKLIN_COVEY_ISCRIBE_EMAIL_FORM_PAGE ))}
						},
                        new PageRange( 2, 2 ) // FRANKLIN_COVEY_ISCRIBE_BLANK_FORM_PAGE
						{ 
							BackgroundFiles = new BackgroundFile[] 
						{ (new BackgroundFile( 0, FRANKLIN_COVEY_ISCRIBE_BLANK_FORM_PAGE ))}
						},
                        new PageRange( 3, 3 ) // FRANKLIN_COVEY_ISCRIBE_LINED_FORM_PAGE
						{ 
							BackgroundFiles = new BackgroundFile[] 
						{ (new BackgroundFile( 0, FRANKLIN_COVEY_ISCRIBE_LINED_FORM_PAGE ))}
						},
                        new PageRange( 4, 4 ) // FRANKLIN_COVEY_ISCRIBE_GRAPH_FORM_PAGE
						{ 
							BackgroundFiles = new BackgroundFile[] 
						{ (new BackgroundFile( 0, FRANKLIN_COVEY_ISCRIBE_GRAPH_FORM_PAGE ))}
						}
					};
                    book.PageRanges = pageRanges;
                }
                backgroundReferences.Add( book );
            }

			{
				// Book "48.0.7" covers pages 3 to 14. It puts the "-LH" image at entry 0 and the
				// "-RH" image at entry 1, the reverse of the right-first order the "48.0.1" and
				// "48.0.12" books use.
				Book book = new Book(FILOFAX_DIGITAL_NOTEPAD_SAMPLE_PACK_BOOK, FILOFAX_DIGITAL_NOTEPAD_SAMPLE_PACK_BOOK_NAME);
				{
					PageRange[] pageRanges =
					{ 
						new PageRange( 3, 14 ) 
						{ 
							// These literals equal the values of this book's LEFT_PAGE and
							// RIGHT_PAGE constants.
							BackgroundFiles = new BackgroundFile[]
							{
							 new BackgroundFile(0, "FilofaxNPad-LH.jpg"),
							 new BackgroundFile(1, "FilofaxNPad-RH.jpg")
							}
						}
					};
					book.PageRanges = pageRanges;
				}
				backgroundReferences.Add( book );
			}

			{
				// Book "48.0.14" uses the same two images in the same left-first order as
				// "48.0.7", over a wider range, pages 3 to 47.
				Book book = new Book(FILOFAX_DIGITAL_NOTEPAD_BOOK, FILOFAX_DIGITAL_NOTEPAD_BOOK_NAME);
				{
					PageRange[] pageRanges =
					{ 
						new PageRange( 3, 47 ) 
						{ 
							// The literals equal the 48.0.14 left and right page constants, which
							// in turn equal those of 48.0.7.
							BackgroundFiles = new BackgroundFile[]
							{
							 new BackgroundFile(0, "FilofaxNPad-LH.jpg"),
							 new BackgroundFile(1, "FilofaxNPad-RH.jpg")
							}
						}
					};
					book.PageRanges = pageRanges;
				}
				backgroundReferences.Add( book );
			}

			{
				// Book "33.1.8" covers pages 0 to 118 with the left image at entry 0 and the right
				// at entry 1. The same order is used for "33.1.7" and "33.1.6".
				Book book = new Book(NIPPECRAFT_NOTEBOOK_A_BOOK, NIPPECRAFT_NOTEBOOK_A_BOOK_NAME );
				{
					PageRange[] pageRanges = { new PageRange( 0, 118){ BackgroundFiles = new BackgroundFile[] 
					{ 
						new BackgroundFile(0, NIPPECRAFT_NOTEBOOK_A_LEFT_PAGE ),
						new BackgroundFile(1, NIPPECRAFT_NOTEBOOK_A_RIGHT_PAGE) } } };
					book.PageRanges = pageRanges;
				}
				backgroundReferences.Add( book );
			}

			{
				// Book "33.1.7" matches "33.1.8" except for its id and name; its page constants
				// hold the same file names.
				Book book = new Book(NIPPECRAFT_NOTEBOOK_B_BOOK, NIPPECRAFT_NOTEBOOK_B_BOOK_NAME );
				{
					PageRange[] pageRanges = { new PageRange( 0, 118){ BackgroundFiles = new BackgroundFile[] 
					{ 
						new BackgroundFile(0, NIPPECRAFT_NOTEBOOK_B_LEFT_PAGE ),
						new BackgroundFile(1, NIPPECRAFT_NOTEBOOK_B_RIGHT_PAGE) } } };
					book.PageRanges = pageRanges;
				}
				backgroundReferences.Add( book );
			}

			{
				// Book "33.1.6" again matches "33.1.8" except for its id and name.
				Book book = new Book(NIPPECRAFT_NOTEBOOK_C_BOOK, NIPPECRAFT_NOTEBOOK_C_BOOK_NAME );
				{
					PageRange[] pageRanges = { new PageRange( 0, 118){ BackgroundFiles = new BackgroundFile[] 
					{ 
						new BackgroundFile(0, NIPPECRAFT_NOTEBOOK_C_LEFT_PAGE),
						new BackgroundFile(1, NIPPECRAFT_NOTEBOOK_C_RIGHT_PAGE) } } };
					book.PageRanges = pageRanges;
				}
				backgroundReferences.Add( book );
			}

			{
				// Book "33.1.4" uses one image for all pages 0 to 127.
				Book book = new Book(NIPPECRAFT_NOTEPAD_BOOK, NIPPECRAFT_NOTEPAD_BOOK_NAME );
				{
					// The only entry is index 0, so no page in this range has an alternate image.
					PageRange[] pageRanges = { new PageRange( 0, 127){ BackgroundFiles = new BackgroundFile[] 
					{ new BackgroundFile(0, NIPPECRAFT_NOTEPAD_PAGE) } } };
					book.PageRanges = pageRanges;
				}
				backgroundReferences.Add( book );
			}

            {
                // Book "33.0.15" covers pages 1 to 176 with the right image at entry 0 and the
                // left at entry 1.
                Book book = new Book(HAMELIN_EASYBOOK_A4_BOOK, HAMELIN_EASYBOOK_A4_BOOK_NAME );
                {
                    PageRange[] pageRanges = { new PageRange( 1, 176){ BackgroundFiles = new BackgroundFile[] 
                    { 
                        new BackgroundFile( 0, HAMELIN_EASYBOOK_A4_RIGHT_PAGE  ),
                        new BackgroundFile( 1, HAMELIN_EASYBOOK_A4_LEFT_PAGE ) } } };
                    book.PageRanges = pageRanges;
                }
                backgroundReferences.Add( book );
            }

			{
				// Book "33.2.4" has four back-to-back ranges that together cover pages 5 to 128
				// without a gap. Pages 108, 109, 127 and 128 get dedicated images whose file names
				// carry those numbers.
				Book book = new Book(NIPPECRAFT_A5_RED_NOTEPAD_BOOK, NIPPECRAFT_A5_RED_NOTEPAD_BOOK_NAME );
				{
					// In 5-107 the right image is entry 0, while in 110-126 the order flips and
					// the left image comes first. In 108-109 the file named for 108 is entry 0,
					// and in 127-128 the file named for 127 is entry 0. Each two-page range
					// therefore lists first the image named for its own first page. The five
					// blocks below repeat this layout with their own constants.
					PageRange []pageRanges = new PageRange[]{
						new PageRange( 5, 107 ){BackgroundFiles = new BackgroundFile[]{ new BackgroundFile( 0, NIPPECRAFT_A5_RED_NOTEPAD_RIGHT_PAGE  ), 
																							new BackgroundFile( 1, NIPPECRAFT_A5_RED_NOTEPAD_LEFT_PAGE ) }},
						new PageRange( 108, 109 ){BackgroundFiles = new BackgroundFile[]{ new BackgroundFile( 0, NIPPECRAFT_A5_RED_NOTEPAD_108_128_PAGE ), 
																							new BackgroundFile( 1, NIPPECRAFT_A5_RED_NOTEPAD_109_127_PAGE  ) }},
						new PageRange( 110, 126 ){BackgroundFiles = new BackgroundFile[]{ new BackgroundFile( 0, NIPPECRAFT_A5_RED_NOTEPAD_LEFT_PAGE  ), 
																							new BackgroundFile( 1, NIPPECRAFT_A5_RED_NOTEPAD_RIGHT_PAGE ) }},
						new PageRange( 127, 128 ){BackgroundFiles = new BackgroundFile[]{ new BackgroundFile( 0, NIPPECRAFT_A5_RED_NOTEPAD_109_127_PAGE  ), 
																							new BackgroundFile( 1, NIPPECRAFT_A5_RED_NOTEPAD_108_128_PAGE ) }}};
                    // Assigned after all four ranges are built, in ascending page order.
                    book.PageRanges = pageRanges;
                }
                backgroundReferences.Add( book );
            }
            {
                // Book "33.2.6" uses the same ranges and entry order as "33.2.4". Its constants
                // point at the same A5 file names, so only the id and name differ.
                Book book = new Book(NIPPECRAFT_A5_GREEN_NOTEPAD_BOOK, NIPPECRAFT_A5_GREEN_NOTEPAD_BOOK_NAME );
                {
                    PageRange []pageRanges = new PageRange[]{
                            new PageRange( 5, 107 ){BackgroundFiles = new BackgroundFile[]{ new BackgroundFile( 0, NIPPECRAFT_A5_GREEN_NOTEPAD_RIGHT_PAGE  ), 
                                                                                            new BackgroundFile( 1, NIPPECRAFT_A5_GREEN_NOTEPAD_LEFT_PAGE ) }},
                            new PageRange( 108, 109 ){BackgroundFiles = new BackgroundFile[]{ new BackgroundFile( 0, NIPPECRAFT_A5_GREEN_NOTEPAD_108_128_PAGE ), 
                                                                                            new BackgroundFile( 1, NIPPECRAFT_A5_GREEN_NOTEPAD_109_127_PAGE  ) }},
                            new PageRange( 110, 126 ){BackgroundFiles = new BackgroundFile[]{ new BackgroundFile( 0, NIPPECRAFT_A5_GREEN_NOTEPAD_LEFT_PAGE  ), 
                                                                                            new BackgroundFile( 1, NIPPECRAFT_A5_GREEN_NOTEPAD_RIGHT_PAGE ) }},
                            new PageRange( 127, 128 ){BackgroundFiles = new BackgroundFile[]{ new BackgroundFile( 0, NIPPECRAFT_A5_GREEN_NOTEPAD_109_127_PAGE  ), 
                                                                                            new BackgroundFile( 1, NIPPECRAFT_A5_GREEN_NOTEPAD_108_128_PAGE ) }}};
                    book.PageRanges = pageRanges;
                }
                backgroundReferences.Add( book );
            }
            {
                // Book "33.2.7" matches "33.2.4" and "33.2.6" except for its id and name.
                Book book = new Book(NIPPECRAFT_A5_GREY_NOTEPAD_BOOK, NIPPECRAFT_A5_GREY_NOTEPAD_BOOK_NAME );
                {
                    PageRange []pageRanges = new PageRange[]{
                            new PageRange( 5, 107 ){BackgroundFiles = new BackgroundFile[]{ new BackgroundFile( 0, NIPPECRAFT_A5_GREY_NOTEPAD_RIGHT_PAGE  ), 
                                                                                            new BackgroundFile( 1, NIPPECRAFT_A5_GREY_NOTEPAD_LEFT_PAGE ) }},
                            new PageRange( 108, 109 ){BackgroundFiles = new BackgroundFile[]{ new BackgroundFile( 0, NIPPECRAFT_A5_GREY_NOTEPAD_108_128_PAGE ), 
                                                                                            new BackgroundFile( 1, NIPPECRAFT_A5_GREY_NOTEPAD_109_127_PAGE  ) }},
                            new PageRange( 110, 126 ){BackgroundFiles = new BackgroundFile[]{ new BackgroundFile( 0, NIPPECRAFT_A5_GREY_NOTEPAD_LEFT_PAGE  ), 
                                                                                            new BackgroundFile( 1, NIPPECRAFT_A5_GREY_NOTEPAD_RIGHT_PAGE ) }},
                            new PageRange( 127, 128 ){BackgroundFiles = new BackgroundFile[]{ new BackgroundFile( 0, NIPPECRAFT_A5_GREY_NOTEPAD_109_127_PAGE  ), 
                                                                                            new BackgroundFile( 1, NIPPECRAFT_A5_GREY_NOTEPAD_108_128_PAGE ) }}};
                    book.PageRanges = pageRanges;
                }
                backgroundReferences.Add( book );
            }

            {
                // Book "33.2.8" uses the same four-range layout as the A5 books, but its constants
                // name the LN image files.
                Book book = new Book(NIPPECRAFT_LN_RED_NOTEPAD_BOOK, NIPPECRAFT_LN_RED_NOTEPAD_BOOK_NAME );
                {
                    PageRange []pageRanges = new PageRange[]{
                            new PageRange( 5, 107 ){BackgroundFiles = new BackgroundFile[]{ new BackgroundFile( 0, NIPPECRAFT_LN_RED_NOTEPAD_RIGHT_PAGE  ), 
                                                                                            new BackgroundFile( 1, NIPPECRAFT_LN_RED_NOTEPAD_LEFT_PAGE ) }},
                            new PageRange( 108, 109 ){BackgroundFiles = new BackgroundFile[]{ new BackgroundFile( 0, NIPPECRAFT_LN_RED_NOTEPAD_108_128_PAGE ), 
                                                                                            new BackgroundFile( 1, NIPPECRAFT_LN_RED_NOTEPAD_109_127_PAGE  ) }},
                            new PageRange( 110, 126 ){BackgroundFiles = new BackgroundFile[]{ new BackgroundFile( 0, NIPPECRAFT_LN_RED_NOTEPAD_LEFT_PAGE  ), 
                                                                                            new BackgroundFile( 1, NIPPECRAFT_LN_RED_NOTEPAD_RIGHT_PAGE ) }},
                            new PageRange( 127, 128 ){BackgroundFiles = new BackgroundFile[]{ new BackgroundFile( 0, NIPPECRAFT_LN_RED_NOTEPAD_109_127_PAGE  ), 
                                                                                            new BackgroundFile( 1, NIPPECRAFT_LN_RED_NOTEPAD_108_128_PAGE ) }}};
                    book.PageRanges = pageRanges;
                }
                backgroundReferences.Add( book );
            }
            {
                // Book "33.2.9" matches "33.2.8" except for its id and name.
                Book book = new Book(NIPPECRAFT_LN_GREEN_NOTEPAD_BOOK, NIPPECRAFT_LN_GREEN_NOTEPAD_BOOK_NAME );
                {
                    PageRange []pageRanges = new PageRange[]{
							new PageRange( 5, 107 ){BackgroundFiles = new BackgroundFile[]{ new BackgroundFile( 0, NIPPECRAFT_LN_GREEN_NOTEPAD_RIGHT_PAGE  ), 
                                                                                            new BackgroundFile( 1, NIPPECRAFT_LN_GREEN_NOTEPAD_LEFT_PAGE ) }},
                            new PageRange( 108, 109 ){BackgroundFiles = new BackgroundFile[]{ new BackgroundFile( 0, NIPPECRAFT_LN_GREEN_NOTEPAD_108_128_PAGE ), 
                                                                                            new BackgroundFile( 1, NIPPECRAFT_LN_GREEN_NOTEPAD_109_127_PAGE  ) }},
                            new PageRange( 110, 126 ){BackgroundFiles = new BackgroundFile[]{ new BackgroundFile( 0, NIPPECRAFT_LN_GREEN_NOTEPAD_LEFT_PAGE  ), 
                                                                                            new BackgroundFile( 1, NIPPECRAFT_LN_GREEN_NOTEPAD_RIGHT_PAGE ) }},
                            new PageRange( 127, 128 ){BackgroundFiles = new BackgroundFile[]{ new BackgroundFile( 0, NIPPECRAFT_LN_GREEN_NOTEPAD_109_127_PAGE  ), 
                                                                                            new BackgroundFile( 1, NIPPECRAFT_LN_GREEN_NOTEPAD_108_128_PAGE ) }}};
                    book.PageRanges = pageRanges;
                }
                backgroundReferences.Add( book );
            }
            {
                // Book "33.2.10" matches "33.2.8" and "33.2.9" except for its id and name.
                Book book = new Book(NIPPECRAFT_LN_GREY_NOTEPAD_BOOK, NIPPECRAFT_LN_GREY_NOTEPAD_BOOK_NAME );
                {
                    PageRange []pageRanges = new PageRange[]{
							new PageRange( 5, 107 ){BackgroundFiles = new BackgroundFile[]{ new BackgroundFile( 0, NIPPECRAFT_LN_GREY_NOTEPAD_RIGHT_PAGE  ), 
                                                                                            new BackgroundFile( 1, NIPPECRAFT_LN_GREY_NOTEPAD_LEFT_PAGE ) }},
                            new PageRange( 108, 109 ){BackgroundFiles = new BackgroundFile[]{ new BackgroundFile( 0, NIPPECRAFT_LN_GREY_NOTEPAD_108_128_PAGE ), 
                                                                                            new BackgroundFile( 1, NIPPECRAFT_LN_GREY_NOTEPAD_109_127_PAGE  ) }},
                            new PageRange( 110, 126 ){BackgroundFiles = new BackgroundFile[]{ new BackgroundFile( 0, NIPPECRAFT_LN_GREY_NOTEPAD_LEFT_PAGE  ), 
                                                                                            new BackgroundFile( 1, NIPPECRAFT_LN_GREY_NOTEPAD_RIGHT_PAGE ) }},
                            new PageRange( 127, 128 ){BackgroundFiles = new BackgroundFile[]{ new BackgroundFile( 0, NIPPECRAFT_LN_GREY_NOTEPAD_109_127_PAGE  ), 
                                                                                            new BackgroundFile( 1, NIPPECRAFT_LN_GREY_NOTEPAD_108_128_PAGE ) }}};
                    book.PageRanges = pageRanges;
                }
                backgroundReferences.Add( book );
            }

            {
                // Book "33.0.7" is one of three books that share this id. Each of the three has a
                // single one-page range, on pages 14, 15 and 9 respectively, so they share an id
                // but never a page number.
                Book book = new Book(LT_REFILL_A4_BOOK, LT_REFILL_A4_BOOK_NAME);
                {
                    // The range is 14 to 14, and the image constant's file name ends in ".14".
                    PageRange[] pageRanges =
                    { 
                        new PageRange( 14, 14 ) 
						{ 
							BackgroundFiles = new BackgroundFile[] 
							{ new BackgroundFile( 0, LT_REFILL_A4_PAGE ) }
						}
					};
                    book.PageRanges = pageRanges;
                }
                backgroundReferences.Add( book );
            }

            {
                // The second "33.0.7" book covers page 15 only; its file name ends in ".15".
                Book book = new Book(LT_REFILL_LETTER_BOOK, LT_REFILL_LETTER_BOOK_NAME);
                {
                    PageRange[] pageRanges =
                    { 
                        new PageRange( 15, 15 ) 
						{ 
							BackgroundFiles = new BackgroundFile[] 
							{ new BackgroundFile( 0, LT_REFILL_LETTER_PAGE ) }
						}
					};
                    book.PageRanges = pageRanges;
                }
                backgroundReferences.Add( book );
            }

            {
                // The third "33.0.7" book covers page 9 only.
                Book book = new Book(BLACK_AND_RED_A7_BOOK, BLACK_AND_RED_A7_BOOK_NAME);
                {
                    PageRange[] pageRanges =
                    { 
                        new PageRange( 9, 9 ) 
						{ 
							BackgroundFiles = new BackgroundFile[] 
							{ new BackgroundFile( 0, BLACK_AND_RED_A7_PAGE ) }
						}
					};
                    book.PageRanges = pageRanges;
                }
                backgroundReferences.Add( book );
            }

            {
                // Book "33.0.16" uses one image for pages 1 to 96, whereas "48.0.16" uses a
                // right/left pair over the same page numbers.
                Book book = new Book(BLACK_AND_RED_A4_BOOK, BLACK_AND_RED_A4_BOOK_NAME );
                {
                    PageRange[] pageRanges = { new PageRange( 1, 96)
                    { 
                        // A single entry, so every page from 1 to 96 is given the same image.
                        BackgroundFiles = new BackgroundFile[] 
						{ new BackgroundFile( 0, BLACK_AND_RED_A4_PAGE )
						}
					} 
				};
                    book.PageRanges = pageRanges;
                }
                backgroundReferences.Add( book );
            }

            // Returns the 28 books in the order they were added. Nothing here writes the catalog
            // out; the caller decides whether to persist it with XmlSerializer.
            return backgroundReferences;
        }
	}
}
