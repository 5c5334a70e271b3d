// Stand-in for System.Deployment.Application.ApplicationDeployment (ClickOnce): the program is never network deployed.
using System.Reflection;

namespace System.Deployment.Application
{
    public class ApplicationDeployment
    {
        public static bool IsNetworkDeployed => false;
        public static ApplicationDeployment CurrentDeployment { get; } = new ApplicationDeployment();
        public Version CurrentVersion => Assembly.GetEntryAssembly().GetName().Version;
    }
}
