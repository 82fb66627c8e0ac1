/*
 * Lists the ActivityType values in one array through the static Values property. Each read builds
 * a fresh ten-element array, so a caller may reorder or overwrite its copy without affecting later
 * reads.
 */
namespace Calbelia.Pen.Ink.HandwrittenData
{
  /// <seealso cref="ActivityType"/>
	public class Activities
	{
		public static ActivityType[] Values
		{
			get
			{
        return new ActivityType [] {  ActivityType.Calendar,
                                      ActivityType.Drawing,  
                                      ActivityType.EMail,  
                                      ActivityType.None,
                                      ActivityType.Note,
                                      ActivityType.PostIt,  
                                      ActivityType.ToDo,  
                                      ActivityType.Form, 
                                      ActivityType.Training,
                                      ActivityType.Custom
                                   };

			}
		}
	}
}
