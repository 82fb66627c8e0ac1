/*
 * Declares an exception type that adds nothing beyond its own type.
 */
using System;

namespace Calbelia.Pen.Settings
{
    public class RedirectionURLException : Exception
    {
        public RedirectionURLException() : base()
        {}
    }
}
