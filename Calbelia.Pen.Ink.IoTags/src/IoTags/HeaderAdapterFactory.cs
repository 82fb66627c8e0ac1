/*
 * Maps Header objects between the local IHeader and the Sdk IHeader for the adapter manager. A
 * local Header is wrapped in a new Sdk Header, and an Sdk Header gives back the BaseHeader it
 * wraps. A request for the object's own interface returns it as is.
 */
using System;
using Calbelia.ExtensionInterface;

namespace Calbelia.Pen.Ink.IoTags
{
    class HeaderAdapterFactory : IAdapterFactory
    {
        #region IAdapterFactory Members

        public Type[] Adapters
        {
            get
            {
                return new Type[] { typeof(IHeader), typeof(Calbelia.Pen.Ink.Sdk.IHeader) };
            }
        }

        public object GetAdapter(object obj, Type adapter)
        {
            if (obj is Header)
            {
                if (adapter.Equals(typeof(IHeader)))
                {
                    return obj;
                }

                if (adapter.Equals(typeof(Calbelia.Pen.Ink.Sdk.IHeader)))
                {
                    // A new wrapper is created on each request, so two calls return distinct
                    // objects around the same Header.
                    return new Calbelia.Pen.Ink.Sdk.Header((Header)obj);
                }
            }

            if (obj is Calbelia.Pen.Ink.Sdk.Header)
            {
                if (adapter.Equals(typeof(IHeader)))
                {
                    return ((Calbelia.Pen.Ink.Sdk.Header)obj).BaseHeader;
                }

                if (adapter.Equals(typeof(Calbelia.Pen.Ink.Sdk.IHeader)))
                {
                    return obj;
                }
            }

            // Reached for any other object type or any interface not listed in Adapters.
            return null;
        }

        #endregion
    }
}
