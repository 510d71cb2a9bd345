// Part of the stand-in for the FenteTix server: what its administration services keep beside the
// shared lists (a user's administrative details, an agency's extra contact details, agency messages),
// and new ids.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace FenteTixServer.Store
{
    /// <summary>A user's details only administration reads and writes.</summary>
    internal class UserAdminRecord
    {
        public string Suffix;
        public DateTime? BirthDate;
        public string AdminMemo;
    }

    /// <summary>An agency's details only administration reads and writes.</summary>
    internal class AgencyAdminRecord
    {
        public string Description;
        public string AlternatePhone;
        public string Fax;
        public string AddressState;
    }

    /// <summary>A message of an agency.</summary>
    internal class AgencyMessageRecord : MessageRecord
    {
        public string AgencyId;
    }

    internal static partial class ServerStore
    {
        /// <summary>User id (lower case) → administrative details; a user with none has none yet.</summary>
        public static readonly Dictionary<string, UserAdminRecord> UserAdminDetails = LoadUserAdminDetails();
        /// <summary>Agency id → extra details; an agency with none has none yet.</summary>
        public static readonly Dictionary<string, AgencyAdminRecord> AgencyAdminDetails = new Dictionary<string, AgencyAdminRecord>();
        /// <summary>Messages of agencies.</summary>
        public static readonly List<AgencyMessageRecord> AgencyMessages = new List<AgencyMessageRecord>();

        private static readonly Random myRandom = new Random();

        /// <summary>The seeded users' administrative details (data/useradmin.xml).</summary>
        private static Dictionary<string, UserAdminRecord> LoadUserAdminDetails()
        {
            Dictionary<string, UserAdminRecord> result = new Dictionary<string, UserAdminRecord>();
            foreach (XmlNode node in SeedLoader.Load(SeedLoader.DataFolder(), "useradmin.xml").ChildNodes)
            {
                XmlElement e = node as XmlElement;
                if (e == null)
                    continue;
                result[e.GetAttribute("id").ToLowerInvariant()] = new UserAdminRecord
                {
                    BirthDate = DateTime.ParseExact(e.GetAttribute("birthDate"), "yyyy-MM-dd", CultureInfo.InvariantCulture),
                    AdminMemo = e.InnerText
                };
            }
            return result;
        }

        /// <summary>A new temporary password: eight letters and digits.</summary>
        public static string NewPassword()
        {
            const string chars = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghjkmnpqrstuvwxyz23456789";
            char[] password = new char[8];
            lock (myRandom)
            {
                for (int i = 0; i < password.Length; i++)
                    password[i] = chars[myRandom.Next(chars.Length)];
            }
            return new string(password);
        }

        /// <summary>The user's administrative details, made empty at first use. Call inside the lock.</summary>
        public static UserAdminRecord AdminDetails(UserRecord user)
        {
            string key = user.UserId.ToLowerInvariant();
            UserAdminRecord details;
            if (!UserAdminDetails.TryGetValue(key, out details))
                UserAdminDetails[key] = details = new UserAdminRecord();
            return details;
        }

        /// <summary>The agency's extra details, made empty at first use. Call inside the lock.</summary>
        public static AgencyAdminRecord AdminDetails(AgencyRecord agency)
        {
            AgencyAdminRecord details;
            if (!AgencyAdminDetails.TryGetValue(agency.AgencyId, out details))
                AgencyAdminDetails[agency.AgencyId] = details = new AgencyAdminRecord();
            return details;
        }

        /// <summary>The last id NextId gave.</summary>
        private static int myLastId;

        /// <summary>
        /// A new numeric id: above the numeric ids among these and above every id given before, so that an id of
        /// a removed entry is not given again. Call inside the lock.
        /// </summary>
        public static string NextId(IEnumerable<string> ids)
        {
            int n;
            foreach (string id in ids)
            {
                if (int.TryParse(id, out n) && n > myLastId)
                    myLastId = n;
            }
            return (++myLastId).ToString();
        }

        /// <summary>The agency with this id; throws the fault "InvalidAgencyException" for an unknown one. Call inside the lock.</summary>
        public static AgencyRecord KnownAgency(string agencyId)
        {
            AgencyRecord agency = FindAgency(agencyId);
            if (agency == null)
                throw Faults.Fault("InvalidAgencyException", "Unknown agency '" + agencyId + "'.");
            return agency;
        }

        /// <summary>Throws the fault for the first of these ids that no entry of the list has. Call inside the lock.</summary>
        public static void CheckCodes(List<CodeRecord> codes, IEnumerable<string> ids, string exceptionName)
        {
            foreach (string id in ids)
            {
                if (!codes.Exists(c => c.Id == id))
                    throw Faults.Fault(exceptionName, "Unknown id '" + id + "'.");
            }
        }
    }
}
