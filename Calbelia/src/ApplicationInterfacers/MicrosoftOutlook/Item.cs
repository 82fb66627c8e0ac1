/*
 * Wraps one Outlook item COM object, such as a mail, task or appointment item, and drives it by
 * late binding. Each setter writes the Outlook property of the same name through InvokeMember, and
 * the methods call Save, Close, Display or Attachments.Add. The item and its lazily fetched
 * Attachments collection are released in Dispose or the finalizer, and the fields are then null,
 * so no member may be used after disposal.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

using Calbelia.ApplicationInterfacers.LexiconsApp;

namespace Calbelia.ApplicationInterfacers.MicrosoftOutlook
{
    internal class Item : IItem
    {
        private const string SubjectPropertyName = "Subject";
        private const string ToPropertyName = "To";
        private const string CcPropertyName = "CC";
        private const string BccPropertyName = "BCC";
        private const string DueDatePropertyName = "DueDate";
        private const string StartPropertyName = "Start";
        private const string EndPropertyName = "End";
        private const string NoAgingPropertyName = "NoAging";
        private const string HtmlBodyPropertyName = "HTMLBody";
        private const string BodyPropertyName = "Body";
        private const string ReminderSetPropertyName = "ReminderSet";

        private const string SaveMethodName = "Save";
        private const string CloseMethodName = "Close";
        /// <summary>
        /// Passed to Close as its save option. 0 is Outlook's value for saving changes.
        /// </summary>
        private const int SaveParam = 0;

        private const string DisplayMethodName = "Display";
        /// <summary>
        /// Passed as Display's modal flag. 0 converts to false, so the item window opens without
        /// blocking the caller.
        /// </summary>
        private const int VisibleParam = 0;

        private const string AttachmentsPropertyName = "Attachments";
        private const string AddMethodName = "Add";

        private const string EntryIdPropertyName = "EntryID";

        private object m_item = null;
        private object m_attachments = null;

        /// <summary>
        /// Fetched once and reused by every Attach call. Dispose releases it together with the
        /// item.
        /// </summary>
        private object Attachments
        {
            get
            {
                if (m_attachments == null)
                    return m_attachments = m_item.GetType().InvokeMember(AttachmentsPropertyName, BindingFlags.Default | BindingFlags.GetProperty, null, m_item, null);
                return m_attachments;
            }
        }

        /// <summary>
        /// Takes ownership of the COM reference, which Dispose releases.
        /// </summary>
        public Item(object item)
        {
            m_item = item;
        }

        ~Item()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the attachments collection before the item it belongs to. Nulling both fields
        /// makes repeated calls do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
			if (m_attachments != null)
			{
				ComObjects.ReleaseComObject(m_attachments);
				m_attachments = null;
			}
			if (m_item != null)
			{
				ComObjects.ReleaseComObject(m_item);
				m_item = null;
			}
        }

        /// <summary>
        /// All property accessors below are write-only. Each passes its value as the single
        /// argument of a late-bound property set.
        /// </summary>
        public string Subject
        {
            set
            {
                m_item.GetType().InvokeMember(SubjectPropertyName, BindingFlags.Default | BindingFlags.SetProperty, null, m_item, new object[] { value });
            }
        }

        public string To
        {
            set
            {
				m_item.GetType().InvokeMember(ToPropertyName, BindingFlags.Default | BindingFlags.SetProperty, null, m_item, new object[] { value });
            }
        }

        public string Cc
        {
            set
            {
                m_item.GetType().InvokeMember(CcPropertyName, BindingFlags.Default | BindingFlags.SetProperty, null, m_item, new object[] { value });
            }
        }

        public string Bcc
        {
            set
            {
                m_item.GetType().InvokeMember(BccPropertyName, BindingFlags.Default | BindingFlags.SetProperty, null, m_item, new object[] { value });
            }
        }

        public DateTime DueDate
        {
            set
            {
                m_item.GetType().InvokeMember(DueDatePropertyName, BindingFlags.Default | BindingFlags.SetProperty, null, m_item, new object[] { value });
            }
        }

        public DateTime Start
        {
            set
            {
                m_item.GetType().InvokeMember(StartPropertyName, BindingFlags.Default | BindingFlags.SetProperty, null, m_item, new object[] { value });
            }
        }

        public DateTime End
        {
            set
            {
                m_item.GetType().InvokeMember(EndPropertyName, BindingFlags.Default | BindingFlags.SetProperty, null, m_item, new object[] { value });
            }
        }

        public bool NoAging
        {
            set
            {
                m_item.GetType().InvokeMember(NoAgingPropertyName, BindingFlags.Default | BindingFlags.SetProperty, null, m_item, new object[] { value });
            }
        }

        public string HtmlBody
        {
            set
            {
                m_item.GetType().InvokeMember(HtmlBodyPropertyName, BindingFlags.Default | BindingFlags.SetProperty, null, m_item, new object[] { value });
            }
        }

        public string Body
        {
            set
            {
                m_item.GetType().InvokeMember(BodyPropertyName, BindingFlags.Default | BindingFlags.SetProperty, null, m_item, new object[] { value });
            }
        }

        public bool ReminderSet
        {
            set
            {
                m_item.GetType().InvokeMember(ReminderSetPropertyName, BindingFlags.Default | BindingFlags.SetProperty, null, m_item, new object[] { value });
            }
        }

        public void Save()
        {
            m_item.GetType().InvokeMember(SaveMethodName, BindingFlags.Default | BindingFlags.InvokeMethod, null, m_item, null);
        }

        /// <summary>
        /// Closes the item and saves it in the same call, using SaveParam.
        /// </summary>
        public void CloseSave()
        {
            m_item.GetType().InvokeMember(CloseMethodName, BindingFlags.Default | BindingFlags.InvokeMethod, null, m_item, new object[] { SaveParam });
        }

        public void DisplayVisible()
        {
            m_item.GetType().InvokeMember(DisplayMethodName, BindingFlags.Default | BindingFlags.InvokeMethod, null, m_item, new object[] { VisibleParam });
        }

        /// <summary>
        /// Fills the three optional arguments of Attachments.Add with Missing.Value, so only the
        /// file path is given. The returned attachment is released at once, because it is not kept.
        /// </summary>
        public void Attach(string filePath)
        {
            object obj = Attachments.GetType().InvokeMember(AddMethodName, BindingFlags.Default | BindingFlags.InvokeMethod, null, Attachments, new object[] { filePath, Missing.Value, Missing.Value, Missing.Value });
			ComObjects.ReleaseComObject(obj);
        }

        /// <summary>
        /// Gives the id that Application.GetItemFromId accepts for finding this item again.
        /// </summary>
        public string EntryId
        {
            get
            {
                return (string)m_item.GetType().InvokeMember(EntryIdPropertyName, BindingFlags.Default | BindingFlags.GetProperty, null, m_item, null);
            }
        }
    }
}
