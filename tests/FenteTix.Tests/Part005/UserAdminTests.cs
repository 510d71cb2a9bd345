/*
 * Drives the user administration pane as an agency administrator: searching users by last name,
 * opening a profile, editing and saving it, creating users, resetting passwords and deactivating
 * accounts. Search and ShowProfile reproduce a user's steps on the result list, and WaitForProfile
 * waits until a loaded profile is editable and holds its roles, so tests call Search, then
 * ShowProfile, before touching a profile. Send feeds window messages straight to a control's
 * protected WndProc, for combos that react to mouse and keyboard input rather than to property
 * changes. Outcomes are checked both on screen and through the UserAdminAPI, UserAdminServices and
 * LoginAPI services.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1Input;
using C1.Win.C1List;
using org.fentetix.client.admin;
using org.fentetix.client.gui;
using org.fentetix.cmcf;
using Xunit;
using UserAdmin = org.fentetix.client.ws.UserAdminAPI;

namespace FenteTix.Tests.Part005
{
    /// <summary>User administration as FCPD's agency administrator jsmith does it.</summary>
    [Collection("CMCF")]
    public class UserAdminTests
    {
        /// <summary>Searches the agency's users by last name and returns the rows (status|name|user id|agency).</summary>
        static string[] Search(AdminScreen admin, UserAdminPane users, string lastName)
        {
            admin.Do(() => AdminScreen.Control<TextBox>(users, "txtSearchLastName").Text = lastName);
            admin.Click(users, "cmdUserSearch");
            // Ends when the list holds rows or the info label shows anything other than empty or
            // Searching..., so a search with no match still finishes through its message.
            admin.WaitFor(() => List(users).ListCount > 0 || !new[] { "", "Searching..." }.Contains(AdminScreen.Control<Label>(users, "lblUserSearchInfo").Text),
                "search of " + lastName);
            return admin.Get(() =>
            {
                C1List list = List(users);
                // Joins columns 1 onward with |, skipping column 0; with five columns a row joins
                // columns 1 to 4 into status|name|user id|agency.
                return Enumerable.Range(0, list.ListCount)
                    .Select(r => string.Join("|", Enumerable.Range(1, list.ColumnCount - 1).Select(c => list.GetItemText(r, c)))).ToArray();
            });
        }

        static C1List List(UserAdminPane users)
        {
            // The list sits inside the listing control, so it is found in two steps, each by name.
            return AdminScreen.Control<C1List>(AdminScreen.Control<UserAdminListingControl>(users, "ctrUserAdminListing"), "myUserList");
        }

        /// <summary>Picks the user's row as a user does and shows the profile.</summary>
        static void ShowProfile(AdminScreen admin, UserAdminPane users, string userId)
        {
            admin.Do(() =>
            {
                C1List list = List(users);
                // Takes the first row with any cell equal to the user id; First throws when the
                // search did not list that user.
                DataGridViewRow row = list.Rows.Cast<DataGridViewRow>().First(r => r.Cells.Cast<DataGridViewCell>().Any(c => Equals(c.Value, userId)));
                list.ClearSelection();
                // Making the row's last cell current and selecting the row, then raising the
                // protected OnClick by reflection, acts like a click on the row and enables Show
                // Profile.
                list.CurrentCell = row.Cells[row.Cells.Count - 1];
                row.Selected = true;
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
            });
            admin.WaitFor(() => AdminScreen.Control<Button>(users, "cmdUserProfile").Enabled, "Show Profile enabled");
            WaitForProfile(admin, users, userId, "cmdUserProfile");
        }

        /// <summary>Clicks the button that (re)loads the user's profile and waits until it shows with the agency's roles.</summary>
        static void WaitForProfile(AdminScreen admin, UserAdminPane users, string userId, string button)
        {
            // Blanked first so the wait ends only on a fresh load, even when the same user's
            // profile was already on screen.
            admin.Do(() => AdminScreen.Control<Label>(users, "lblMyUserID").Text = "");
            admin.Click(users, button);
            // Besides the id, the profile must have Save/Modify enabled before it counts as
            // loaded.
            admin.WaitFor(() => AdminScreen.Control<Label>(users, "lblMyUserID").Text == userId
                && AdminScreen.Control<Button>(users, "cmdSaveModifyUser").Enabled
                && AdminScreen.Control<ListBox>(users, "lstSelRolesList").Items.Count > 1, "profile of " + userId); // the user's roles beside System User
        }

        static string Info(AdminScreen admin, UserAdminPane users)
        {
            // The label where the pane reports refused saves and other profile messages.
            return admin.Get(() => AdminScreen.Control<Label>(users, "lblUserProfileInfo").Text);
        }

        /// <summary>Sends the mouse or key message to the control as the windowing system does.</summary>
        internal static void Send(Control control, int message, int wParam, Point at)
        {
            // The lParam packs the point with y in the high 16 bits and x in the low 16: the point
            // (95, 10) gives 10 × 65536 + 95 = 655455. Reading Handle creates the control's window
            // when it has none.
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { Message.Create(control.Handle, message, (IntPtr)wParam, (IntPtr)((at.Y << 16) | at.X)) });
        }

        [Fact]
        public void AProfilesCombosKeepTheirChoiceWhileReadOnlyAndTheirListOpenedWithTheMouseShowsItsRowsAndTakesAPick()
        {
            using (var admin = new AdminScreen("jsmith"))
            {
                var users = admin.OpenTask<UserAdminPane>("cmdUserAdministrationTask");
                // The search and profile open first, so the combos hold the user's saved choices
                // before any input is sent.
                Search(admin, users, "jo");
                ShowProfile(admin, users, "mjones");
                var rank = AdminScreen.Control<C1Combo>(users, "cboMyUserRank");
                int rankIndex = admin.Get(() => rank.SelectedIndex);
                // A Down-arrow key message while the profile is read-only must leave the rank's
                // selection as it was.
                admin.Do(() => Send(rank, 0x100, (int)Keys.Down, Point.Empty));
                Assert.Equal(rankIndex, admin.Get(() => rank.SelectedIndex));

                // Puts the profile into editing, so the location combo takes input.
                admin.Click(users, "cmdSaveModifyUser");
                var location = AdminScreen.Control<C1Combo>(users, "cboMyDefaultLocation");
                // A left-button-down message five pixels from the right edge and halfway down
                // lands on the drop-down button and opens the list.
                admin.Do(() => Send(location, 0x201, 1, new Point(location.Width - 5, location.Height / 2)));
                // The drop-down list is the private listbox_ctrl field of ComboBox, read by
                // reflection because no public member exposes it.
                Control list = admin.Get(() => (Control)typeof(ComboBox).GetField("listbox_ctrl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(location));
                admin.WaitFor(() => list.Visible, "list open");
                // The pause lets the opened list finish painting before its pixels are copied from
                // the screen.
                System.Threading.Thread.Sleep(500);
                int height = admin.Get(() => ((ComboBox)location).ItemHeight), index = admin.Get(() => location.SelectedIndex);
                using (var row = new Bitmap(list.Width - 30, height))
                {
                    using (Graphics g = Graphics.FromImage(row))
                        g.CopyFromScreen(admin.Get(() => list.PointToScreen(new Point(2, height))), Point.Empty, row.Size);
                    // The row counts as drawn when any pixel differs from its top-left one; a
                    // uniform row means nothing was painted.
                    Assert.True(Enumerable.Range(0, row.Width).Any(x => Enumerable.Range(0, row.Height).Any(y => row.GetPixel(x, y) != row.GetPixel(0, 0))), "a blank row");
                }
                // the next row picked with the arrow key and Enter, as the keyboard sends them
                admin.Do(() =>
                {
                    // Down arrow, then Enter as both key-down and character message, must pick the
                    // item after the one selected before the list opened.
                    Send(location, 0x100, (int)Keys.Down, Point.Empty);
                    Send(location, 0x100, 13, Point.Empty);
                    Send(location, 0x102, 13, Point.Empty);
                });
                Assert.Equal(admin.Get(() => ((org.fentetix.client.common.ListItem)location.Items[index + 1]).Value), admin.Get(() => location.SelectedValue));
            }
        }

        [Fact]
        public void AnAdministratorFindsAUserAndSavesTheProfileOnlyWithTheRequiredFieldsAndWellFormedAddresses()
        {
            using (var admin = new AdminScreen("jsmith"))
            {
                var users = admin.OpenTask<UserAdminPane>("cmdUserAdministrationTask");
                // Only one row matches the partial last name, in the status|name|user id|agency
                // form Search builds.
                Assert.Equal(new[] { "active|Jones, Mary|mjones|Fairfax County Police Department" }, Search(admin, users, "jo"));
                ShowProfile(admin, users, "mjones");
                Assert.Equal("Mary", admin.Get(() => AdminScreen.Control<TextBox>(users, "txtMyFirstName").Text));

                admin.Click(users, "cmdSaveModifyUser");
                // After the first click the button reads Save, which shows the profile is now
                // editable.
                Assert.Equal("Save", admin.Get(() => AdminScreen.Control<Button>(users, "cmdSaveModifyUser").Text));
                // A lone space counts as empty, so the save is refused at the first name.
                admin.Do(() => AdminScreen.Control<TextBox>(users, "txtMyFirstName").Text = " ");
                admin.Click(users, "cmdSaveModifyUser");
                Assert.Equal("First Name is required.", Info(admin, users));

                admin.Do(() =>
                {
                    AdminScreen.Control<TextBox>(users, "txtMyFirstName").Text = "Mary";
                    // Addresses are separated by ;, and the refusal names the part that is not a
                    // well-formed address.
                    AdminScreen.Control<TextBox>(users, "txtMyEmail").Text = "mjones@fcpd.example;mjones at home";
                });
                admin.Click(users, "cmdSaveModifyUser");
                Assert.Equal("Email address mjones at home is malformed.", Info(admin, users));

                admin.Do(() =>
                {
                    AdminScreen.Control<TextBox>(users, "txtMyEmail").Text = "mjones@fcpd.example";
                    AdminScreen.Control<TextBox>(users, "txtAdminMemo").Text = "Detective since 2019";
                });
                admin.Click(users, "cmdSaveModifyUser");
                var service = new UserAdmin.UserAdminAPIService();
                UserAdmin.UserAdminProfile saved = null;
                // Polls the stored profile for up to 10000 ms until the memo arrives; if it never
                // does, the pane's info text becomes the failure message.
                Assert.True(System.Threading.SpinWait.SpinUntil(() =>
                    (saved = service.getUserAdminProfile("mjones", CMCFManager.GetInstance().CMM.SecurityToken)).adminMemo == "Detective since 2019", 10000), Info(admin, users));
                Assert.Equal("Mary", saved.user.firstName);
                // The first association must carry exactly these three roles, compared after
                // sorting.
                Assert.Equal(new[] { "Law Enforcement Query", "System User", "User" }, saved.associations[0].roles.Select(r => r.roleName).OrderBy(n => n));
            }
        }

        [Fact]
        public void TheSearchShowsNoStatusTextForAnActiveUser()
        {
            using (var admin = new AdminScreen("jsmith"))
            {
                var users = admin.OpenTask<UserAdminPane>("cmdUserAdministrationTask");
                Assert.StartsWith("active|", Search(admin, users, "jo").Single());
                admin.Do(() =>
                {
                    C1List list = List(users);
                    // The status cell is column 1 of row 0, shrunk by 2 pixels on each side to
                    // leave out its borders.
                    Rectangle status = Rectangle.Inflate(list.GetCellDisplayRectangle(1, 0, false), -2, -2);
                    using (var drawn = new Bitmap(list.Width, list.Height))
                    {
                        list.DrawToBitmap(drawn, new Rectangle(Point.Empty, list.Size));
                        // Index i walks the rectangle row by row at (i % width, i / width), so
                        // with a width of 40, i = 85 is (5, 2); every pixel must match the
                        // top-left one, meaning no status text was drawn.
                        Assert.True(Enumerable.Range(0, status.Width * status.Height).All(i =>
                            drawn.GetPixel(status.Left, status.Top) == drawn.GetPixel(status.Left + i % status.Width, status.Top + i / status.Width)), "status text shown");
                    }
                });
            }
        }

        [Fact]
        public void AnAdministratorCantRemoveTheirOwnAdministratorRole()
        {
            using (var admin = new AdminScreen("jsmith"))
            {
                var users = admin.OpenTask<UserAdminPane>("cmdUserAdministrationTask");
                Assert.Contains("active|Smith, John|jsmith|Fairfax County Police Department", Search(admin, users, "smith"));
                ShowProfile(admin, users, "jsmith");
                admin.Click(users, "cmdSaveModifyUser");
                // Selects the roles tab, so its list and buttons are the ones on screen.
                admin.Do(() => AdminScreen.Control<C1.Win.C1Command.C1DockingTab>(users, "c1DockTabAffiliation").SelectedTab =
                    AdminScreen.Control<C1.Win.C1Command.C1DockingTabPage>(users, "c1dtpRoles"));
                ListBox selected = AdminScreen.Control<ListBox>(users, "lstSelRolesList");
                Func<string[]> roles = () => admin.Get(() => selected.Items.Cast<object>().Select(i => i.ToString()).ToArray());
                admin.Do(() => selected.SelectedItem = selected.Items.Cast<object>().First(i => i.ToString() == "Agency Administrator"));
                admin.Click(users, "cmdRolesRemove");
                // Removing Agency Administrator from one's own profile is refused with this
                // message, and the role stays in the list.
                Assert.Equal("Not allowed to remove Admin rights.", Info(admin, users));
                Assert.Contains("Agency Administrator", roles());

                // Any other role can be removed, after which the info label is empty.
                admin.Do(() => selected.SelectedItem = selected.Items.Cast<object>().First(i => i.ToString() == "Create Private Rooms"));
                admin.Click(users, "cmdRolesRemove");
                Assert.DoesNotContain("Create Private Rooms", roles());
                Assert.Equal("", Info(admin, users));
            }
        }

        [Fact]
        public void AnAdministratorCreatesAUserWithTheRequiredFieldsAndGetsItsIdAndTemporaryPassword()
        {
            using (var admin = new AdminScreen("jsmith"))
            {
                var users = admin.OpenTask<UserAdminPane>("cmdCreateUserTask");
                // Waits until the create form has loaded the agency's roles with System User among
                // the selected ones, before anything is saved.
                admin.WaitFor(() => AdminScreen.Control<ListBox>(users, "lstSelRolesList").Items.Cast<object>().Any(i => i.ToString() == "System User"),
                    "agency's roles with System User");
                // A blank form is refused at its first required field, the first name.
                admin.Click(users, "cmdSaveModifyUser");
                Assert.Equal("First Name is required.", Info(admin, users));

                admin.Do(() =>
                {
                    AdminScreen.Control<TextBox>(users, "txtMyFirstName").Text = "Tess";
                    AdminScreen.Control<TextBox>(users, "txtMyLastName").Text = "Walker";
                    AdminScreen.Control<C1DateEdit>(users, "dtMyUserDob").Value = new DateTime(1990, 5, 4);
                    AdminScreen.Control<C1Combo>(users, "cboMyDefaultLocation").SelectedValue = "VA-FAIRFAX";
                    AdminScreen.Control<TextBox>(users, "txtMyEmail").Text = "twalker@fcpd.example";
                });
                admin.Click(users, "cmdSaveModifyUser");
                // A valid form moves to the summary tab; the user is only created when Submit is
                // clicked there.
                Assert.Equal("New User Summary", admin.Get(() => AdminScreen.Control<C1.Win.C1Command.C1DockingTab>(users, "c1DockTabUserAdmin").SelectedTab.Text));
                Assert.Equal("Walker, Tess", admin.Get(() => AdminScreen.Control<Label>(users, "lblConfirmAffName").Text));

                admin.Click(users, "cmdConfirmAffSubmit");
                admin.WaitFor(() => AdminScreen.Control<Label>(users, "lblConfirmAffUserID").Text == "twalker", "the new user id");
                string text = admin.Get(() => AdminScreen.Control<TextBox>(users, "txtTempPwd").Text);
                // The password is the 8 characters right after the prefix; logging in with it must
                // return a non-empty result.
                string password = text.Substring("The temporary password is: ".Length, 8);
                Assert.False(string.IsNullOrEmpty(new org.fentetix.client.ws.LoginAPI.LoginAPIService().login("twalker", password)));
                Assert.True(admin.Get(() => AdminScreen.Control<Button>(users, "cmdConfirmAffSimilarUser").Visible), "Create Similar");
                Assert.Equal("Done", admin.Get(() => AdminScreen.Control<Button>(users, "cmdConfirmAffCancel").Text));

                // Create Similar returns to the Create User tab with the name fields cleared for
                // the next user.
                admin.Click(users, "cmdConfirmAffSimilarUser");
                Assert.Equal("", admin.Get(() => AdminScreen.Control<TextBox>(users, "txtMyFirstName").Text));
                Assert.Equal("Create User", admin.Get(() => AdminScreen.Control<C1.Win.C1Command.C1DockingTab>(users, "c1DockTabUserAdmin").SelectedTab.Text));
            }
        }

        [Fact]
        public void CancellingANewUserClosesItsPageAndTheProgramGoesOn()
        {
            using (var admin = new AdminScreen("jsmith"))
            {
                var users = admin.OpenTask<UserAdminPane>("cmdCreateUserTask");
                admin.Click(users, "cmdCancelUserProfile");
                // Cancelling returns the screen to its Tasks tab, and the screen still answers Get
                // afterwards.
                Assert.Equal("Tasks", admin.Get(() => admin.Control<C1.Win.C1Command.C1DockingTab>("c1DockTabAdmin").SelectedTab.Text));
            }
        }

        [Fact]
        public void AnAdministratorResetsAPasswordAndDeactivatesAnAccountAfterConfirmingThenSeesItInactive()
        {
            // The user is created through the service before the screen opens, with role id 1
            // only; the service returns the generated user id.
            var create = new org.fentetix.client.ws.UserAdminServices.UserAdminServices();
            string userId = create.createUser(new org.fentetix.client.ws.UserAdminServices.user
            {
                firstName = "Owen", lastName = "Quill", agencyId = "FCPD", defaultLocationId = "VA-FAIRFAX",
                birthDate = new DateTime(1980, 1, 2), birthDateSpecified = true,
                roles = new[] { new org.fentetix.client.ws.UserAdminServices.role { roleId = "1" } }
            }, org.fentetix.cmcf.CMCFManager.GetInstance().CMM.SecurityToken).userId;
            using (var admin = new AdminScreen("jsmith"))
            {
                var users = admin.OpenTask<UserAdminPane>("cmdUserAdministrationTask");
                Search(admin, users, "quill");
                ShowProfile(admin, users, userId);

                admin.Click(users, "cmdResetPwdUser");
                // Reset asks for confirmation first, and Submit carries it out.
                admin.Click(users, "cmdConfirmUserSubmit");
                admin.WaitFor(() => AdminScreen.Control<TextBox>(users, "txtPwdResetText").Text.StartsWith("The temporary password is: "), "temporary password");
                string text = admin.Get(() => AdminScreen.Control<TextBox>(users, "txtPwdResetText").Text);
                string password = text.Substring("The temporary password is: ".Length, 8);
                // Besides the prefix, the reset text must hold a (.
                Assert.Contains("(", text);
                Assert.False(string.IsNullOrEmpty(new org.fentetix.client.ws.LoginAPI.LoginAPIService().login(userId, password)));
                Assert.True(admin.Get(() => AdminScreen.Control<Button>(users, "cmdConfirmUserPrint").Enabled), "Print");

                // Done on the confirmation page returns to the profile, and WaitForProfile waits
                // until it is loaded again.
                WaitForProfile(admin, users, userId, "cmdConfirmUserCancel");
                admin.Click(users, "cmdDeactivateUser");
                // The first Deactivate click only shows Confirm inactive; the stored account stays
                // active until Submit.
                Assert.Equal("Confirm inactive", admin.Get(() => AdminScreen.Control<Label>(users, "lblConfirmUserStatus").Text));
                Assert.Equal("active", new UserAdmin.UserAdminAPIService().getUserAdminProfile(userId, CMCFManager.GetInstance().CMM.SecurityToken).user.status);
                admin.Click(users, "cmdConfirmUserSubmit");
                admin.WaitFor(() => AdminScreen.Control<Label>(users, "lblConfirmUserError").Text == "User account deactivated.", "deactivated");
                // Once the account is deactivated, logging in with the temporary password raises a
                // SOAP fault.
                Assert.Throws<System.Web.Services.Protocols.SoapException>(() => new org.fentetix.client.ws.LoginAPI.LoginAPIService().login(userId, password));

                admin.Click(users, "cmdConfirmUserCancel");
                // Done returns to the same user's profile, now marked inactive, with only the
                // search and profile tabs left.
                admin.WaitFor(() => Info(admin, users) == "This user is inactive.", "the inactive profile after Done");
                Assert.Equal(userId, admin.Get(() => AdminScreen.Control<Label>(users, "lblMyUserID").Text));
                Assert.Equal("User Search|User Profile", admin.Get(() => string.Join("|", AdminScreen.Control<TabControl>(users, "c1DockTabUserAdmin").TabPages.Cast<TabPage>().Select(p => p.Text))));
                Assert.True(admin.Get(() => AdminScreen.Control<TabPage>(users, "c1dtpUser").Visible), "the profile page shown");
            }
        }
    }
}
