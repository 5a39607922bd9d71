// Stand-in for System.Deployment.Application.ApplicationDeployment (ClickOnce), which Mono's
// System.Deployment.dll does not hold. The program is started from its folder, never installed by
// ClickOnce, so it is not network deployed and there is no current deployment.
using System;

namespace System.Deployment.Application
{
    public sealed class ApplicationDeployment
    {
        private ApplicationDeployment() { }

        /// <summary>False: the program was not installed by ClickOnce.</summary>
        public static bool IsNetworkDeployed { get { return false; } }

        /// <summary>The ClickOnce deployment of the program; there is none, so this throws.</summary>
        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidOperationException("The application is not network deployed."); }
        }

        /// <summary>Version of the deployment.</summary>
        public Version CurrentVersion { get; }
    }
}
