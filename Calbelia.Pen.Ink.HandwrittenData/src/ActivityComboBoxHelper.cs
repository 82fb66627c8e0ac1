namespace Calbelia.Pen.Ink.HandwrittenData
{
  using System.Windows.Forms;
  using Calbelia.UI.Extensions;

  /// <summary>
  /// Extends the <see cref="ComboBoxHelper"/> to fill it with an array of <see cref="ActivityType"/>.
  /// </summary>
  public class ActivityComboBoxHelper : ComboBoxHelper
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ActivityComboBoxHelper"/> class
    /// for helping a <see cref="ComboBox"/>.
    /// </summary>
    /// <param name="combobox">A <see cref="ComboBox"/> whose the content can be managed by this helper.</param>
    public ActivityComboBoxHelper(ComboBox combobox)
      : base(combobox)
    {
    }

    /// <summary>
    /// Fills the combo with the activities, converting values using <b>activity Id</b>.
    /// </summary>
    /// <param name="activities">An array of <see cref="ActivityType"/>.</param>
    public override void Fill(uint[] activities)
    {
      // Old items are removed first, so calling Fill twice never doubles the list.
      m_comboBox.Items.Clear();

      // Fills the combobox with the activities.
      foreach (uint activityAsUint in activities)
      {
        // A value with no case below is still added, labelled with its enum name.
        ActivityType activity = (ActivityType)activityAsUint;
        string status = string.Empty;

        switch (activity)
        {
          case ActivityType.None:
            status = Resources.Manager.GetString("ActivityNone");
            break;

          case ActivityType.EMail:
            status = Resources.Manager.GetString("ActivityEMail");
            break;

          case ActivityType.Note:
            status = Resources.Manager.GetString("ActivityNote");
            break;

          case ActivityType.ToDo:
            status = Resources.Manager.GetString("ActivityToDo");
            break;

          case ActivityType.Calendar:
            status = Resources.Manager.GetString("ActivityCalend");
            break;

          case ActivityType.PostIt:
            status = Resources.Manager.GetString("ActivityPostIt");
            break;

          case ActivityType.Custom:
            status = Resources.Manager.GetString("ActivityCustom");
            break;

          case ActivityType.Form:
			status = Resources.Manager.GetString("ActivityForm");
            break;

		  case ActivityType.All:
  			status = Resources.Manager.GetString("ActivityAny");
            break;

          case ActivityType.Drawing:
            status = Resources.Manager.GetString("ActivityDrawing");
            break;

          default:
            status = activity.ToString();
            break;
        }

        // Each item stores the raw numeric value, so a selection converts back to the same
        // activity.
        ComboBoxItem comboItem = new ComboBoxItem((uint)activity, status);
        m_comboBox.Items.Add(comboItem);
      }
    }
  }
}
