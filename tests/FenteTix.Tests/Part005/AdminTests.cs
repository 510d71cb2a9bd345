using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Command;
using org.fentetix.client.admin;
using Xunit;

namespace FenteTix.Tests.Part005
{
    /// <summary>The Administration work pane's task launcher and admin profile report.</summary>
    [Collection("CMCF")]
    public class AdminTests
    {
        static readonly string[] AgencyTasks = { "cmdUserAdministrationTask", "cmdCreateUserTask", "cmdUnitAdministrationTask",
            "cmdGroupAdministrationTask", "cmdLateHitButton", "cmdMessagesButton" };
        static readonly string[] SystemTasks = { "cmdIncidentTypeAdministrationTask", "cmdSkillAdministrationTask", "cmdAgencyAdministrationTask" };

        [Fact]
        public void AnAgencyAdministratorGetsTheAgencyTasksAndASystemAdministratorAllOfThem()
        {
            using (var admin = new AdminScreen("jsmith"))
            {
                Assert.All(AgencyTasks, b => Assert.True(admin.Get(() => admin.Control<Button>(b).Enabled), b));
                Assert.All(SystemTasks, b => Assert.False(admin.Get(() => admin.Control<Button>(b).Enabled), b));
                UnitAdminPane units = admin.OpenTask<UnitAdminPane>("cmdUnitAdministrationTask");
                Assert.Equal("Unit Administration", admin.Get(() => admin.Control<C1DockingTab>("c1DockTabAdmin").SelectedTab.Text));
            }
            using (var admin = new AdminScreen("sysadmin"))
            {
                Assert.All(AgencyTasks.Concat(SystemTasks), b => Assert.True(admin.Get(() => admin.Control<Button>(b).Enabled), b));
            }
        }
    }
}
