/*
 * Tests IncidentManager against the incident server with the signed-in session, the way the
 * incident screen uses it. The manager's results come as events raised off the test thread.
 * IncidentEvents subscribes to every public event and queues each call as the event name plus its
 * handler arguments. Next then waits for the first event of a given name that passes a predicate,
 * and keeps events of other names for later calls. The usual order is: call a manager method, then
 * wait for its Completed, Failed or Refreshed event. Changes made through the web services by
 * second sessions show up as pub-sub messages and refreshes. Generated suffixes make each run's
 * names unique.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using FenteTix.Tests.Part002;
using org.fentetix.client.incidents;
using org.fentetix.client.incidents.workItems;
using org.fentetix.client.ws.IncidentAPI;
using org.fentetix.client.ws.IncidentWebServiceAPI;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;
using Xunit;

namespace FenteTix.Tests.Part013
{
    /// <summary>Every event of the IncidentManager while it lives, as (event name, handler arguments).</summary>
    sealed class IncidentEvents : IDisposable
    {
        /// <summary>
        /// A thread-safe queue: the events arrive on whatever thread raises them, while Next takes
        /// them on the test thread.
        /// </summary>
        readonly BlockingCollection<Tuple<string, object[]>> myEvents = new BlockingCollection<Tuple<string, object[]>>();
        readonly List<Tuple<EventInfo, Delegate>> myHandlers = new List<Tuple<EventInfo, Delegate>>();
        /// <summary>
        /// Events of other names taken while waiting. Only Next reads and changes this list, and
        /// only on the test thread.
        /// </summary>
        readonly List<Tuple<string, object[]>> myOthers = new List<Tuple<string, object[]>>();

        public IncidentEvents()
        {
            // Add is private, hence NonPublic | Instance.
            MethodInfo add = typeof(IncidentEvents).GetMethod(nameof(Add), BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (EventInfo ev in typeof(IncidentManager).GetEvents())
            {
                // One parameter expression for each parameter of the event delegate's Invoke, so
                // the handler fits any event signature.
                ParameterExpression[] parameters = ev.EventHandlerType.GetMethod("Invoke").GetParameters()
                    .Select(p => Expression.Parameter(p.ParameterType)).ToArray();
                // The body boxes every argument, value types included, into an object array and
                // passes it to Add with the event name.
                Expression body = Expression.Call(Expression.Constant(this), add, Expression.Constant(ev.Name),
                    Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object)))));
                Delegate handler = Expression.Lambda(ev.EventHandlerType, body, parameters).Compile();
                // Subscribes to the singleton; the delegate is kept so Dispose can remove exactly
                // this handler.
                ev.AddEventHandler(IncidentManager.GetInstance(), handler);
                myHandlers.Add(Tuple.Create(ev, handler));
            }
        }

        void Add(string name, object[] args)
        {
            myEvents.Add(Tuple.Create(name, args));
        }

        /// <summary>
        /// The handler arguments of the next event of that name that matches; fails after 10 s. Events of
        /// other names met on the way are kept for later calls, as they may come in either order.
        /// </summary>
        public object[] Next(string name, Func<object[], bool> match)
        {
            // Earlier set-aside events are checked first, in the order they came.
            Tuple<string, object[]> e = myOthers.Find(o => o.Item1 == name && match(o.Item2));
            if (e != null)
            {
                myOthers.Remove(e);
                return e.Item2;
            }
            // Each take waits up to 10 s, and the wait starts over after every event taken. An
            // event with the asked name that fails the predicate is dropped, not kept.
            while (myEvents.TryTake(out e, 10000))
            {
                if (e.Item1 == name && match(e.Item2)) return e.Item2;
                if (e.Item1 != name) myOthers.Add(e);
            }
            throw new Xunit.Sdk.XunitException("no matching " + name);
        }

        public void Dispose()
        {
            // Unsubscribes, so the singleton does not keep feeding this object after the test.
            foreach (var h in myHandlers) h.Item1.RemoveEventHandler(IncidentManager.GetInstance(), h.Item2);
        }
    }

    /// <summary>The incidents of jsmith's session through IncidentManager and the incident work items, as the incident screen calls them.</summary>
    [Collection("CMCF")]
    public class IncidentManagerTests
    {
        static IncidentManager Manager()
        {
            // Signs the session in before the singleton is used.
            Server.SignedIn();
            return IncidentManager.GetInstance();
        }

        /// <summary>
        /// Handler arguments are (sender, e); the profile comes from e.
        /// </summary>
        static IncidentProfile Profile(object[] args) => ((IncidentProfileEventArgs)args[1]).IncidentProfile;

        /// <summary>The incident's profile as the screen gets it: RefreshSingleIncidentInfo, then SingleIncidentRefreshed.</summary>
        static IncidentProfile Refreshed(IncidentEvents events, string incidentId)
        {
            IncidentManager.GetInstance().RefreshSingleIncidentInfo(incidentId);
            // Matches on the incident id, so a refresh of another incident does not count.
            return Profile(events.Next("SingleIncidentRefreshed", a => Profile(a).incident.incidentId == incidentId));
        }

        /// <summary>The form the screen saves: the profile's details and location.</summary>
        static IncidentForm FormOf(IncidentProfile p) => new IncidentForm
        {
            agencyId = p.agencyId, incidentName = p.incident.incidentName, incidentDescription = p.incidentDescription,
            source = p.source, sourceId = p.sourceId, subSource = p.subSource, expiration = p.expiration, address = p.address,
            incidentLocationId = p.incident.incidentLocationId, latitude = p.latitude, longitude = p.longitude
        };

        /// <summary>A second user's web session.</summary>
        static CMMController Other(string user)
        {
            var cmm = new CMMController();
            cmm.SignIn(user, user + "1");
            return cmm;
        }

        static string[] Ids(IncidentsFilter filter) =>
            IncidentManager.GetInstance().FilterIncidents(filter).Select(i => i.incidentId).ToArray();

        [Fact]
        public void RefreshGivesTheActiveIncidentsTheJoinedOnesAndTheTypes()
        {
            var manager = Manager();
            using (var events = new IncidentEvents())
            {
                manager.RefreshIncidents();
                // Waits until the refreshed list includes the second incident, not just for any
                // refresh.
                events.Next("IncidentsRefreshed", a => manager.Incidents.ContainsKey("INC1002"));
            }
            var inc1001 = (Incident)manager.Incidents["INC1001"];
            Assert.Equal("jsmith", inc1001.ownerId);
            Assert.Equal("1001", inc1001.incidentDisplayId);
            Assert.StartsWith("incident", inc1001.defaultRoomId);
            Assert.Equal("agarcia", ((Incident)manager.Incidents["INC1002"]).ownerId);

            DateTime end = DateTime.Now.AddSeconds(10);
            // Incident types and joined state come later than the refresh, so they are polled
            // every 20 ms for up to 10 s.
            while ((manager.GetIncidentTypesFromXML() == null || !manager.IsJoinedIncident("INC1001")) && DateTime.Now < end)
                Thread.Sleep(20);
            Assert.True(manager.IsJoinedIncident("INC1001"));
            Assert.False(manager.IsJoinedIncident("INC1002"));
            // Missing Person is an inactive sub-type of Law Enforcement.
            IncidentType lawEnforcement = manager.GetIncidentTypesFromXML().Single(t => t.incidentTypeId == "4");
            Assert.Equal(new[] { "41" }, lawEnforcement.incidentSubType.Select(s => s.incidentTypeId));
        }

        [Fact]
        public void AnotherSessionsChangeComesAsAPubSubMessageAndTheRefreshedIncident()
        {
            var manager = Manager();
            CMMController mjones = Other("mjones");
            using (var events = new IncidentEvents())
            {
                IncidentProfile profile = Refreshed(events, "INC1002");
                IncidentForm form = FormOf(profile);
                // The random suffix makes the new name unique to this run, so an earlier run's
                // refresh cannot match it.
                form.incidentName = "Warehouse fire " + Guid.NewGuid().ToString("N").Substring(0, 6);
                // The change goes through the web service with a second user's token, not through
                // the manager.
                new IncidentAPIService().modifyIncident("INC1002", form, mjones.SecurityToken, new[] { "1", "11", "3" });

                // The pub-sub arguments are (sender, incident id, message type).
                object[] message = events.Next("OnPubSubIncidentMgrMessage", a => (string)a[1] == "INC1002");
                Assert.Equal(PubSubMessageTypes.UpdateMod, message[2]);
                events.Next("SingleIncidentRefreshed", a => Profile(a).incident.incidentName == form.incidentName);
            }
        }

        [Fact]
        public void ModifySavesTheIncidentAndAnIncidentWithoutNameIsNotSaved()
        {
            var manager = Manager();
            using (var events = new IncidentEvents())
            {
                IncidentForm form = FormOf(Refreshed(events, "INC1001"));
                form.incidentDescription = "Eastbound lanes open again " + Guid.NewGuid();
                // Saves type 2 with sub-type 21; the saved profile lists the sub-type under its
                // parent type.
                manager.ModifyIncident("INC1001", form, new[] { "2", "21" });
                events.Next("ModifyIncidentCompleted", a => Profile(a).incident.incidentId == "INC1001");
                IncidentProfile saved = Profile(events.Next("SingleIncidentRefreshed", a => Profile(a).incidentDescription == form.incidentDescription));
                IncidentType traffic = saved.incidentTypes.Single();
                Assert.Equal("2", traffic.incidentTypeId);
                Assert.Equal(new[] { "21" }, traffic.incidentSubType.Select(s => s.incidentTypeId));

                // A name of only a space is rejected, and the manager raises ModifyIncidentFailed.
                form.incidentName = " ";
                manager.ModifyIncident("INC1001", form, new[] { "2" });
                events.Next("ModifyIncidentFailed", a => Profile(a).incident.incidentId == "INC1001");
            }
        }

        [Fact]
        public void JoinAndLeaveChangeTheParticipants()
        {
            var manager = Manager();
            using (var events = new IncidentEvents())
            {
                // Joins with the profile as refreshed, and waits for Completed; the participants
                // must then include the user in the FCPD agency.
                manager.JoinIncident(Refreshed(events, "INC1002"));
                events.Next("JoinIncidentCompleted", a => Profile(a).incident.incidentId == "INC1002");
                Assert.True(manager.IsJoinedIncident("INC1002"));
                events.Next("IncidentParticipantsRefreshed", a => ((IncidentParticipantsEventArgs)a[1]).ParticipantsProfile.ParticipantsArray
                    .Any(p => p.user.userId == "jsmith" && p.currentAgency.agencyId == "FCPD"));

                // Leaving removes the incident from both IsJoinedIncident and GetJoinedIncidents.
                manager.LeaveIncident("INC1002");
                events.Next("LeaveIncidentCompleted", a => Profile(a).incident.incidentId == "INC1002");
                Assert.False(manager.IsJoinedIncident("INC1002"));
                Assert.DoesNotContain(manager.GetJoinedIncidents(), p => p.incident.incidentId == "INC1002");
            }
        }

        [Fact]
        public void ACommentAddedToTheLogIsReadBack()
        {
            var manager = Manager();
            CMMController cmm = Server.SignedIn();
            string comment = "Tow truck on scene " + Guid.NewGuid();
            var written = new ManualResetEventSlim();
            object result = null;
            var writer = new WIIncidentLogWriter("INC1001", cmm.Username + "/" + cmm.ResourceName, "user", comment, 5u, 2u, 3u);
            writer.OnWorkItemComplete += (s, e) => { result = e.Result; written.Set(); };
            using (var events = new IncidentEvents())
            {
                // The work item goes onto the shared queue and its complete event sets the flag;
                // the boxed result must equal true.
                org.fentetix.cmcf.CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(writer);
                Assert.True(written.Wait(10000), "the comment was not added");
                Assert.Equal(true, result);

                // Refreshing a single incident also raises IncidentLogRefreshed, and the test
                // waits for a log that has the new comment.
                manager.RefreshSingleIncidentInfo("INC1001");
                object[] log = events.Next("IncidentLogRefreshed", a => ((WorkItemEventArgs)a[1]).Result is IncidentLogProfile p
                    && p.IncidentID == "INC1001" && p.IncidentLogArray.Any(l => l.logEntry == comment));
                // The new comment is the last entry, with the summary and the user id as written.
                incidentLog entry = ((IncidentLogProfile)((WorkItemEventArgs)log[1]).Result).IncidentLogArray.Last();
                Assert.Equal(comment, entry.logSummary);
                Assert.Equal(cmm.Username + "/" + cmm.ResourceName, entry.userId);
            }
        }

        [Fact]
        public void AnIncidentRoomIsCreatedListedAndRemovedButNotWhileOccupied()
        {
            var manager = Manager();
            CMMController cmm = Server.SignedIn();
            string name = "Staging " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // Finds the room with this run's name among the rooms in the event, or returns null.
            Func<object[], IncidentRoom> room = a => ((IncidentRoomsEventArgs)a[1]).RoomProfile.IncidentRoomsArray.FirstOrDefault(r => r.incidentRoomName == name);
            Func<object[], bool> ofInc1001 = a => ((IncidentRoomsEventArgs)a[1]).RoomProfile.RequesterIncidentId == "INC1001";
            using (var events = new IncidentEvents())
            {
                manager.CreateIncidentRoom("INC1001", name);
                IncidentRoom created = room(events.Next("IncidentRoomsRefreshed", a => ofInc1001(a) && room(a) != null));
                // The room id starts with "incident" followed by the incident id in lower case,
                // and the new room has no users.
                Assert.StartsWith("incidentinc1001", created.incidentRoomId);
                Assert.Equal(0, created.numberOfUser);
                Assert.Contains(manager.GetSingleJoinedIncidentRoomsProfile("INC1001").IncidentRoomsArray, r => r.incidentRoomName == "Route 50 crash Main Room");

                // The session joins the room, so removing it must fail with the room-not-empty
                // message.
                cmm.JabberJoinRoom(created.incidentRoomId);
                manager.RemoveIncidentRoom("INC1001", created.incidentRoomId, created.incidentRoomName, created.roomType);
                object[] refused = events.Next("RemoveIncidentRoomFailed", ofInc1001);
                Assert.Equal("The incident room is not empty", ((IncidentRoomsEventArgs)refused[1]).RoomProfile.Message);

                // Once the room is empty again, removing it succeeds, and the next refresh for the
                // incident lacks the room.
                cmm.JabberLeaveRoom(created.incidentRoomId);
                manager.RemoveIncidentRoom("INC1001", created.incidentRoomId, created.incidentRoomName, created.roomType);
                events.Next("IncidentRoomsRefreshed", a => ofInc1001(a) && room(a) == null);
            }
        }

        [Fact]
        public void OnlyTheOriginatorRemovesAnIncidentAndNotWhileOthersHaveJoinedIt()
        {
            var manager = Manager();
            CMMController mjones = Other("mjones");
            // For these failures the exception comes as the third handler argument.
            Func<object[], string> reason = a => ((IncidentException)a[2]).ErrorMessage;
            using (var events = new IncidentEvents())
            {
                // The incident is created through the web service with type 3 and sub-type 31, so
                // the manager only learns of it through a refresh.
                string id = new IncidentServices().createIncident(new incidentFragment
                {
                    incidentName = "Fuel spill", incidentTypes = new[] { new org.fentetix.client.ws.IncidentWebServiceAPI.incidentType { id = "3", subTypeIds = new[] { "31" } } }
                }, Server.SignedIn().SecurityToken).incidentId;
                events.Next("IncidentsRefreshed", a => manager.Incidents.ContainsKey(id));
                // A second user joins, so the originator's remove is refused.
                new IncidentAPIService().joinIncident(id, mjones.SecurityToken);

                manager.RemoveIncident(id);
                Assert.Equal("removeIncident - active users are in the incident", reason(events.Next("RemoveIncidentFailed", a => Profile(a).incident.incidentId == id)));
                // An incident the signed-in user did not originate cannot be removed.
                manager.RemoveIncident("INC1002");
                Assert.StartsWith("removeIncident - only the originator", reason(events.Next("RemoveIncidentFailed", a => Profile(a).incident.incidentId == "INC1002")));

                new IncidentAPIService().leaveIncident(id, mjones.SecurityToken);
                manager.RemoveIncident(id);
                // After the second user leaves, removal goes through: a DeleteMod message for the
                // id comes first, then a refresh without it.
                events.Next("OnPubSubIncidentMgrMessage", a => (string)a[1] == id && (PubSubMessageTypes)a[2] == PubSubMessageTypes.DeleteMod);
                events.Next("IncidentsRefreshed", a => !manager.Incidents.ContainsKey(id));
            }
            Assert.True(manager.Incidents.ContainsKey("INC1002"));
        }

        [Fact]
        public void TheFilterKeepsIncidentsOfItsTypesStatusesAndTheUsersOwn()
        {
            var manager = Manager();
            using (var events = new IncidentEvents())
            {
                manager.RefreshIncidents();
                events.Next("IncidentsRefreshed", a => manager.Incidents.ContainsKey("INC1001") && manager.Incidents.ContainsKey("INC1002"));
            }
            // An empty filter keeps the user's open incident.
            var filter = new IncidentsFilter();
            Assert.Contains("INC1001", Ids(filter));

            // Sub-type 11 matches only the second incident; type ids 2 and 1 together match both.
            filter.SetFilter(FilterCriteria.Type, new[] { "11" });
            Assert.Contains("INC1002", Ids(filter));
            Assert.DoesNotContain("INC1001", Ids(filter));
            filter.SetFilter(FilterCriteria.Type, new[] { "2", "1" });
            Assert.Contains("INC1001", Ids(filter));
            Assert.Contains("INC1002", Ids(filter));

            // SetFilter replaces only the criterion it names, so the type filter still applies
            // here, along with the status.
            filter.SetFilter(FilterCriteria.Status, new[] { "closed" });
            Assert.Empty(Ids(filter));
            filter.SetFilter(FilterCriteria.Status, new[] { "open" });
            // Mine keeps only incidents of the signed-in user, so of the two only the first is
            // left.
            filter.SetFilter(FilterCriteria.Mine, new[] { "true" });
            Assert.Contains("INC1001", Ids(filter));
            Assert.DoesNotContain("INC1002", Ids(filter));
        }
    }
}
