using System;

using Calbelia.Diagnostics.Log;

namespace Calbelia
{
    /// <summary>This class implements the base class for all disposable objects.</summary>
    /// <remarks>
    /// <para>
    /// By inheriting from this class users are provided with automatic dispose support.
    /// All object implementing <see cref="IDisposable"/> should inherit from this class
    /// and provide an implementation of the actual disposing method <see cref="Disposable.Dispose(bool)"/>.
    /// </para>
    /// </remarks>
    [Serializable]
    public abstract class Finalizable : Disposable
    {
        /// <summary>Initializes a new instance of the <see cref="Finalizable"/> class.</summary>
        public Finalizable()
        {
        }

        /// <summary>Finalize is called during shutdown to clean up all unmanaged resources.</summary>
        ~Finalizable()
        {
            // Runs on the finalizer thread, so Dispose(false) must not touch other managed
            // objects.
            Log.MethodEntry();
            Dispose(false);
            Log.MethodExit();
        }

        [NonSerialized]
        private static Log Log = new Log();
    }
}
