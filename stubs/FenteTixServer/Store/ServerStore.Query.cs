// Part of the stand-in for the FenteTix server: the state query systems behind it (VCIN, MILES,
// WALES, LINX, NCIC): sign-in per system, queries answered from the seeded query records
// (data/records.xml) as Jabber IQ stanzas to the asking user, log-off and late hits.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Xml;
using FenteTixServer.Jabber;

namespace FenteTixServer.Store
{
    /// <summary>A user's sign-in to one query system.</summary>
    internal class QueryLoginRecord
    {
        public string LoginId, UserId, SystemId, QueryUserId;
        /// <summary>Polls of the status so far; the system answers at the first poll.</summary>
        public int Polls;
        public bool Success, Active;
        public string Message;
    }

    /// <summary>A hit sent to a user, kept for the late-hit search.</summary>
    internal class HitRecord
    {
        public string UserId, QueryKey, Source, Text;
        public DateTime Time;
    }

    internal static partial class ServerStore
    {
        /// <summary>Sign-ins to the query systems by login id.</summary>
        public static readonly Dictionary<string, QueryLoginRecord> QueryLogins = new Dictionary<string, QueryLoginRecord>();
        /// <summary>How long the query systems take to answer, in milliseconds.</summary>
        private const int AnswerDelay = 1000;
        /// <summary>Every hit answered, oldest first.</summary>
        public static readonly List<HitRecord> Hits = new List<HitRecord>();

        /// <summary>Query system (login id) → the role that may use it and its name as a result source.</summary>
        private static readonly Dictionary<string, string[]> myQuerySystems = new Dictionary<string, string[]>
        {
            { "VA", new[] { "VCIN User", "VCIN" } },
            { "MD", new[] { "MILES User", "MILES" } },
            { "DC", new[] { "WALES User", "WALES" } },
            { "LIX", new[] { "LINX User", "LINX" } },
            { "LINXHR", new[] { "LINX Virginia User", "LINX" } },
        };

        /// <summary>
        /// Starts a sign-in to a query system; the status is pending until polled. Refused: a user
        /// without the system's role, VCIN with a user id other than the user's unique id, MILES with a
        /// user id not of 6 characters or an ORI not of 9 characters or not the agency's, and the other
        /// systems with a password other than the user's.
        /// </summary>
        public static QueryLoginRecord StartQueryLogin(UserRecord user, string systemId, string queryUserId, string password, string ori)
        {
            lock (SyncRoot)
            {
                QueryLoginRecord login = new QueryLoginRecord { LoginId = Guid.NewGuid().ToString(), UserId = user.UserId, SystemId = systemId, QueryUserId = queryUserId };
                string[] system;
                if (!myQuerySystems.TryGetValue(systemId ?? "", out system))
                    login.Message = "Unknown query system '" + systemId + "'.";
                else if (!HoldsRole(user, system[0]))
                    login.Message = "User '" + user.UserId + "' is not a " + system[0] + ".";
                else if (systemId == "VA" && queryUserId != user.UniqueId)
                    login.Message = "Invalid VCIN user id.";
                else if (systemId == "MD" && (queryUserId == null || queryUserId.Length != 6))
                    login.Message = "A MILES user id has 6 characters.";
                else if (systemId == "MD" && (ori == null || ori.Length != 9 || !AgencyOris(user).Contains(ori)))
                    login.Message = "Invalid ORI '" + ori + "'.";
                else if (systemId != "VA" && (string.IsNullOrEmpty(queryUserId) || System.Security.SecurityElement.Escape(user.Password) != password))
                    login.Message = "Invalid user id or password.";
                else
                {
                    login.Success = true;
                    login.Active = true;
                    login.Message = "Logged in to " + system[1] + " as " + queryUserId + ".";
                }
                QueryLogins[login.LoginId] = login;
                return login;
            }
        }

        /// <summary>The sign-in's status, finished from the first poll on; fault for an unknown id.</summary>
        public static QueryLoginRecord PollQueryLogin(UserRecord user, string loginId)
        {
            lock (SyncRoot)
            {
                QueryLoginRecord login;
                if (loginId == null || !QueryLogins.TryGetValue(loginId, out login) || login.UserId != user.UserId)
                    throw Faults.Fault("QueryLoginException", "Unknown query login '" + loginId + "'.");
                login.Polls++;
                return login;
            }
        }

        /// <summary>Ends an active sign-in of the user; false when there is none of that id.</summary>
        public static bool QueryLogOff(UserRecord user, string loginId)
        {
            lock (SyncRoot)
            {
                QueryLoginRecord login;
                if (loginId == null || !QueryLogins.TryGetValue(loginId, out login) || login.UserId != user.UserId || !login.Active)
                    return false;
                login.Active = false;
                return true;
            }
        }

        /// <summary>
        /// Queues a query: checks that the user is signed in to its first system, then answers it from
        /// the query records as IQ stanzas (NCIC, then one per system, then QUERY_COMPLETE); asked for a
        /// picture, the DMV answers carry the found records' photos. Returns the key.
        /// </summary>
        public static string RunQuery(UserRecord user, string kind, Func<QueryRecord, bool> match, string[] systems, string queryKey, bool picture = false)
        {
            if (systems == null || systems.Length == 0 || string.IsNullOrEmpty(queryKey))
                throw Faults.Fault("QueryStartException", "A query needs a query system and a key.");
            List<QueryRecord> found;
            lock (SyncRoot)
            {
                if (ActiveLogin(user, LoginSystemOf(systems[0])) == null)
                    throw Faults.Fault("QueryStartException", "Not logged in to query system '" + systems[0] + "'.");
                found = QueryRecords.FindAll(r => r.Kind == kind && match(r));
            }
            List<XmlElement> answers = new List<XmlElement>();
            bool hit = found.Exists(r => Flag(r, "stolen") || Flag(r, "wanted"));
            StringBuilder ncic = new StringBuilder();
            foreach (QueryRecord r in found)
            {
                if (Flag(r, "stolen") || Flag(r, "wanted"))
                    ncic.Append("MKE/" + (Flag(r, "wanted") ? "WANTED PERSON" : "STOLEN " + kind.ToUpperInvariant()) + "\n" + Describe(r));
            }
            string main = myQuerySystems.ContainsKey(LoginSystemOf(systems[0])) ? myQuerySystems[LoginSystemOf(systems[0])][1] : "NCIC";
            answers.Add(Detail(queryKey, main, "NCIC", hit, hit ? ncic.ToString() : "NO NCIC WANT OR STOLEN RECORD FOR " + kind.ToUpperInvariant(), kind));
            List<string> sources = new List<string>();
            foreach (string id in systems)
            {
                string[] system;
                if (!myQuerySystems.TryGetValue(LoginSystemOf(id), out system) || sources.Contains(system[1]))
                    continue;
                sources.Add(system[1]);
                StringBuilder text = new StringBuilder();
                foreach (QueryRecord r in found)
                    text.Append(Describe(r)).Append('\n');
                answers.Add(Detail(queryKey, system[1], system[1] == "LINX" ? "LINX" : "DMV", false, found.Count > 0 ? text.ToString() : "NO RECORD " + kind.ToUpperInvariant(), kind, found.Count > 0));
                if (picture)
                    AddPhotos(answers[answers.Count - 1], found);
            }
            Answer(user, queryKey, answers);
            return queryKey;
        }

        /// <summary>Sends a notice the query system answers with (e.g. an order's service), then QUERY_COMPLETE.</summary>
        public static string Acknowledge(UserRecord user, string system, string queryKey, string text)
        {
            lock (SyncRoot)
            {
                if (ActiveLogin(user, LoginSystemOf(system)) == null)
                    throw Faults.Fault("QueryStartException", "Not logged in to query system '" + system + "'.");
            }
            Answer(user, queryKey, new List<XmlElement> { Detail(queryKey, myQuerySystems[LoginSystemOf(system)][1], "DMV", false, text, "protectiveOrder", true) });
            return queryKey;
        }

        /// <summary>The hits sent to the user in the last hours and minutes whose text holds the search text.</summary>
        public static List<HitRecord> LateHits(UserRecord user, string search, int hours, int minutes)
        {
            DateTime since = DateTime.Now - new TimeSpan(hours, minutes, 0);
            lock (SyncRoot)
                return Hits.FindAll(h => h.UserId == user.UserId && h.Time >= since && (string.IsNullOrEmpty(search) || h.Text.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0));
        }

        /// <summary>The query system id a query names (LINX → LIX, LINXVA → LINXHR).</summary>
        private static string LoginSystemOf(string querySystem)
        {
            return querySystem == "LINX" ? "LIX" : querySystem == "LINXVA" ? "LINXHR" : querySystem;
        }

        private static QueryLoginRecord ActiveLogin(UserRecord user, string systemId)
        {
            foreach (QueryLoginRecord login in QueryLogins.Values)
            {
                if (login.UserId == user.UserId && login.SystemId == systemId && login.Active)
                    return login;
            }
            return null;
        }

        private static bool HoldsRole(UserRecord user, string roleName)
        {
            CodeRecord role = Roles.Find(r => r.Name == roleName);
            return role != null && user.Associations.Exists(a => a.RoleIds.Contains(role.Id));
        }

        private static List<string> AgencyOris(UserRecord user)
        {
            List<string> oris = new List<string>();
            foreach (AssociationRecord a in user.Associations)
            {
                AgencyRecord agency = FindAgency(a.AgencyId);
                if (agency != null)
                    agency.Oris.ForEach(o => oris.Add(o.OriValue));
            }
            return oris;
        }

        private static bool Flag(QueryRecord r, string name)
        {
            string value;
            return r.Fields.TryGetValue(name, out value) && value == "true";
        }

        private static string Describe(QueryRecord r)
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, string> field in r.Fields)
            {
                if (field.Key != "stolen" && field.Key != "wanted" && field.Key != "photo")
                    text.Append(field.Key.ToUpperInvariant()).Append('/').Append(field.Value).Append('\n');
            }
            return text.ToString();
        }

        /// <summary>One &lt;queryDetail&gt; as QueryManager parses it: from the system (source), of its NCIC, DMV or local records (sub-type).</summary>
        private static XmlElement Detail(string queryKey, string source, string subtype, bool hit, string text, string kind, bool found = false)
        {
            string treePath = subtype == "LINX" ? "/LINX" : "/CJIS/" + subtype;
            XmlElement e = new XmlDocument().CreateElement("queryDetail", "org:fentetix:jabber:querydetail");
            e.SetAttribute("queryKey", queryKey);
            e.SetAttribute("detailKey", Guid.NewGuid().ToString());
            e.SetAttribute("source", source);
            e.SetAttribute("sourcesubtype", subtype);
            e.SetAttribute("urgency", hit ? "QUERY_URGENCY_HIGH" : "QUERY_URGENCY_NORMAL");
            e.SetAttribute("responseflag", hit ? "HIT" : found ? "RECORDFOUND" : "NORECORD");
            e.SetAttribute("activitytype", !hit ? (kind == "person" ? "DRIVERSLICENSE" : kind == "vehicle" ? "VEHICLEREGISTRATION" : kind == "protectiveOrder" ? "RESTRAININGORDER" : "OTHER")
                : kind == "person" ? "WARRANT" : kind == "vehicle" ? "STOLENVEHICLE" : "OTHER");
            e.SetAttribute("treepath", treePath);
            e.InnerText = text;
            return e;
        }

        /// <summary>
        /// Sends the answers, each in its IQ, then the completion notice, to the user's sessions a moment
        /// after the call returns, as the query systems answer once the query is queued.
        /// </summary>
        private static void Answer(UserRecord user, string queryKey, List<XmlElement> details)
        {
            lock (SyncRoot)
            {
                foreach (XmlElement d in details)
                {
                    if (d.GetAttribute("responseflag") == "HIT")
                        Hits.Add(new HitRecord { UserId = user.UserId, QueryKey = queryKey, Source = d.GetAttribute("source"), Text = d.InnerText, Time = DateTime.Now });
                }
            }
            ThreadPool.QueueUserWorkItem(delegate
            {
                Thread.Sleep(AnswerDelay);
                foreach (XmlElement d in details)
                {
                    XmlElement query = d.OwnerDocument.CreateElement("query", "org:fentetix:jabber:querydetail");
                    query.AppendChild(d);
                    JabberRouter.SendFromServer(user, query);
                }
                XmlElement done = new XmlDocument().CreateElement("query", "org:fentetix:jabber:querynotification");
                done.SetAttribute("queryKey", queryKey);
                done.SetAttribute("status", "QUERY_COMPLETE");
                done.SetAttribute("treepath", "");
                JabberRouter.SendFromServer(user, done);
            });
        }
    }
}
