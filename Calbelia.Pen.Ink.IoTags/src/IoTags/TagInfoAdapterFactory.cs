/*
 * Maps TagInfo objects between the local ITagInfo and the Sdk ITagInfo for the adapter manager. A
 * local TagInfo asked for the Sdk interface is wrapped in a new Sdk TagInfo. An Sdk TagInfo asked
 * for ITagInfo returns the BaseTagInfo it wraps, and any other pairing returns null.
 */
using System;
using Calbelia.ExtensionInterface;

namespace Calbelia.Pen.Ink.IoTags
{
    class TagInfoAdapterFactory : IAdapterFactory
    {
        #region IAdapterFactory Members

        public Type[] Adapters
        {
            get
            {
                return new Type[] { typeof(ITagInfo), typeof(Calbelia.Pen.Ink.Sdk.ITagInfo) };
            }
        }

        public object GetAdapter(object obj, Type adapter)
        {
            if (obj is TagInfo)
            {
                if (adapter.Equals(typeof(ITagInfo)))
                {
                    return obj;
                }

                if (adapter.Equals(typeof(Calbelia.Pen.Ink.Sdk.ITagInfo)))
                {
                    // A new wrapper is built on each request rather than reused.
                    return new Calbelia.Pen.Ink.Sdk.TagInfo((TagInfo)obj);
                }
            }

            if (obj is Calbelia.Pen.Ink.Sdk.TagInfo)
            {
                if (adapter.Equals(typeof(ITagInfo)))
                {
                    return ((Calbelia.Pen.Ink.Sdk.TagInfo)obj).BaseTagInfo;
                }

                if (adapter.Equals(typeof(Calbelia.Pen.Ink.Sdk.ITagInfo)))
                {
                    // Already the requested type, so it is returned as is.
                    return obj;
                }
            }

            return null;
        }

        #endregion
    }
}
