using System.Collections;

namespace Calbelia.Pen.Ink.HandwrittenData.Constants
{
	/// <summary>
	/// Groups page category and service identifiers; instances carry no state.
	/// </summary>
	public class Page
	{
		public Page()
		{
		}

		/// <summary>
		/// Predefined page categories
		/// </summary>
		public class Category
		{
		  /// <summary>
		  /// Standard plain Evmetix paper.
		  /// </summary>
		  public const string EvmetixNotepad = "evmetix::notepad";
    
      /// <summary>
      /// Identifier for data that does not correspond to any known Evmetix or Calbelia paper category.
      /// </summary>
      public const string EvmetixUnknown = "evmetix::unknown";
    
      /// <summary>
      /// Evmetix note.
      /// </summary>
      public const string EvmetixNote = "evmetix::note";

			/// <summary>
			/// Customized form
			/// </summary>
			public const string CalbeliaForm = "calbelia::form";
		}

		/// <summary>
		/// Predefined page services
		/// </summary>
		/// <seealso cref="Evmetix.Activities"/>
		public class Service
		{
			public const string EvmetixEmail = "evmetix::e-mail";
			public const string EvmetixTask = "evmetix::task";
			public const string EvmetixCalendar = "evmetix::calendar";
			/// <summary>
			/// EvmetixNote, CalbeliaForm and EvmetixUnknown appear both as a category and as a service
			/// with the same string.
			/// </summary>
			public const string EvmetixNote = "evmetix::note";
			public const string EvmetixWord = "evmetix::word";
			public const string EvmetixPresentation = "evmetix::presentation";
			public const string EvmetixDrawing = "evmetix::drawing";
			public const string EvmetixCustom = "evmetix::custom";
			public const string _3mPostIt = "3m::notes";
			public const string CalbeliaTraining = "calbelia::training";
			public const string CalbeliaForm = "calbelia::form";

      /// <summary>
      /// Identifier for not yet identified services
      /// </summary>
      public const string EvmetixUnknown = "evmetix::unknown";

      /// <summary>
      /// Identifier for service not yet set in handwritten data but known to exist in another structure. 
      /// </summary>
      public const string EvmetixNone = "evmetix::none";

      /// <summary>
      /// Identifier for the service associated with new logical book .
      /// </summary>
      public const string EvmetixNewBook = "evmetix::newbook";

			/// <remarks>
			/// Not yet supported in the SDK.
			/// </remarks>
			public static Hashtable Activities
			{
				get
				{
					// A new table is built on every read, so callers may change it freely;
					// Hashtable.Add throws on a duplicate key, so each service string must stay
					// unique.
					Hashtable item = new Hashtable();
					item.Add(EvmetixEmail, ActivityType.EMail);
					item.Add(EvmetixTask, ActivityType.ToDo);
					item.Add(EvmetixCalendar, ActivityType.Calendar);
					item.Add(EvmetixNote, ActivityType.Note);
					// Word, presentation and drawing services have no activity of their own and
					// map to None.
					item.Add(EvmetixWord, ActivityType.None);
					item.Add(EvmetixPresentation, ActivityType.None);
					item.Add(EvmetixDrawing, ActivityType.None);
					item.Add(EvmetixCustom, ActivityType.Custom);
					item.Add(_3mPostIt, ActivityType.PostIt);
					item.Add(CalbeliaTraining, ActivityType.Training);
          item.Add(CalbeliaForm, ActivityType.Form);
          // The placeholder services map to None so that a lookup on them never returns null.
          item.Add(EvmetixUnknown, ActivityType.None);
          item.Add(EvmetixNone, ActivityType.None);
          item.Add(EvmetixNewBook, ActivityType.None);
					return item;
				}
			}
		}
	}
}
