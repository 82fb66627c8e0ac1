/*
 * Supplies a default validation handler that accepts every manifest and action and ignores the
 * reported outcome, so subclasses override only the hooks they need.
 */
using System;
using Calbelia.PlugIns.Core.Runtime.Metadata;

namespace Calbelia.PlugIns.Core.Runtime {
    public class ManifestValidationHandler : IManifestValidationHandler {
        public virtual bool OnManifestValidating(Manifest manifest) {
            return true;
        }

        /// <summary>
        /// Empty by default, so the validity flag passed in has no effect unless a subclass
        /// overrides this.
        /// </summary>
        public virtual void OnManifestValidated(Manifest manifest, bool valid) { }

        public virtual bool OnActionValidating(Metadata.Action action) {
            return true;
        }

        public virtual void OnActionValidated(Metadata.Action action, bool valid) { }
    }
}
