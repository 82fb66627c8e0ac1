/*
 * Maps Field objects between the local IField and the Sdk IField. A local Field is wrapped in a
 * new Sdk Field, and an Sdk Field yields its BaseField. A request for the object's own interface
 * returns it unchanged, and any other object or type gets null.
 */
using System;
using Calbelia.ExtensionInterface;

namespace Calbelia.Pen.Ink.IoTags
{
	class FieldAdapterFactory : IAdapterFactory
	{
		#region IAdapterFactory Members

		public Type[] Adapters
		{
			get
			{
				return new Type[] { typeof(IField), typeof(Calbelia.Pen.Ink.Sdk.IField) };
			}
		}

		public object GetAdapter(object obj, Type adapter)
		{
			if (obj is Field)
			{
				if (adapter.Equals(typeof(IField)))
				{
					return obj;
				}

				if (adapter.Equals(typeof(Calbelia.Pen.Ink.Sdk.IField)))
				{
					return new Calbelia.Pen.Ink.Sdk.Field((Field) obj);
				}
			}

            if (obj is Calbelia.Pen.Ink.Sdk.Field)
			{
				if (adapter.Equals(typeof(IField)))
				{
                    return ((Calbelia.Pen.Ink.Sdk.Field) obj).BaseField;
				}

				if (adapter.Equals(typeof(Calbelia.Pen.Ink.Sdk.IField)))
				{
					return obj;
				}
			}

			return null;
		}

		#endregion
	}
}
