/*
 * Drives the client's query pane through the QueryPane helper, which opens the pane and runs each
 * read or action on the UI thread (Get, Do, Click, Press). WaitFor waits for a condition and takes
 * a description and an optional timeout in milliseconds. Most tests sign the user in to one or
 * more query systems, fill a tab, submit, and check either the validation message or the result
 * card that is added to the list returned by Cards. The CoMPASS tests publish a request through
 * the BrokerConnectionManager singleton and collect the replies from its response node into a list
 * guarded by a lock. Session, QueryManager and the broker are singletons whose state outlives a
 * test, so the Collection attribute keeps these tests from running in parallel with others in that
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using C1.Win.C1List;
using gov.compass.broker.client;
using org.fentetix.client;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.client.query;
using Xunit;
using UiThread = FenteTix.Tests.Part012.UiThread;

namespace FenteTix.Tests.Part015
{
    /// <summary>The query jobs of jsmith (VCIN, MILES, WALES and LINX user) through the query pane, against the server stand-in's query systems.</summary>
    [Collection("CMCF")]
    public class QueryTests
    {
        /// <summary>
        /// The pane's grid lists the user's query systems, in a fixed order.
        /// </summary>
        [Fact]
        public void TheQueryButtonOpensThePaneWithTheUsersQuerySystems()
        {
            using (var pane = new QueryPane())
            {
                // The pane is docked and visible as soon as it has been opened.
                Assert.True(pane.Get(() => pane.Form.Visible && pane.Form.IsDocked));
                var grid = pane.Control<C1FlexGrid>("grdQuerySystems");
                // Data rows begin after the fixed rows, so the range starts at Rows.Fixed and
                // counts Rows.Count minus Rows.Fixed rows: one header row and five systems give
                // rows 1 to 5.
                Assert.Equal(new[] { "VCIN", "METERS", "WALES", "LINXNCR", "LINXVA" },
                    pane.Get(() => Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).Select(r => grid.GetData(r, "system").ToString()).ToArray()));
            }
        }

        [Fact]
        public void SigningInToVcinAndOutAndARefusedWalesSignIn()
        {
            using (var pane = new QueryPane())
            {
                // VCIN is signed out first, so the sign-in starts from a known state whatever
                // earlier tests left.
                pane.Logout(QuerySource.VCIN);
                pane.Login(QuerySource.VCIN);
                pane.WaitFor(() => pane.LoginStatus(QuerySource.VCIN) == QueryLoginStatus.LoggedIn, "VCIN sign-in");
                // Status gives the state and the message as two texts joined by '|'.
                Assert.Equal("Logged In|Logged in to VCIN as FCPD-1042.", pane.Status(QuerySource.VCIN));
                // A VCIN sign-in shows the person tab, and the sign-out at the end hides it again.
                Assert.True(pane.Get(() => pane.Control<C1DockingTabPage>("c1DtpPerson").TabVisible));

                // Login takes pairs of field name and value for the credential boxes of the system
                // being signed in to.
                pane.Login(QuerySource.WALES, "txtWalesUserId", "JSMITH", "txtWalesPassword", "wrong");
                pane.WaitFor(() => pane.Status(QuerySource.WALES).StartsWith("Login Failed"), "WALES refusal");
                Assert.Equal("Login Failed|Invalid user id or password.", pane.Status(QuerySource.WALES));

                // cmdLogout acts on the selected row of the systems grid, so VCIN's row, found
                // through Row, is selected first.
                pane.Do(() => pane.Control<C1FlexGrid>("grdQuerySystems").Select(pane.Row(QuerySource.VCIN), 1));
                pane.Click("cmdLogout");
                pane.WaitFor(() => pane.LoginStatus(QuerySource.VCIN) == QueryLoginStatus.LoggedOut, "VCIN sign-out");
                Assert.False(pane.Get(() => pane.Control<C1DockingTabPage>("c1DtpPerson").TabVisible));
            }
        }
    

        [Fact]
        public void APersonQueryIsCheckedThenAnsweredWithAHitOfTheWantedRecord()
        {
            using (var pane = new QueryPane())
            {
                pane.LoginVcin();
                // The card count is taken before submitting, so that the new card can be awaited
                // as count + 1.
                int cards = pane.Cards().Length;
                pane.ShowTab("c1DtpPerson");
                pane.Do(() =>
                {
                    pane.Control<TextBox>("txtLastName").Text = "Doe";
                    pane.Control<TextBox>("txtFirstName").Text = "John";
                    pane.Control<C1Combo>("c1cboPersonSex").SelectedValue = "M";
                    pane.Control<C1Combo>("c1cboPersonRace").SelectedValue = "W";
                    pane.Control<C1Combo>("c1cboPersonState").SelectedValue = "VA";
                });
                pane.Click("cmdPersonSubmit");
                // Without a date of birth the submit is refused through the date field's error
                // provider, and no card is added.
                Assert.Equal("DOB is required.", pane.Error("dobErrorProvider", "c1dteDob"));
                Assert.Equal(cards, pane.Cards().Length);

                pane.Do(() => pane.Control<C1DateEdit>("c1dteDob").Value = new DateTime(1975, 4, 12));
                pane.Click("cmdPersonSubmit");
                // Waits for the card count to reach cards + 1 and returns the card to inspect.
                QueryResult card = pane.WaitForCompleteCard(cards + 1);
                // The card's NCIC counter shows one response, and its hits text names the record
                // type.
                Assert.Equal("1", pane.Get(() => QueryPane.Part<Label>(card, "mylblNCICCount").Text));
                Assert.Contains("WANTED PERSON", pane.Get(() => QueryPane.Part<RichTextBox>(card, "hitsDisplay").Text));
            }
        }
    

        [Fact]
        public void PlateArticleGunAndBoatQueriesAreEachCheckedThenAnsweredFromTheRecords()
        {
            using (var pane = new QueryPane())
            {
                pane.LoginVcin();
                int cards = pane.Cards().Length;

                // a plate of another state than VCIN's needs its expiration year (the state fills it in; the user empties it); the stolen car is a hit
                pane.ShowTab("c1DtpVehicle");
                pane.Do(() =>
                {
                    pane.Control<TextBox>("txtLicPlate").Text = "2BX4411";
                    pane.Control<C1Combo>("c1cboLicState").SelectedValue = "MD";
                    pane.Control<C1Combo>("c1cboVehType").SelectedValue = "PC";
                    pane.Control<C1TextBox>("c1txtExpYear").Value = DBNull.Value;
                });
                pane.Click("cmdVihSubmit");
                // The empty year is reported through the error provider on that field.
                Assert.Equal("Expiration Year required.", pane.Error("expYearErrorProvider", "c1txtExpYear"));
                pane.Do(() => pane.Control<C1TextBox>("c1txtExpYear").Value = "2025");
                pane.Click("cmdVihSubmit");
                // ++cards both moves the running count on and gives the number the next card must
                // reach, so each section waits for exactly one more card.
                QueryResult card = pane.WaitForCompleteCard(++cards);
                Assert.Contains("STOLEN VEHICLE", pane.Get(() => QueryPane.Part<RichTextBox>(card, "hitsDisplay").Text));

                // an article needs its serial or owner-applied number
                pane.ShowTab("c1DtpArticle", "c1DtpArticles");
                pane.Do(() => pane.Control<C1Combo>("c1cboArticleType").SelectedValue = "TELEVISION");
                pane.Click("cmdArtSubmit");
                // Article errors show in a label rather than through an error provider.
                Assert.Equal("Invalid input. Required data is missing.", pane.Get(() => pane.Control<Label>("lblArtErrorMsg").Text));
                pane.Do(() => pane.Control<TextBox>("txtSerialNumber").Text = "SN998877");
                pane.Click("cmdArtSubmit");
                card = pane.WaitForCompleteCard(++cards);
                Assert.Contains("STOLEN ARTICLE", pane.Get(() => QueryPane.Part<RichTextBox>(card, "hitsDisplay").Text));

                // a gun needs its caliber
                pane.ShowTab("c1DtpArticle", "c1DtpGuns");
                // The gun fields are cleared first, so the check sees only the values set here.
                pane.Click("cmdGunClear");
                pane.Do(() =>
                {
                    pane.Control<TextBox>("txtGunSerialNumber").Text = "SW778899";
                    pane.Control<C1Combo>("c1cboGunMake").SelectedValue = "SMITH AND WESSON";
                });
                pane.Click("cmdGunSubmit");
                Assert.Equal("Gun caliber is required.", pane.Error("caliberErrorProvider", "c1cboCaliber"));
                pane.Do(() => pane.Control<C1Combo>("c1cboCaliber").SelectedValue = "38");
                pane.Click("cmdGunSubmit");
                card = pane.WaitForCompleteCard(++cards);
                // A gun with no stolen record still gets one NCIC and one DMV response and no
                // local one, and its hits text names no stolen record.
                Assert.Equal(new[] { "1", "1", "0" }, pane.Get(() => new[] { "mylblNCICCount", "mylblDMVCount", "mylblLocalCount" }.Select(l => QueryPane.Part<Label>(card, l).Text).ToArray()));
                Assert.DoesNotContain("STOLEN", pane.Get(() => QueryPane.Part<RichTextBox>(card, "hitsDisplay").Text));

                // a boat is asked by its hull number or its registration, not both
                pane.ShowTab("c1DtpBoat");
                pane.Do(() =>
                {
                    pane.Control<TextBox>("txtBoatRegistration").Text = "MD1234AB";
                    pane.Control<TextBox>("txtBoatHullNumber").Text = "ABC12345D404";
                });
                pane.Click("cmdBoatSubmit");
                // A boat with both identifiers is refused with a label message.
                Assert.Equal("Invalid input. Boat hull number or boat registration is allowed, but NOT both.", pane.Get(() => pane.Control<Label>("lblBoatErrorMsg").Text));
                // With the registration emptied, the hull number alone is accepted, and the answer
                // is one DMV response.
                pane.Do(() => pane.Control<TextBox>("txtBoatRegistration").Text = "");
                pane.Click("cmdBoatSubmit");
                card = pane.WaitForCompleteCard(++cards);
                Assert.Equal("1", pane.Get(() => QueryPane.Part<Label>(card, "mylblDMVCount").Text));
            }
        }
    

        /// <summary>
        /// The card's shortcut buttons and the filter tree pick which responses the details list
        /// shows.
        /// </summary>
        [Fact]
        public void AResultsDetailsFollowTheCardsShortcutsAndTheFilterTree()
        {
            using (var pane = new QueryPane())
            {
                pane.LoginVcin();
                // PersonQuery returns the card of a submitted person query.
                QueryResult card = pane.PersonQuery("Doe", "John", new DateTime(1975, 4, 12));

                // The card's NCIC button limits the details to the NCIC response.
                pane.ClickCard(card, "btnNCIC");
                pane.WaitFor(() => pane.Details().Length == 1, "the NCIC response alone");
                Assert.Contains("WANTED PERSON", pane.Get(() => pane.Details()[0].ResponseText));
                // Each filter row is a name and a count: ALL and the CJIS branch hold both
                // responses, and the DMV and NCIC leaves hold one each.
                Assert.Equal(new[] { "ALL 2", "CJIS 2", "DMV 1", "NCIC 1" }, pane.FilterRows().Take(4));

                // the tree's ALL node shows every response; the DMV shortcut the licence record
                pane.Do(() => pane.Control<C1FlexGrid>("c1grdFilterItems").Select(pane.Control<C1FlexGrid>("c1grdFilterItems").Rows.Fixed, 0));
                pane.WaitFor(() => pane.Details().Length == 2, "every response");
                pane.ClickCard(card, "btnDMV");
                // The DMV response is told apart by the licence number it carries.
                pane.WaitFor(() => pane.Details().Length == 1 && pane.Details()[0].ResponseText.Contains("OLN/T12345678"), "the DMV response alone");
            }
        }

        [Fact]
        public void ResponsesOnABranchOfTheFilterTreeAreAllKeptUnderItsOther()
        {
            // A ResponseTree for the METERS source, tested without the pane and fed three
            // no-record responses that differ only in activity type.
            var tree = new org.fentetix.client.query.filter.ResponseTree(QuerySource.METERS);
            // Maryland's parole replies go to MD/P&P, its other replies to MD
            foreach (QueryActivityType activity in new[] { QueryActivityType.Parole, QueryActivityType.Other, QueryActivityType.Other })
                tree.ProcessResponseForTree(new QueryResponse("q1", Guid.NewGuid().ToString(), QueryUrgency.Normal, QuerySource.METERS, "MD",
                    QueryResponseFlag.NoRecord, activity, QueryStatus.Complete, "NO RECORD", null, DateTime.Now, false, null, "/MD"));
            // Child nodes are keyed by their full path, so the state's node is found as "ALL/MD".
            ResponseNode md = tree.RootTreeNode.ChildNodes["ALL/MD"];
            // One parole response goes to P&P and two go to OTHER, so all three are kept. The
            // assertion also fixes the order in which the children are listed.
            Assert.Equal(new[] { "P&P 1", "OTHER 2" }, md.ChildNodes.Values.Select(n => n.Name + " " + n.QueryResponses.Count));
        }

        [Fact]
        public void AResultIsResubmittedKeptDeletedAndClearedOnceViewed()
        {
            using (var pane = new QueryPane())
            {
                pane.LoginVcin();
                // This card is marked Keep.
                QueryResult kept = pane.PersonQuery("Doe", "John", new DateTime(1975, 4, 12));
                pane.Do(() => QueryPane.Part<CheckBox>(kept, "chkKeep").Checked = true);
                // Of the next two cards, only the first has its details opened; the second is
                // never viewed.
                QueryResult viewed = pane.PersonQuery("Brown", "David", new DateTime(1990, 1, 30));
                QueryResult unviewed = pane.PersonQuery("Roe", "Jane", new DateTime(1982, 11, 3));
                pane.ClickCard(viewed, "mybtnDetails");
                // Opening the details of the viewed card lists its two responses.
                pane.WaitFor(() => pane.Details().Length == 2, "the viewed query's responses");

                // resubmitting fills the person tab again
                pane.ClickCard(viewed, "mybtnResubmit");
                // Resubmit selects the person tab and fills it from the card. The last name is
                // compared without regard to case.
                Assert.True(pane.Get(() => pane.Control<C1DockingTab>("c1DockTabQuery").SelectedTab == pane.Control<C1DockingTabPage>("c1DtpPerson")));
                Assert.Equal("Brown", pane.Get(() => pane.Control<TextBox>("txtLastName").Text), ignoreCase: true);

                // Clear Results removes the viewed query only
                int cards = pane.Cards().Length;
                pane.ShowTab("c1DtpResults");
                // Clear Results is on the results tab and takes off only the viewed card.
                pane.Click("cmdClearResults");
                pane.WaitFor(() => pane.Cards().Length == cards - 1, "the viewed card removed");
                Assert.DoesNotContain(viewed, pane.Cards());
                Assert.Contains(kept, pane.Cards());
                Assert.Contains(unviewed, pane.Cards());

                // Delete removes a card whatever its state, so the kept card is deleted too and
                // does not stay in the shared list.
                pane.ClickCard(unviewed, "cmdDelete");
                pane.WaitFor(() => !pane.Cards().Contains(unviewed), "the deleted card removed");
                pane.ClickCard(kept, "cmdDelete");
            }
        }

        [Fact]
        public void ClearResultsKeepsTheCardOfAQueryNotYetSubmitted()
        {
            using (var pane = new QueryPane())
            {
                pane.LoginVcin();
                QueryResult viewed = pane.PersonQuery("Brown", "David", new DateTime(1990, 1, 30));
                pane.ClickCard(viewed, "mybtnDetails");
                pane.WaitFor(() => pane.Details().Length == 2, "the viewed query's responses");

                // a query the server has not yet taken (as when it is slow) has no responses
                int cards = pane.Cards().Length;
                // The query is handed straight to the QueryManager singleton, bypassing the pane's
                // submit and its checks. The pane then shows a card for it.
                QueryManager.GetInstance().AddQuery(new Query(new QueryCriteria("Roe", "Jane", "", "1982", "11", "3", "F", "W", "VA", null, QuerySource.VCIN, false, false, false, null)));
                pane.WaitFor(() => pane.Cards().Length == cards + 1, "the new query's card");
                // The newest card is first in the list.
                QueryResult pending = pane.Cards()[0];
                pane.ShowTab("c1DtpResults");
                // The Clear Results button sits on an inner page of the results tab, which is
                // selected before the click.
                pane.Do(() => pane.Control<C1DockingTab>("c1DockTabResults").SelectedTab = pane.Control<C1DockingTabPage>("c1DtpResultsResults"));
                pane.Click("cmdClearResults");
                Assert.DoesNotContain(viewed, pane.Cards());
                Assert.Contains(pending, pane.Cards());
                // The pending card is deleted so it does not stay in the shared list.
                pane.ClickCard(pending, "cmdDelete");
            }
        }
    

        /// <summary>
        /// A name query published to the broker is run as a pane query, and each of its responses
        /// is sent back through the broker.
        /// </summary>
        [Fact]
        public void ACoMPASSNameQueryIsRunAndAnsweredThroughTheBrokerAndFlashesTheClosedPanesButton()
        {
            var broker = BrokerConnectionManager.GetInstance();
            var replies = new List<string>();
            // The handler can run off the test thread, so every read and write of replies takes
            // the lock.
            BrokerMessageReceivedEvent onReply = (node, type, xml) => { if (node == BrokerConnectionManager.ResponseNode) lock (replies) replies.Add(xml); };
            // The subscription and handler are set before publishing, so no reply can arrive
            // before they are in place.
            broker.SubscribeToNode(BrokerConnectionManager.ResponseNode);
            broker.MessageReceived += onReply;
            try
            {
                using (var pane = new QueryPane())
                {
                    pane.LoginVcin();
                    // CoMPASS handling is switched on in the session after sign-in. The finally
                    // block switches it off again, so later tests do not answer broker requests.
                    Session.GetInstance().Update(Session.COMPASS_ENABLED, true);
                    // The query count is taken before the request, so the test can check that
                    // exactly one query is added.
                    int queries = QueryManager.GetInstance().GetAllQuerysSorted().Count;
                    // The pane is closed, so the new result has to be shown by the Query button's
                    // alert.
                    pane.Do(() => pane.Form.Close());

                    // The request carries a CoMPASSID, which each reply must quote back as
                    // CoMPASSIDRef.
                    broker.Publish("/compass/query",
                        "<compb:BrokerMessage xmlns:compb='http://compass.gov/broker/1' xmlns:compbq='http://compass.gov/brokerquery/1'"
                        + " xmlns:niemcore='http://niem.gov/niem/niem-core/2.0' xmlns:jxdm='http://niem.gov/niem/domains/jxdm/4.0'>"
                        + "<compb:Metadata><compb:CoMPASSID>CMP-77</compb:CoMPASSID></compb:Metadata>"
                        + "<compbq:NameQuery><niemcore:Person><niemcore:PersonName><niemcore:PersonGivenName>JOHN</niemcore:PersonGivenName>"
                        + "<niemcore:PersonSurName>DOE</niemcore:PersonSurName><niemcore:PersonMiddleName /></niemcore:PersonName>"
                        + "<niemcore:PersonSexCode>M</niemcore:PersonSexCode><niemcore:PersonRaceCode>W</niemcore:PersonRaceCode>"
                        + "<niemcore:PersonLicenseIdentification><jxdm:IdentificationJurisdictionNCICLSTACode>VA</jxdm:IdentificationJurisdictionNCICLSTACode></niemcore:PersonLicenseIdentification>"
                        + "<niemcore:PersonBirthDate><niemcore:DateTime>1975-04-12</niemcore:DateTime></niemcore:PersonBirthDate></niemcore:Person>"
                        + "<compbq:PurposeCode>C</compbq:PurposeCode></compbq:NameQuery></compb:BrokerMessage>");

                    // each response goes back to the broker with the request's id
                    pane.WaitFor(() => { lock (replies) return replies.Count == 2; }, "two replies through the broker", 15000);
                    lock (replies)
                    {
                        Assert.All(replies, r => Assert.Contains("<ns5:CoMPASSIDRef>CMP-77</ns5:CoMPASSIDRef>", r));
                        Assert.Contains(replies, r => r.Contains("WANTED PERSON"));
                    }
                    // The broker request adds exactly one query.
                    Assert.Equal(queries + 1, QueryManager.GetInstance().GetAllQuerysSorted().Count);
                    // With the pane closed, the Query button alerts in red.
                    Assert.True(pane.Get(() => pane.Button(ButtonTypes.Query).Button.IsAlertOn), "the Query button alerts");
                    Assert.Equal(System.Drawing.Color.Red, pane.Get(() => pane.Button(ButtonTypes.Query).Button.CurrentAlertColor));
                }
            }
            finally
            {
                // The handler is removed in finally, so later tests' replies are not added to this
                // list.
                broker.MessageReceived -= onReply;
                Session.GetInstance().Update(Session.COMPASS_ENABLED, false);
            }
        }

        /// <summary>
        /// A name query with no middle name is run and answered.
        /// </summary>
        [Fact]
        public void ACoMPASSNameQueryWithoutAMiddleNameIsRunAndAnswered()
        {
            var broker = BrokerConnectionManager.GetInstance();
            var replies = new List<string>();
            BrokerMessageReceivedEvent onReply = (node, type, xml) => { if (node == BrokerConnectionManager.ResponseNode) lock (replies) replies.Add(xml); };
            broker.SubscribeToNode(BrokerConnectionManager.ResponseNode);
            broker.MessageReceived += onReply;
            try
            {
                using (var pane = new QueryPane())
                {
                    pane.LoginVcin();
                    Session.GetInstance().Update(Session.COMPASS_ENABLED, true);
                    // The same request as the previous test, but the PersonMiddleName element is
                    // left out entirely instead of being empty.
                    broker.Publish("/compass/query",
                        "<compb:BrokerMessage xmlns:compb='http://compass.gov/broker/1' xmlns:compbq='http://compass.gov/brokerquery/1'"
                        + " xmlns:niemcore='http://niem.gov/niem/niem-core/2.0' xmlns:jxdm='http://niem.gov/niem/domains/jxdm/4.0'>"
                        + "<compb:Metadata><compb:CoMPASSID>CMP-78</compb:CoMPASSID></compb:Metadata>"
                        + "<compbq:NameQuery><niemcore:Person><niemcore:PersonName><niemcore:PersonGivenName>JOHN</niemcore:PersonGivenName>"
                        + "<niemcore:PersonSurName>DOE</niemcore:PersonSurName></niemcore:PersonName>"
                        + "<niemcore:PersonSexCode>M</niemcore:PersonSexCode><niemcore:PersonRaceCode>W</niemcore:PersonRaceCode>"
                        + "<niemcore:PersonLicenseIdentification><jxdm:IdentificationJurisdictionNCICLSTACode>VA</jxdm:IdentificationJurisdictionNCICLSTACode></niemcore:PersonLicenseIdentification>"
                        + "<niemcore:PersonBirthDate><niemcore:DateTime>1975-04-12</niemcore:DateTime></niemcore:PersonBirthDate></niemcore:Person>"
                        + "<compbq:PurposeCode>C</compbq:PurposeCode></compbq:NameQuery></compb:BrokerMessage>");

                    // the middle name is optional: the query is run all the same
                    pane.WaitFor(() => { lock (replies) return replies.Count == 2; }, "two replies through the broker", 15000);
                    // Both conditions must hold in the same reply: the hit and this request's id.
                    lock (replies)
                        Assert.Contains(replies, r => r.Contains("WANTED PERSON") && r.Contains("<ns5:CoMPASSIDRef>CMP-78</ns5:CoMPASSIDRef>"));
                }
            }
            finally
            {
                broker.MessageReceived -= onReply;
                Session.GetInstance().Update(Session.COMPASS_ENABLED, false);
            }
        }
    

        /// <summary>
        /// Keyboard shortcuts pick the query tabs and switch the window mode.
        /// </summary>
        [Fact]
        public void ShiftF11AndEscapeSwitchFullScreenAndControlFKeysPickTheTabs()
        {
            using (var pane = new QueryPane())
            {
                pane.LoginVcin();
                // Ctrl+F5 selects the vehicle tab, and Ctrl+F2 the person tab.
                pane.Press(Keys.Control | Keys.F5);
                Assert.True(pane.Get(() => pane.Control<C1DockingTab>("c1DockTabQuery").SelectedTab == pane.Control<C1DockingTabPage>("c1DtpVehicle")));
                pane.Press(Keys.Control | Keys.F2);
                Assert.True(pane.Get(() => pane.Control<C1DockingTab>("c1DockTabQuery").SelectedTab == pane.Control<C1DockingTabPage>("c1DtpPerson")));

                // Shift+F11 sets the session's window mode to fullscreen. Escape sets it to
                // undocked rather than docked, with the pane and its centre part visible.
                pane.Press(Keys.Shift | Keys.F11);
                Assert.Equal(WindowMode.fullscreen, pane.Get(() => Session.GetInstance()[Session.WINDOW_MODE]));
                pane.Press(Keys.Escape);
                Assert.Equal(WindowMode.undocked, pane.Get(() => Session.GetInstance()[Session.WINDOW_MODE]));
                Assert.True(pane.Get(() => pane.Form.Visible && pane.Center.Visible));
            }
        }
    

        [Fact]
        public void MilesChecksTheUserIdAndOriAndASignInCanBeCancelledWhileWaiting()
        {
            using (var pane = new QueryPane())
            {
                // METERS is signed out first, so the sign-ins below start from a known state.
                pane.Logout(QuerySource.METERS);
                // the agency's ORIs fill the ORI list once the pane has loaded the agency's profile
                // (after the last ORI signed in with, listed first when it is none of them: the count depends on earlier sign-ins)
                var oriList = pane.Control<C1Combo>("c1cboMilesOri");
                // FindStringExact gives -1 for a missing entry, so both of the agency's ORIs must
                // be listed before the test goes on.
                pane.WaitFor(() => new[] { "VA0290000", "VA0290100" }.All(o => oriList.FindStringExact(o) >= 0), "the agency's ORIs");
                // A seven-character ORI is refused with a label message.
                pane.Login(QuerySource.METERS, "txtMilesUserId", "JSMITH", "txtMilesPassword", "jsmith1", "c1cboMilesOri", "VA02900");
                Assert.Equal("ORI Must be nine characters in length.", pane.Get(() => pane.Control<Label>("lblLoginErrorMsg").Text));

                // A nine-character ORI that the system does not accept ends as Login Failed in the
                // status.
                pane.Login(QuerySource.METERS, "txtMilesUserId", "JSMITH", "txtMilesPassword", "jsmith1", "c1cboMilesOri", "MD0150000");
                pane.WaitFor(() => pane.Status(QuerySource.METERS).StartsWith("Login Failed"), "MILES refusal");
                Assert.Equal("Login Failed|Invalid ORI 'MD0150000'.", pane.Status(QuerySource.METERS));

                pane.Login(QuerySource.METERS, "txtMilesUserId", "JSMITH", "txtMilesPassword", "jsmith1", "c1cboMilesOri", "VA0290000");
                pane.WaitFor(() => pane.LoginStatus(QuerySource.METERS) == QueryLoginStatus.LoggedIn, "MILES sign-in");
                // The status names the system MILES, though the source is QuerySource.METERS.
                Assert.Equal("Logged In|Logged in to MILES as JSMITH.", pane.Status(QuerySource.METERS));
                pane.Click("cmdLogout");
                pane.WaitFor(() => pane.LoginStatus(QuerySource.METERS) == QueryLoginStatus.LoggedOut, "MILES sign-out");

                pane.Login(QuerySource.METERS, "txtMilesUserId", "JSMITH", "txtMilesPassword", "jsmith1", "c1cboMilesOri", "VA0290000");
                // While a sign-in is pending, the MILES progress bar is visible; Cancel hides it.
                Assert.True(pane.Get(() => pane.Control<ProgressBar>("progressBarMILES").Visible));
                pane.Click("cmdCancel");
                Assert.False(pane.Get(() => pane.Control<ProgressBar>("progressBarMILES").Visible));
                // the system answers at the first poll, 3 s on; a cancelled sign-in never reports it
                UiThread.Pump(5000);
                Assert.Equal(QueryLoginStatus.LoggingIn, pane.LoginStatus(QuerySource.METERS));
            }
        }
    

        /// <summary>
        /// Licence and VIN queries need a state, and a tri-state licence becomes three queries.
        /// </summary>
        [Fact]
        public void LicenceAndVinQueriesNeedTheirStatesAndATriStateLicenceIsAskedOfEachState()
        {
            using (var pane = new QueryPane())
            {
                pane.LoginVcin();
                int cards = pane.Cards().Length;

                pane.ShowTab("c1DtpPerson");
                pane.Click("cmdPersonClear");
                pane.Do(() =>
                {
                    pane.Control<TextBox>("txtOln").Text = "T12345678";
                    // DBNull.Value empties the state box, which an operator licence number
                    // requires.
                    pane.Control<C1Combo>("c1cboOlnState").SelectedValue = DBNull.Value;
                });
                pane.Click("cmdPersonSubmit");
                Assert.Equal("State is required.", pane.Error("olnStateErrorProvider", "c1cboOlnState"));
                pane.Do(() => pane.Control<C1Combo>("c1cboOlnState").SelectedValue = "VA");
                pane.Click("cmdPersonSubmit");
                QueryResult card = pane.WaitForCompleteCard(++cards);
                Assert.Contains("WANTED PERSON", pane.Get(() => QueryPane.Part<RichTextBox>(card, "hitsDisplay").Text));

                // the tri-state asks Maryland, DC and Virginia, one query each
                pane.Do(() =>
                {
                    pane.Control<TextBox>("txtOln").Text = "R123456789012";
                    pane.Control<C1Combo>("c1cboOlnState").SelectedValue = "TS";
                });
                pane.Click("cmdPersonSubmit");
                // One submit yields three cards, so the expected count rises by 3.
                cards += 3;
                // Allows up to 30000 ms for all three cards to be complete. The first three cards
                // are the newest.
                pane.WaitFor(() => pane.Cards().Length == cards && pane.Cards().Take(3).All(c => QueryPane.Part<Label>(c, "mylblStatus").Text == "Complete"), "three complete cards", 30000);
                // Each query label reads number then state. Sorting makes the check independent of
                // the order in which the three cards were added.
                Assert.Equal(new[] { "R123456789012 DC", "R123456789012 MD", "R123456789012 VA" }, pane.Get(() => pane.Cards().Take(3).Select(c => QueryPane.Part<Label>(c, "mylblQuery").Text).OrderBy(t => t).ToArray()));

                pane.ShowTab("c1DtpVehicle");
                pane.Click("cmdVihClear");
                pane.Do(() =>
                {
                    pane.Control<TextBox>("txtVin").Text = "1HGCM82633A004352";
                    pane.Control<C1Combo>("c1cboVinState").SelectedValue = DBNull.Value;
                });
                pane.Click("cmdVihSubmit");
                // A VIN without a state is refused through the VIN state's error provider.
                Assert.Equal("State is required.", pane.Error("vinStateErrorProvider", "c1cboVinState"));
                pane.Do(() => pane.Control<C1Combo>("c1cboVinState").SelectedValue = "VA");
                pane.Click("cmdVihSubmit");
                card = pane.WaitForCompleteCard(++cards);
                // The VIN gets one NCIC and one DMV response, and its hits text names no stolen
                // record.
                Assert.Equal(new[] { "1", "1" }, pane.Get(() => new[] { "mylblNCICCount", "mylblDMVCount" }.Select(l => QueryPane.Part<Label>(card, l).Text).ToArray()));
                Assert.DoesNotContain("STOLEN", pane.Get(() => QueryPane.Part<RichTextBox>(card, "hitsDisplay").Text));
            }
        }
    

        /// <summary>
        /// A hit is reported to another online user.
        /// </summary>
        [Fact]
        public void AHitIsNotifiedToTheOnlineMembersOfTheHitNotificationsGroup()
        {
            // The second user comes from Part014's OtherUser helper. The using blocks dispose the
            // pane first and that user last.
            using (var mjones = new Part014.OtherUser("mjones"))
            using (var pane = new QueryPane())
            {
                pane.LoginVcin();
                pane.PersonQuery("Doe", "John", new DateTime(1975, 4, 12));
                // the pane's sender sends what is queued every 20 s
                string message = mjones.Received("HIT NOTIFICATION", 30000).Message;
                // The message names the kind of query and what triggered the hit.
                Assert.Contains("Person Query: ", message);
                Assert.Contains("Hit triggers: WANTED PERSON", message);
            }
        }

        [Fact]
        public void AProtectiveOrdersServiceIsCheckedThenAcknowledgedByMiles()
        {
            using (var pane = new QueryPane())
            {
                // the order service is MILES's: MILES is the system queried once it is the only one signed in
                pane.Logout(QuerySource.VCIN);
                // MILES is signed in through QuerySource.METERS with a nine-character ORI.
                pane.Login(QuerySource.METERS, "txtMilesUserId", "JSMITH", "txtMilesPassword", "jsmith1", "c1cboMilesOri", "VA0290000");
                pane.WaitFor(() => pane.LoginStatus(QuerySource.METERS) == QueryLoginStatus.LoggedIn, "MILES sign-in");
                // This sign-in makes the VPO tab visible.
                Assert.True(pane.Get(() => pane.Control<C1DockingTabPage>("c1DtpVPO").TabVisible));
                int cards = pane.Cards().Length;
                pane.ShowTab("c1DtpVPO");
                // the serving officer's name, phone, ORI and the date come from the user's profile and last ORI
                pane.WaitFor(() => pane.Control<TextBox>("txtVPO_ONAM").Text == "Smith, John", "the officer's name");
                pane.Do(() =>
                {
                    // "PO" has two characters, below the 3 to 15 range, so the submit is refused
                    // at the order number field.
                    pane.Control<TextBox>("txtVPO_PNO").Text = "PO";
                    pane.Control<TextBox>("txtVPO_ORI").Text = "VA0290000";
                    pane.Control<TextBox>("txtVPO_NAM").Text = "ROE, RICHARD";
                    pane.Control<TextBox>("txtVPO_OID").Text = "1042";
                });
                pane.Click("cmdVPOSubmit");
                Assert.Equal("Protective Order Number must be between 3 and 15 characters long.", pane.Error("vpoPNOFieldErrorProvider", "txtVPO_PNO"));

                // A seven-character order number passes the check.
                pane.Do(() => pane.Control<TextBox>("txtVPO_PNO").Text = "PO12345");
                pane.Click("cmdVPOSubmit");
                QueryResult card = pane.WaitForCompleteCard(cards + 1);
                pane.ClickCard(card, "mybtnDetails");
                pane.WaitFor(() => pane.Details().Length == 1, "the acknowledgement");
                // The single acknowledgement quotes the order number and the ORI back.
                Assert.Contains("ACKNOWLEDGEMENT/PROTECTIVE ORDER PO12345 ORI VA0290000", pane.Get(() => pane.Details()[0].ResponseText));
                // MILES is signed out at the end, so later tests start without it.
                pane.Logout(QuerySource.METERS);
            }
        }

        /// <summary>
        /// With LINX signed in, a person query asks for a justification first.
        /// </summary>
        [Fact]
        public void ALinxQueryAsksForAJustificationThatCancelsOrIsGivenButNotBlank()
        {
            using (var pane = new QueryPane())
            {
                pane.LoginVcin();
                pane.Login(QuerySource.LINXNCR, "linxNCRUserTextBox", "JSMITH", "linxNCRPasswordTextBox", "jsmith1");
                pane.WaitFor(() => pane.LoginStatus(QuerySource.LINXNCR) == QueryLoginStatus.LoggedIn, "LINX sign-in");
                try
                {
                    int cards = pane.Cards().Length;
                    JustificationForm dialog = SubmitPersonAndAwaitJustification(pane);
                    // Closing the dialog without a choice cancels the query. After 2000 ms of
                    // pumping there is still no new card.
                    pane.Do(() => dialog.Close());
                    pane.WaitFor(() => !dialog.Visible, "the dialog closed");
                    UiThread.Pump(2000);
                    Assert.Equal(cards, pane.Cards().Length);

                    dialog = SubmitPersonAndAwaitJustification(pane);
                    // The Other choice takes free text, and text of spaces only counts as blank.
                    pane.Do(() => Control<Button>(dialog, "OtherButton").PerformClick());
                    pane.Do(() => Control<TextBox>(dialog, "OtherTextBox").Text = "  ");
                    pane.Do(() => Control<Button>(dialog, "OKButton").PerformClick());
                    // a blank justification shows the dialog again
                    pane.WaitFor(() => Application.OpenForms.OfType<JustificationForm>().Any(f => f.Visible), "the dialog shown again");
                    // The error is read from the same dialog object, so the test expects that form
                    // to be shown again rather than a new one.
                    Assert.Equal("Cannot enter a blank justification", pane.Get(() => Control<Label>(dialog, "lblJustificationErrorMsg").Text));
                    pane.Do(() => Control<TextBox>(dialog, "OtherTextBox").Text = "Warrant service");
                    pane.Do(() => Control<Button>(dialog, "OKButton").PerformClick());
                    // A justification that is not blank lets the query through, and its card
                    // completes.
                    QueryResult card = pane.WaitForCompleteCard(cards + 1);
                    pane.ClickCard(card, "mybtnDetails");
                    pane.WaitFor(() => pane.FilterRows().Contains("LINX 1"), "the LINX response");
                }
                finally
                {
                    // Signing out in finally keeps LINX, and its justification dialog, out of
                    // later tests' queries.
                    pane.Logout(QuerySource.LINXNCR);
                    // signed out, LINX is no longer asked (and no justification with it)
                    pane.WaitFor(() => !(bool)Session.GetInstance()["org.fentetix.client.query.linxncr"], "LINX left out of the queries");
                }
            }
        }

        /// <summary>
        /// Fills the person tab, starts the submit without blocking, and returns the justification
        /// dialog once it is visible.
        /// </summary>
        static JustificationForm SubmitPersonAndAwaitJustification(QueryPane pane)
        {
            pane.FillPerson("Brown", "David", new DateTime(1990, 1, 30));
            // the justification dialog is modal: the click returns once it is closed
            pane.Do(() => pane.Form.BeginInvoke((Action)(() => pane.Control<Button>("cmdPersonSubmit").PerformClick())));
            JustificationForm dialog = null;
            // The assignment inside the condition keeps the first visible dialog found.
            pane.WaitFor(() => (dialog = Application.OpenForms.OfType<JustificationForm>().FirstOrDefault(f => f.Visible)) != null, "the justification dialog");
            return dialog;
        }

        /// <summary>
        /// Reads a non-public instance field of the form by name through reflection. GetField gives
        /// null for a name it does not find, and GetValue on that null throws.
        /// </summary>
        static T Control<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
        }
    }
}
