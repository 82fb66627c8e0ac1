/*
 * Converts between the local Body and the Sdk Body for the adapter manager. A local Body asked for
 * the Sdk interface is wrapped in a new Sdk Body, and an Sdk Body asked for IBody gives back its
 * BaseBody. A request for an object's own interface returns the object unchanged, and any other
 * combination returns null.
 */
using System;
using Calbelia.ExtensionInterface;

namespace Calbelia.Pen.Ink.IoTags
{
	class BodyAdapterFactory : IAdapterFactory
	{
		#region IAdapterFactory Members

		public Type[] Adapters
		{
			get
			{
				return new Type[] { typeof(IBody), typeof(Calbelia.Pen.Ink.Sdk.IBody) };
			}
		}

		public object GetAdapter(object obj, Type adapter)
		{
			if (obj is Body)
			{
				if (adapter.Equals(typeof(IBody)))
				{
					return obj;
				}

				if (adapter.Equals(typeof(Calbelia.Pen.Ink.Sdk.IBody)))
				{
					return new Calbelia.Pen.Ink.Sdk.Body((Body) obj);
				}
			}

			if (obj is Calbelia.Pen.Ink.Sdk.Body)
			{
				if (adapter.Equals(typeof(IBody)))
				{
                    return ((Calbelia.Pen.Ink.Sdk.Body) obj).BaseBody;
				}

				if (adapter.Equals(typeof(Calbelia.Pen.Ink.Sdk.IBody)))
				{
					return obj;
				}
			}

			return null;
		}

		#endregion
	}
}
