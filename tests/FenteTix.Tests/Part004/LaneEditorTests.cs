/*
 * Drives the full and quick lane editors modally through LaneEditor, clicking their buttons and
 * reading their messages on the UI thread, then checks the layout each one hands back and how that
 * layout survives conversion to lane XML and back. Tests that write INC1001's lanes go through
 * SavedAndReadBack, which saves and then polls the read work item until the same XML returns. It
 * parses that XML and afterwards restores the seeded XML, so later tests start from the original
 * layout. The remaining tests check the XML parser and the lane sizing directly, with no dialog.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using org.fentetix.client.common;
using org.fentetix.client.lanesconfig;
using Xunit;
using UiThread = FenteTix.Tests.Part012.UiThread;

namespace FenteTix.Tests.Part004
{
    /// <summary>
    /// Shares the CMCF collection with the file tests, so they run one at a time against the same
    /// signed-in client and incident.
    /// </summary>
    [Collection("CMCF")]
    public class LaneEditorTests
    {
        /// <summary>The lanes as "image key=status", left to right.</summary>
        static string[] Lanes(ArrayList layout)
        {
            // Each lane is a NameValueCollection with one entry, image key to status, so a lane
            // reads as link_TravelLaneLeft.GIF=OPEN; an empty status leaves a trailing =.
            return layout.Cast<NameValueCollection>().Select(l => l.GetKey(0) + "=" + l[0]).ToArray();
        }

        /// <summary>
        /// Saves the layout for INC1001 as the incident screen does, waits until the server has it and
        /// returns what is read back; then saves the lanes it had before again.
        /// </summary>
        static LaneConfigData SavedAndReadBack(LaneConfigData lanes, string before)
        {
            string xml = LanesConfigUtilities.GetLanesInfoXMLByLanesConfigData(lanes);
            try
            {
                LanesConfigUtilities.SaveLanesXMLPerIncidentID("INC1001", xml);
                // Reads repeatedly, for up to ten seconds, until the stored XML equals what was
                // sent, because the save is only confirmed once a read returns it.
                Assert.True(SpinWait.SpinUntil(() => LaneEditor.Read("INC1001") == xml, 10000), "lanes not saved");
                // The result is parsed from a fresh read, not taken from the object that was
                // saved.
                return LanesConfigUtilities.GetLanesConfigDataByLanesInfoXML(LaneEditor.Read("INC1001"));
            }
            finally
            {
                // Restored in finally, also after a failed assert, so INC1001 keeps its seeded
                // lanes for the other tests.
                LanesConfigUtilities.SaveLanesXMLPerIncidentID("INC1001", before);
                Assert.True(SpinWait.SpinUntil(() => LaneEditor.Read("INC1001") == before, 10000));
            }
        }

        [Fact]
        public void TheFullEditorEditsAnIncidentsLanesAndTheSavedLayoutIsReadBack()
        {
            string seeded = null;
            LaneConfigData lanes = null;
            using (var editor = new LaneEditor(() =>
            {
                // Runs inside the create callback on the UI thread; seeded is kept so
                // SavedAndReadBack can restore it.
                seeded = LaneEditor.Read("INC1001");
                lanes = LanesConfigUtilities.GetLanesConfigDataByLanesInfoXML(seeded);
                return new frmLaneEditor(lanes);
            }))
            {
                Assert.Equal(LaneConfigEnums.enDirectionMode.Bidirectional, lanes.RoadFormat);
                Assert.Equal("South", UiThread.Run(() => editor.Control<ComboBox>("ddlRoadDirectionLeft").Text));
                editor.Click("btnTravelLaneRight");      // from the right palette: a lane at the right end, selected
                editor.Click("btnCloseLane");
                editor.Click("btnMoveSelectedLaneLeft"); // inside the right shoulder
                UiThread.Run(() => editor.Control<ComboBox>("ddlRoadDirectionLeft").SelectedIndex = 1);
                // Picking index 1 in the left box changes the right box to East as well.
                Assert.Equal("East", UiThread.Run(() => editor.Control<ComboBox>("ddlRoadDirectionRight").Text));
                editor.Click("btnSaveAndClose");
                Assert.True(editor.Returned);

                LaneConfigData edited = editor.Dialog.LanesLayoutAndStatusInfo;
                Assert.Equal(LaneConfigEnums.enRequestedAction.SAVE_SET, edited.LanesEditorExitState);
                LaneConfigData back = SavedAndReadBack(edited, seeded);
                // After the round trip, the added closed travel lane sits just before the right
                // shoulder, and the seeded lanes keep their OPEN and CLOSED statuses.
                Assert.Equal(new[]
                {
                    "link_ShoulderLeft.GIF=OPEN", "link_TravelLaneLeft.GIF=OPEN", "link_TravelLaneLeft.GIF=CLOSED",
                    "link_MedianLeft.GIF=OPEN", "link_TravelLaneRight.GIF=OPEN", "link_TravelLaneRight.GIF=OPEN",
                    "link_TravelLaneRight.GIF=CLOSED", "link_ShoulderRight.GIF=OPEN",
                }, Lanes(back.LanesLayout));
                // Orientations come back in lower case: the left box's index 1 as west and the
                // right box as east.
                Assert.Equal("west", back.RoadOrientationLeft);
                Assert.Equal("east", back.RoadOrientationRight);
            }
        }
    
        [Fact]
        public void TheFullEditorsSaveRefusesALayoutWithoutLanesWithAMedianAtAnEndOrWithoutOrientation()
        {
            // Starts from an empty layout; each refused save shows a message box and leaves the
            // dialog open.
            using (var editor = new LaneEditor(() => new frmLaneEditor()))
            {
                var left = editor.Control<ComboBox>("ddlRoadDirectionLeft");
                // A lone median is both the left-most and the right-most lane.
                editor.Click("btnMedianRight");
                // Orientation is checked before lane types, so this is the only message while no
                // orientation is set.
                Assert.Equal("Road orientation must be set.\nPlease correct before saving changes.", editor.MessageAfterClick("btnSaveAndClose"));
                UiThread.Run(() => left.SelectedIndex = 0);
                Assert.Equal("The left-most lane must be either merge lane, exit lane, sholder or travel lane.\n" +
                    "The right-most lane must be either merge lane, exit lane, sholder or travel lane.\nPlease correct before saving changes.",
                    editor.MessageAfterClick("btnSaveAndClose"));
                // Removing the median leaves no lanes at all.
                editor.Click("btnRemoveLane");
                Assert.Equal("At least one lane must be created\nPlease correct before saving changes.", editor.MessageAfterClick("btnSaveAndClose"));
                Assert.True(UiThread.Run(() => editor.Dialog.Visible));

                editor.Click("btnTravelLaneLeft");
                editor.Click("btnTravelLaneRight");
                // One lane from each palette gives two directions, so the switch to one-way is
                // refused with a message.
                Assert.Equal("Cannot switch to unidirectional road format. Lanes with different directions are detected.",
                    editor.MessageAfter(() => editor.Control<CheckBox>("chkUnidirectionalMode").Checked = true));
                editor.Click("btnSaveAndClose");
                Assert.True(editor.Returned);
                // Lanes added in the editor carry an empty status, and index 0 in the left box
                // yields north on the right.
                Assert.Equal(new[] { "link_TravelLaneLeft.GIF=", "link_TravelLaneRight.GIF=" }, Lanes(editor.Dialog.LanesLayoutAndStatusInfo.LanesLayout));
                Assert.Equal("north", editor.Dialog.LanesLayoutAndStatusInfo.RoadOrientationRight);
            }
        }

        [Fact]
        public void AOneWayRoadTurnsItsLanesToTheOrientationChosenInTheSingleBox()
        {
            using (var editor = new LaneEditor(() => new frmLaneEditor()))
            {
                // Two lanes from the same palette share a direction, so the one-way switch is
                // allowed.
                editor.Click("btnTravelLaneRight");
                editor.Click("btnTravelLaneRight");
                UiThread.Run(() => editor.Control<CheckBox>("chkUnidirectionalMode").Checked = true);
                Assert.True(UiThread.Run(() => editor.Control<Panel>("panelRoadOrientationSingle").Visible));
                UiThread.Run(() => editor.Control<ComboBox>("ddlRoadDirectionSingle").SelectedItem = "South");
                editor.Click("btnSaveAndClose");
                Assert.True(editor.Returned);

                LaneConfigData lanes = editor.Dialog.LanesLayoutAndStatusInfo;
                Assert.Equal(LaneConfigEnums.enDirectionMode.Unidirectional, lanes.RoadFormat);
                Assert.Equal("south", lanes.RoadOrientationSingle);
                LaneConfigData back = LanesConfigUtilities.GetLanesConfigDataByLanesInfoXML(LanesConfigUtilities.GetLanesInfoXMLByLanesConfigData(lanes));
                // After the XML round trip, both lanes read back as left travel lanes with status
                // OPEN, even though they were added from the right palette with an empty status.
                Assert.Equal(new[] { "link_TravelLaneLeft.GIF=OPEN", "link_TravelLaneLeft.GIF=OPEN" }, Lanes(back.LanesLayout));
                Assert.Equal(LaneConfigEnums.enDirectionMode.Unidirectional, back.RoadFormat);
            }
        }

        [Fact]
        public void TheQuickEditorSwitchesALanesStatusByDoubleClickAndSavesIt()
        {
            string seeded = null;
            using (var editor = new LaneEditor(() =>
            {
                seeded = LaneEditor.Read("INC1001");
                return new frmLaneEditorLight(LanesConfigUtilities.GetLanesConfigDataByLanesInfoXML(seeded));
            }))
            {
                var lanes = editor.Control<FlowLayoutPanel>("flowLayoutPanelLanes");
                // The seeded layout shows as seven lane controls, in layout order.
                Assert.Equal(7, UiThread.Run(() => lanes.Controls.Count));
                Assert.Equal("South", UiThread.Run(() => editor.Control<ComboBox>("ddlRoadDirectionLeft").Text));
                LaneEditor.DoubleClick(UiThread.Run(() => lanes.Controls[1]));   // open → closed
                LaneEditor.DoubleClick(UiThread.Run(() => lanes.Controls[2]));   // closed → unknown
                editor.Click("btnSaveAndReturn");
                Assert.True(editor.Returned);

                LaneConfigData edited = editor.Dialog.LanesLayoutAndStatusInfo;
                // Saving from the quick editor with the seeded layout sets the exit state to
                // Update.
                Assert.Equal(LaneConfigEnums.enRequestedAction.Update, edited.LanesEditorExitState);
                LaneConfigData back = SavedAndReadBack(edited, seeded);
                // Only the two double-clicked lanes change, each stepping its status once.
                Assert.Equal(new[] { "OPEN", "CLOSED", "UNKNOWN", "OPEN", "OPEN", "OPEN", "OPEN" },
                    back.LanesLayout.Cast<NameValueCollection>().Select(l => l[0]).ToArray());
                Assert.Equal("south", back.RoadOrientationLeft);
            }
        }

        [Fact]
        public void TheQuickEditorWantsAnOrientationBeforeSavingAndFlashesItsBoxes()
        {
            // A layout with no orientation set, so the quick editor refuses to save it.
            var lanes = new LaneConfigData { RoadFormat = LaneConfigEnums.enDirectionMode.Dual };
            lanes.LanesLayout.Add(new NameValueCollection { { "link_TravelLaneLeft.GIF", "OPEN" } });
            lanes.LanesLayout.Add(new NameValueCollection { { "link_TravelLaneRight.GIF", "OPEN" } });
            using (var editor = new LaneEditor(() => new frmLaneEditorLight(lanes)))
            {
                var left = editor.Control<ComboBox>("ddlRoadDirectionLeft");
                LaneEditor.DoubleClick(UiThread.Run(() => editor.Control<FlowLayoutPanel>("flowLayoutPanelLanes").Controls[0]));
                Assert.Equal("Please define road orientation by clicking on one of the flashing dropdown boxes.", editor.MessageAfterClick("btnSaveAndReturn"));
                // Polled, since the box's red flash may appear only after the message has closed.
                Assert.True(UiThread.WaitFor(() => left.BackColor == System.Drawing.Color.Red), "box not flashing");
                Assert.True(UiThread.Run(() => editor.Dialog.Visible));

                UiThread.Run(() => left.SelectedIndex = 1);
                editor.Click("btnSaveAndReturn");
                Assert.True(editor.Returned);
                Assert.Equal("east", editor.Dialog.LanesLayoutAndStatusInfo.RoadOrientationRight);
                // Once an orientation is chosen in this editor, the exit state here is SAVE_SET.
                Assert.Equal(LaneConfigEnums.enRequestedAction.SAVE_SET, editor.Dialog.LanesLayoutAndStatusInfo.LanesEditorExitState);
            }
        }

        [Fact]
        public void ALaneWithATypeElementButNoDirectionDoesNotStopTheOtherLanesBeingRead()
        {
            // The middle lane gives its type as a child element and has no direction attribute; it
            // is read with an empty image key, and the lanes on either side still parse.
            LaneConfigData lanes = LanesConfigUtilities.GetLanesConfigDataByLanesInfoXML(
                "<Link xmlns=\"http://fentetix.net/transportation/1\"><LinkComponents><Segment>" +
                "<Lane direction=\"south\" status=\"open\" type=\"through lanes\" />" +
                "<Lane status=\"closed\"><type>left exit ramp</type></Lane>" +
                "<Lane direction=\"south\" status=\"blocked\" type=\"through lanes\" />" +
                "</Segment></LinkComponents></Link>");
            Assert.Equal(new[] { "link_TravelLaneLeft.GIF=OPEN", "=CLOSED", "link_TravelLaneLeft.GIF=CLOSED" }, Lanes(lanes.LanesLayout));
            // The south lanes set the single orientation.
            Assert.Equal("south", lanes.RoadOrientationSingle);
        }

        [Fact]
        public void LanesShownWithRoomToSpareGrowToFillItAndStayInside()
        {
            var lanes = new LaneConfigData();
            lanes.LanesLayout.Add(new NameValueCollection { { "link_TravelLaneLeft.GIF", "OPEN" } });
            lanes.LanesLayout.Add(new NameValueCollection { { "link_TravelLaneRight.GIF", "OPEN" } });
            UiThread.Run(() =>
            {
                using (var panel = new Panel { Width = 344, Height = 182 })    // the incident pane's lanes, at its size
                {
                    var flow = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
                    panel.Controls.Add(flow);
                    // Lanes are built at 32 by 50; the asserts check that ShowLanes grows each one
                    // past that size while the flow panel stays inside 344 by 182.
                    LanesConfigUtilities.ShowLanes(flow, LanesConfigUtilities.GetLanesObjectsByLanesSnapshot(lanes.LanesLayout, null, 32, 50));
                    Assert.All(flow.Controls.Cast<Control>(), l => Assert.True(l.Width > 32 && l.Height > 50, "lane of " + l.Size));
                    Assert.True(flow.Right <= panel.Width && flow.Bottom <= panel.Height, "lanes outside the panel: " + flow.Bounds);
                }
            });
        }

        [Fact]
        public void TheQuickEditorHandsTheFullEditorsLayoutToTheCallerAndNoneWhenClosedWithoutSaving()
        {
            string seeded = LaneEditor.Read("INC1001");
            using (var editor = new LaneEditor(() => new frmLaneEditorLight(LanesConfigUtilities.GetLanesConfigDataByLanesInfoXML(seeded))))
            {
                // The click shows the full editor modally, so it is queued with BeginInvoke; that
                // lets this call return and the test find the new form.
                UiThread.Run(() => editor.Control<Button>("btnFullEditor").BeginInvoke((System.Action)(() => editor.Click("btnFullEditor"))));
                frmLaneEditor full = null;
                Assert.True(UiThread.WaitFor(() => (full = Application.OpenForms.OfType<frmLaneEditor>().FirstOrDefault(f => f.Visible)) != null), "full editor not shown");
                LaneEditor.Click(full, "btnTravelLaneLeft");
                LaneEditor.Click(full, "btnSaveAndClose");
                Assert.True(editor.Returned);

                LaneConfigData result = editor.Dialog.LanesLayoutAndStatusInfo;
                // The quick editor passes on the full editor's own LaneConfigData object, not a
                // copy of it.
                Assert.Same(full.LanesLayoutAndStatusInfo, result);
                Assert.Equal(LaneConfigEnums.enRequestedAction.SAVE_SET, result.LanesEditorExitState);
                // The seven seeded lanes plus the left travel lane, which the full editor put
                // first.
                Assert.Equal(8, result.LanesLayout.Count);
                Assert.Equal("link_TravelLaneLeft.GIF=", Lanes(result.LanesLayout)[0]);
            }
            using (var editor = new LaneEditor(() => new frmLaneEditorLight(LanesConfigUtilities.GetLanesConfigDataByLanesInfoXML(seeded))))
            {
                // Closing without saving leaves LanesLayout null and the exit state NONE.
                editor.Click("btnCloseWithoutSaving");
                Assert.True(editor.Returned);
                Assert.Null(editor.Dialog.LanesLayoutAndStatusInfo.LanesLayout);
                Assert.Equal(LaneConfigEnums.enRequestedAction.NONE, editor.Dialog.LanesLayoutAndStatusInfo.LanesEditorExitState);
            }
        }
    }
}
