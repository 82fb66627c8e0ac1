/*
 * Wraps a library revisions object as IRevisions. The hardware and software revision strings are
 * forwarded live from the library. The pen software, PSP, template update counter and template
 * family members always throw NotSupportedException.
 */
using System;
using Calbelia.Pen.Lpls.DockingEngine;

namespace Calbelia.Pen.Lpls30.DockingEngine {
    public class Revisions : IRevisions {
        private Evmetix.Lpls30.DockingEngine.IRevisions m_lplsObject;
        public Revisions(Evmetix.Lpls30.DockingEngine.IRevisions lplsObject) { m_lplsObject = lplsObject; }

        public string Hardware => m_lplsObject.Hardware;
        public string ApplicationSoftware => m_lplsObject.ApplicationSoftware;
        public string BootSoftware => m_lplsObject.BootSoftware;
        public string ParameterSoftware => m_lplsObject.ParameterSoftware;
        public string ProductionTestSoftware => m_lplsObject.ProductionTestSoftware;
        public string CustomizationSoftware => m_lplsObject.CustomizationSoftware;
        public string FirmwareBuildNumber => m_lplsObject.FirmwareBuildNumber;

        /// <summary>
        /// This platform has no source for these four values, so reading any of them throws instead
        /// of returning an empty value.
        /// </summary>
        public string PenSoftware {
            get { throw new NotSupportedException(); }
        }

        public string Psp {
            get { throw new NotSupportedException(); }
        }

        public string TemplateUpdateCounter {
            get { throw new NotSupportedException(); }
        }

        public string TemplateFamily {
            get { throw new NotSupportedException(); }
        }
    }
}
