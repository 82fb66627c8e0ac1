/*
 * Builds the field object for one field configuration by comparing its Type string with FieldType
 * names: EmailAddress, EmailAddressList and Time get their own classes, and any other value falls
 * back to a plain Field.
 */
using System;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Ink.IoTags {
	public class FieldFactory {
		public static IField Create(IPage page, FieldConfiguration fieldConfiguration) {   
			IField field = null;

			if (fieldConfiguration.Type == FieldType.EmailAddress.ToString()) {   
				field = new EmailField(page, fieldConfiguration);
			}
			else if (fieldConfiguration.Type == FieldType.EmailAddressList.ToString()) {   
				field = new EmailListField(page, fieldConfiguration);
			}
			else if (fieldConfiguration.Type == FieldType.Time.ToString()) {   
				field = new TimeField(page, fieldConfiguration);
			}
			else {   
				field = new Field(page, fieldConfiguration);
			}

			return field;
		}
	}
}
