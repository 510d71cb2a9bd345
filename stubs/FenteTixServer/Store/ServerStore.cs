// Part of the stand-in for the FenteTix server: its in-memory store, seeded from data/ at first use,
// with the security tokens of the signed-in users.
using System;
using System.Collections.Generic;
using System.Xml;

namespace FenteTixServer.Store
{
    /// <summary>
    /// The server's data. Every read and write of its lists, and of the Jabber router's state,
    /// happens inside lock (SyncRoot).
    /// </summary>
    internal static partial class ServerStore
    {
        /// <summary>The one lock of the store and the Jabber router.</summary>
        public static readonly object SyncRoot = new object();

        /// <summary>Reference lists (a state's Id is its two-letter code).</summary>
        public static readonly List<CodeRecord> Roles, Disciplines, Skills, Ranks, Carriers, States;
        /// <summary>Incident types with their sub-types.</summary>
        public static readonly List<IncidentTypeRecord> IncidentTypes;
        /// <summary>Counties and cities of every state.</summary>
        public static readonly List<LocationRecord> Locations;
        /// <summary>Agencies with units, ORIs and agency groups.</summary>
        public static readonly List<AgencyRecord> Agencies;
        /// <summary>Groups of no agency.</summary>
        public static readonly List<GroupRecord> GlobalGroups;
        /// <summary>Users with passwords, memberships, contacts and current presence.</summary>
        public static readonly List<UserRecord> Users;
        /// <summary>Chat rooms.</summary>
        public static readonly List<RoomRecord> Rooms;
        /// <summary>System and agency messages (id 10 is the system message).</summary>
        public static readonly List<MessageRecord> Messages;
        /// <summary>Records of the state query systems.</summary>
        public static readonly List<QueryRecord> QueryRecords;

        /// <summary>Security token → user id.</summary>
        private static readonly Dictionary<string, string> myTokens = new Dictionary<string, string>();

        static ServerStore()
        {
            string folder = SeedLoader.DataFolder();
            XmlElement reference = SeedLoader.Load(folder, "reference.xml");
            Roles = SeedLoader.Codes(reference, "role");
            Disciplines = SeedLoader.Codes(reference, "discipline");
            Skills = SeedLoader.Codes(reference, "skill");
            Ranks = SeedLoader.Codes(reference, "rank");
            Carriers = SeedLoader.Codes(reference, "carrier");
            States = SeedLoader.Codes(reference, "state");
            Locations = SeedLoader.Locations(reference);
            IncidentTypes = SeedLoader.IncidentTypes(reference);
            Rooms = SeedLoader.Rooms(reference);
            GlobalGroups = SeedLoader.Groups(reference, "globalGroup", null);
            Messages = SeedLoader.Messages(reference);
            Agencies = SeedLoader.Agencies(SeedLoader.Load(folder, "agencies.xml"));
            Users = SeedLoader.Users(SeedLoader.Load(folder, "users.xml"));
            QueryRecords = SeedLoader.QueryRecords(SeedLoader.Load(folder, "records.xml"));
        }

        /// <summary>The records that pass the filter, each converted, read inside the lock.</summary>
        public static T[] Select<R, T>(IEnumerable<R> records, Func<R, bool> filter, Func<R, T> convert)
        {
            List<T> result = new List<T>();
            lock (SyncRoot)
            {
                foreach (R record in records)
                {
                    if (filter(record))
                        result.Add(convert(record));
                }
            }
            return result.ToArray();
        }

        /// <summary>The user with this id (case-insensitive), or null. Call inside the lock.</summary>
        public static UserRecord FindUser(string userId)
        {
            return Users.Find(u => string.Equals(u.UserId, userId, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The user with this id; throws the fault "InvalidUserException" for an unknown one. Call inside the lock.</summary>
        public static UserRecord KnownUser(string userId)
        {
            UserRecord user = FindUser(userId);
            if (user == null)
                throw Faults.Fault("InvalidUserException", "Unknown user '" + userId + "'.");
            return user;
        }

        /// <summary>The codes of these ids, in the ids' order, each converted; unknown ids are left out. Call inside the lock.</summary>
        public static T[] CodesOf<T>(List<CodeRecord> codes, IEnumerable<string> ids, Func<CodeRecord, T> convert)
        {
            List<T> result = new List<T>();
            foreach (string id in ids)
            {
                CodeRecord code = codes.Find(c => c.Id == id);
                if (code != null)
                    result.Add(convert(code));
            }
            return result.ToArray();
        }

        /// <summary>The agency with this id, or null. Call inside the lock.</summary>
        public static AgencyRecord FindAgency(string agencyId)
        {
            return Agencies.Find(a => a.AgencyId == agencyId);
        }

        /// <summary>The active user with this id and password, or null. Call inside the lock.</summary>
        public static UserRecord CheckPassword(string userId, string password)
        {
            UserRecord user = FindUser(userId);
            return user != null && user.Status == "active" && user.Password == password ? user : null;
        }

        /// <summary>Signs a user in and returns a new security token; null when refused.</summary>
        public static string SignIn(string userId, string password)
        {
            lock (SyncRoot)
            {
                UserRecord user = CheckPassword(userId, password);
                if (user == null)
                    return null;
                string token = Guid.NewGuid().ToString();
                myTokens[token] = user.UserId;
                return token;
            }
        }

        /// <summary>Ends the token's session.</summary>
        public static void SignOut(string securityToken)
        {
            lock (SyncRoot)
            {
                CheckToken(securityToken);
                myTokens.Remove(securityToken);
            }
        }

        /// <summary>The token's user; throws the fault "InvalidTokenException" for an unknown token.</summary>
        public static UserRecord CheckToken(string securityToken)
        {
            lock (SyncRoot)
            {
                string userId;
                if (securityToken == null || !myTokens.TryGetValue(securityToken, out userId))
                    throw Faults.Fault("InvalidTokenException", "The security token is not valid; sign in again.");
                return FindUser(userId);
            }
        }
    }
}
