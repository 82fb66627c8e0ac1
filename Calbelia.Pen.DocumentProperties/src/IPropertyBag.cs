using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen.DocumentProperties
{
	/// <summary>
	/// The properties of one document as the properties dialog shows and saves them.
	/// </summary>
	public interface IPropertyBag
	{
		Size GridSize { get; }
		Size PageSize { get; }
		LockedStateType LockedState { get; }
		DateTime LastDownloadedTime { get; }
		void UpdateDocument();
		void Save();
		bool ValidateOnSave();
		bool Validate(PropertyValueChangedEventArgs e);
	}
}
