/*
 * Declines the installer's start prompt through Ui.Agree, invokes OnAfterInstall with an empty
 * state, and expects the offer to start the program as the only message.
 */
using System.Collections;
using Prirelin.EldaRo.Install;
using Xunit;

namespace Prirelin.EldaRo.Tests.Ui
{
    public class InstallerTests
    {
        [Fact]
        public void AfterInstallOffersToStartTheProgram()
        {
            Ui.Run(delegate
            {
                Ui.Agree = text => false;
                Ui.Invoke(new InstallerPrirelin(), "OnAfterInstall", new Hashtable());
                Assert.Equal(new[] { "是否现在启动博达备课系统" }, Ui.Messages);
            });
        }
    }
}
