/*
 * Sets ReliableURL to the test server, turns the check on, and waits up to ten seconds for the
 * Connected event; the check is created with the parameterless constructor, with no container.
 */
using System.Threading;
using Prirelin.EldaRo.Util;
using Xunit;

namespace Prirelin.EldaRo.Tests.Data
{
    public class InternetConnectionTests
    {
        [Fact]
        public void CheckMadeWithoutAContainerReportsTheServerReachable()
        {
            ManualResetEvent connected = new ManualResetEvent(false);
            InternetConnection check = new InternetConnection();
            check.Connected += delegate { connected.Set(); };
            check.ReliableURL = DataFixture.Server;
            check.Active = true;
            Assert.True(connected.WaitOne(10000));
        }
    }
}
