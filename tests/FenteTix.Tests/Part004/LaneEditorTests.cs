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
    [Collection("CMCF")]
    public class LaneEditorTests
    {
        /// <summary>The lanes as "image key=status", left to right.</summary>
        static string[] Lanes(ArrayList layout)
        {
            return layout.Cast<NameValueCollection>().Select(l => l.GetKey(0) + "=" + l[0]).ToArray();
        }

        /// <summary>Saves the layout for the incident as the incident screen does and waits until the server has it.</summary>
        static string Save(string incidentId, LaneConfigData lanes)
        {
            string xml = LanesConfigUtilities.GetLanesInfoXMLByLanesConfigData(lanes);
            LanesConfigUtilities.SaveLanesXMLPerIncidentID(incidentId, xml);
            Assert.True(SpinWait.SpinUntil(() => LaneEditor.Read(incidentId) == xml, 10000), "lanes not saved");
            return xml;
        }

        [Fact]
        public void TheFullEditorEditsAnIncidentsLanesAndTheSavedLayoutIsReadBack()
        {
            string seeded = null;
            LaneConfigData lanes = null;
            using (var editor = new LaneEditor(() =>
            {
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
                Assert.Equal("East", UiThread.Run(() => editor.Control<ComboBox>("ddlRoadDirectionRight").Text));
                editor.Click("btnSaveAndClose");
                Assert.True(editor.Returned);

                LaneConfigData edited = editor.Dialog.LanesLayoutAndStatusInfo;
                Assert.Equal(LaneConfigEnums.enRequestedAction.SAVE_SET, edited.LanesEditorExitState);
                try
                {
                    LaneConfigData back = LanesConfigUtilities.GetLanesConfigDataByLanesInfoXML(Save("INC1001", edited));
                    Assert.Equal(new[]
                    {
                        "link_ShoulderLeft.GIF=OPEN", "link_TravelLaneLeft.GIF=OPEN", "link_TravelLaneLeft.GIF=CLOSED",
                        "link_MedianLeft.GIF=OPEN", "link_TravelLaneRight.GIF=OPEN", "link_TravelLaneRight.GIF=OPEN",
                        "link_TravelLaneRight.GIF=CLOSED", "link_ShoulderRight.GIF=OPEN",
                    }, Lanes(back.LanesLayout));
                    Assert.Equal("west", back.RoadOrientationLeft);
                    Assert.Equal("east", back.RoadOrientationRight);
                }
                finally
                {
                    LanesConfigUtilities.SaveLanesXMLPerIncidentID("INC1001", seeded);
                    Assert.True(SpinWait.SpinUntil(() => LaneEditor.Read("INC1001") == seeded, 10000));
                }
            }
        }
    }
}
