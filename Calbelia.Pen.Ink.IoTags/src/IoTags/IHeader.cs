using System;
using Calbelia.ExtensionInterface;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Ink.IoTags
{
	/// <summary>
	/// Type of data contained in a header's field.
	/// </summary>
	public enum FieldType
	{
		/// <summary>
		/// Kinds of data a header field can hold.
		/// </summary>
		Text,
		Date,
		Time,
		EmailAddress,
		EmailAddressList,
		Name,
		Number,
	}

	/// <summary>
	/// Field read from a header.
	/// This field contains both images (strokes) and information about the image (like the type of the field, its 
	/// size, and information about extracted data).
	/// </summary>
	public interface IField : IAdaptable
	{
		/// <summary>
		/// Unique identifier for the field.
		/// Identifier is the field number read on the form presented to the user.This number identifies the field's 
		/// description which contains the field type and the header's strokes.
		/// </summary>
		string Id
		{
			// Matches the field number printed on the form, and this number selects the field
			// description.
			get;
		}
	
		/// <summary>
		/// Type of the field's content.
		/// </summary>
		string Type
		{
			get;
		}
		
		/// <summary>
		/// Text description of the field's content.
		/// </summary>
		string Description
		{
			get;
		}

		/// <summary>
		/// Text content of the field.
		/// This content is the most plausible result recognized in the field.
		/// </summary>
		string Text
		{
			// Holds the best recognition result. It is meaningful only after Recognize.
			get;
		}

		/// <summary>
		/// Strokes that compose the body of the field.
		/// </summary>
		IStroke[] Strokes
		{
			get;
			// Settable, so strokes can be assigned before Recognize runs.
			set;
		}

		/// <summary>
		/// Page wherein the field is.
		/// </summary>
		IPage Page
		{
			get;
		}

		/// <summary>
		/// recognized the content of the fields
		/// </summary>
		void Recognize();
	}

	/// <summary>
	/// Header read from a page.
	/// This header contains both images (strokes) and information extracted from the images (like fields, and tags
	/// contain in the header).
	/// </summary>
	public interface IHeader : IAdaptable
	{
		/// <summary>
		/// Recognize all fieldss found on the page. 
		/// Recognition can be done only if the <see cref="Fields"/> property is not null.
		/// </summary>
		void Recognize();

		/// <summary>
		/// Page wherein the header is.
		/// </summary>
		IPage Page
		{
			get;
		}

		/// <summary>
		/// Collection of the fields that compose the header.
		/// </summary>
		IField[] Fields
		{
			// Individual fields are recognized from these through Recognize.
			get;
		}

		/// <summary>
		/// Set of images (strokes) that compose the header.
		/// </summary>
		IStroke[] Strokes
		{
			get;
		}
	}

	/// <summary>
	/// Body of a IO tags page.
	/// This body contains both images (strokes) and information extracted from the images (like the text contained
	/// inside the strokes, and paragraphs).
	/// </summary>
	public interface IBody : IAdaptable
	{
		/// <summary>
		/// Recognize all paragraphs found on the page. 
		/// Recognition can be done only if the <see cref="Strokes"/> property is not null.
		/// </summary>
		void Recognize();

		/// <summary>
		/// Text of the body.
		/// This text is the most plausible interpretation of the handwritten text in the body.
		/// </summary>
		string Text
		{
			// Holds the best interpretation of the body's handwriting, available after Recognize.
			get;
		}

		/// <summary>
		/// Strokes contained in the body.
		/// </summary>
		IStroke[] Strokes
		{
			get;
		}

		/// <summary>
		/// Page wherein the body is.
		/// </summary>
		IPage Page
		{
			get;
		}
	}
}
