using System;
using Calbelia.Collections;
using Calbelia.ExtensionInterface;
using Calbelia.Pen.Ink.Sdk;
using IAdaptable = Calbelia.ExtensionInterface.IAdaptable;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Properties which are deserialized only in a certain context.
	/// </summary>
	public interface IProperties : IAdaptable, ICloneable
	{
		/// <summary>Gets or sets user activity.</summary>
		ActivityType		Activity {get; set;}

		/// <summary>Gets whether the page is a form or not.</summary>
		bool				IsForm {get;}

		/// <summary>Gets the keywords.</summary>
		StringSet			Keywords {get;}

		/// <summary>Gets or sets user language.</summary>
		string				IsoLanguage {get; set;}

		/// <summary>Gets or sets orientation.</summary>
		OrientationType		Orientation {get; set;}

		/// <summary>Gets or sets the author.</summary>
		string				Author {get; set;}

		/// <summary>Gets or sets the company.</summary>
		string				Company {get; set;}

		/// <summary>Gets or sets the comment.</summary>
		string				Comment {get; set;}

		/// <summary>Edits all the properties.</summary>
		void				Edit(IProperties newProperties);

		/// <summary>Gets the Light Stylus Setup part of the properties.</summary>
		ILssProperties		Lss {get;}
	}
}
