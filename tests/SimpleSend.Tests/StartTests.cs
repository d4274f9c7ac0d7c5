/*
 * Checks that the licence check reports no registration and freeware mode, then that a new main
 * window opens titled for a new project.
 */
using SimpleSend.Forms;
using Xunit;

namespace SimpleSend.Tests
{
    public class StartTests
    {
        [Fact]
        public void LicenceStandInLeavesFreewareAndTheMainWindowOpens()
        {
            Assert.False(SimpleShared.License.ShowRegister(false));
            Assert.True(SimpleShared.License.IsFreeware);
            using (MainForm form = new MainForm())
            {
                form.Show();
                Assert.Equal("SimpleSend - New Project", form.Text);
            }
        }
    }
}
