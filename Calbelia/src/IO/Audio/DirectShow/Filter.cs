/*
 * Wraps a DirectShow filter bound from a device moniker, keeping its IBaseFilter and the friendly
 * name read from the moniker's property bag, by which filters sort and print. The pin searches
 * walk the filter's pin enumerator one pin at a time and match pins by direction to find any pin,
 * the first unconnected one, or the first connected one.
 */
namespace Calbelia.IO.Audio.DirectShow
{
	using Calbelia.Diagnostics.Log;
	using System;
	using System.Runtime.InteropServices;


	public class Filter : Finalizable, IComparable
	{
		#region IMPLEMENTATION

		[NonSerialized]
		private static Log Log = new Log();

		private const int VFW_E_NOT_CONNECTED = unchecked((int)0x80040209);

		#endregion


		private string m_name;
		private Interop.IBaseFilter m_baseFilter;

		internal Filter(System.Runtime.InteropServices.ComTypes.IMoniker moniker)
		{
			Guid IID_IBaseFilter = new Guid("56a86895-0ad4-11ce-b03a-0020af0ba770");
			object objActiveFilter;
			// Binds the moniker to a live filter object; a result that is not an IBaseFilter
			// leaves m_baseFilter null.
			moniker.BindToObject(null, null, ref IID_IBaseFilter, out objActiveFilter);
			this.m_baseFilter = objActiveFilter as Interop.IBaseFilter;

			object bagObj = null;
			object t_object = null;

			Guid IID_IPropertyBag = new Guid(typeof(Interop.IPropertyBag).GUID.ToByteArray());

			// The name comes from the moniker's property bag, not from the filter object.
			moniker.BindToStorage(null, null, ref IID_IPropertyBag, out bagObj);
			(bagObj as Interop.IPropertyBag).Read("FriendlyName", ref t_object, IntPtr.Zero);
			// Passing true makes GetTotalMemory run a full collection before it returns.
			if (bagObj != null) { bagObj = null; System.GC.GetTotalMemory(true); }
			this.m_name = t_object as string;
		}

		protected override void Dispose(bool disposing)
		{
			Log.MethodEntry(disposing);

			// Only drops the reference and forces a collection, and does the same whether
			// disposing is true or false.
			if (this.m_baseFilter != null)
			{
				this.m_baseFilter = null;
			}

			GC.GetTotalMemory(true);

			Log.MethodExit();
		}

		public override string ToString()
		{
			return this.Name;
		}

		#region IComparable Members

		public int CompareTo(object obj)
		{
			// Null sorts before any filter; a non-Filter argument throws InvalidCastException from
			// the cast.
			if (obj == null)
			{
				return 1;
			}

			Filter t_filter = (Filter)obj;
			return this.Name.CompareTo(t_filter.Name);
		}

		#endregion

		public string Name
		{
			get
			{
				return this.m_name;
			}
		}

		public Interop.IBaseFilter BaseFilter
		{
			get
			{
				return this.m_baseFilter;
			}
		}

		public Interop.IPin GetUnconnectedPin(Interop.PinDirection pinDir)
		{
			return GetUnconnectedPin(this.BaseFilter, pinDir);
		}

		public static Interop.IPin GetUnconnectedPin(Interop.IBaseFilter baseFilter, Interop.PinDirection pinDir)
		{
			Interop.IEnumPins enumPins = null;
			Interop.IPin[] pin = new Interop.IPin[1];
			int iFetched;
			Interop.PinDirection direction;

			bool found = false;
			int hr;

			// A failing EnumPins returns null instead of throwing.
			hr = baseFilter.EnumPins(out enumPins);
			if (hr != 0)
			{
				return null;
			}

			while (enumPins.Next(1, pin, out iFetched) == 0)
			{
				pin[0].QueryDirection(out direction);

				if (direction == pinDir)
				{
					// Lets the end of the loop tell a direction whose pins are all connected from
					// one with no pins at all.
					found = true;
					Interop.IPin t_pin;
					// Only the HRESULT is used here; the peer pin is dropped right away.
					hr = pin[0].ConnectedTo(out t_pin);
					if (t_pin != null)
					{
						t_pin = null;
					}
					if (hr == VFW_E_NOT_CONNECTED)
					{
						// Leaving the loop keeps the unconnected pin in pin[0]; every other pass
						// clears it.
						break;
					}
				}

				pin[0] = null;
			}

			if (enumPins != null)
			{
				enumPins = null;
			}

			// Example: two input pins, both connected, leave found true and pin[0] null, so the
			// call throws; with no input pins it returns null.
			if (found && pin[0] == null)
			{
				throw new FilterAllreadyConnectedException();
			}

			return pin[0];
		}

		public Interop.IPin GetFirstPinConnectedTo(Interop.PinDirection pinDir)
		{
			return GetFirstPinConnectedTo(this.BaseFilter, pinDir);
		}

		public static Interop.IPin GetFirstPinConnectedTo(Interop.IBaseFilter baseFilter, Interop.PinDirection pinDir)
		{
			Interop.IEnumPins enumPins = null;
			Interop.IPin[] pin = new Interop.IPin[1];
			int iFetched;
			Interop.PinDirection direction;
			int hr;

			hr = baseFilter.EnumPins(out enumPins);
			if (hr != 0)
			{
				return null;
			}

			while (enumPins.Next(1, pin, out iFetched) == 0)
			{
				pin[0].QueryDirection(out direction);

				if (direction == pinDir)
				{
					Interop.IPin t_pin;
					hr = pin[0].ConnectedTo(out t_pin);
					if (t_pin != null)
					{
						t_pin = null;
						// A peer pin with any other HRESULT counts as connected and ends the
						// search.
						if (hr != VFW_E_NOT_CONNECTED)
						{
							break;
						}
					}
				}

				pin[0] = null;
			}

			if (enumPins != null)
			{
				enumPins = null;
			}

			return pin[0];
		}

		public Interop.IPin GetFirstPin(Interop.PinDirection pinDir)
		{
			Interop.IEnumPins enumPins = null;
			Interop.IPin[] pin = new Interop.IPin[1];
			int iFetched;
			Interop.PinDirection direction;

			int hr = this.BaseFilter.EnumPins(out enumPins);
			if (hr != 0)
			{
				return null;
			}

			while (enumPins.Next(1, pin, out iFetched) == 0)
			{
				pin[0].QueryDirection(out direction);

				if (direction == pinDir)
				{
					// Returns the first pin of the direction, whether it is connected or not.
					return pin[0];
				}

				pin[0] = null;
			}

			if (enumPins != null)
			{
				enumPins = null;
			}
			return null;
		}
	}
}
