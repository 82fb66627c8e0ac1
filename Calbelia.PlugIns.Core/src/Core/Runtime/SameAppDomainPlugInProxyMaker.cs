/*
 * Creates each plug-in proxy with a plain constructor call, so it lives in the calling application
 * domain.
 */
using Calbelia.IO;

namespace Calbelia.PlugIns.Core.Runtime
{
	internal class SameAppDomainPlugInProxyMaker : IPlugInProxyMaker
	{
		public SameAppDomainPlugInProxyMaker()
		{
		}

        #region IPlugInProxyMaker Members

        public PlugInProxy Make(PlugInInfo plugInInfo, IPlatform platform)
        {
            return new PlugInProxy(platform, plugInInfo);
        }

        #endregion
    }
}
