// Part of the stand-in for the FenteTix server: the LEQueryService web service (sign-in to the state
// query systems and person, licence, plate and VIN queries), run in-process. Answers come as Jabber IQ.
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using FenteTixServer.Store;

namespace org.fentetix.client.ws.LEQueryService
{
    /// <summary>Signs in to the query systems and queues queries. Url is ignored.</summary>
    [WebServiceBinding(Name = "LEQueryServicesSoapBinding")]
    public class LEQueryServices : SoapHttpClientProtocol
    {
        /// <summary>Creates the proxy.</summary>
        public LEQueryServices()
        {
        }

        /// <summary>Starts a sign-in per entry; each status is pending until polled.</summary>
        public queryLoginStatus[] startQueryLogin(queryLoginProperties[] props, string securityToken)
        {
            UserRecord user = ServerStore.CheckToken(securityToken);
            return Array.ConvertAll(props, p => new queryLoginStatus
            {
                queryLoginId = ServerStore.StartQueryLogin(user, p.querySystemId, p.queryUserId, p.queryPassword, p.queryAgencyOri).LoginId
            });
        }

        /// <summary>The sign-in's status: result is true once the system has answered, queryResult whether it let the user in.</summary>
        public queryLoginStatus getQueryLoginStatus(string queryLoginId, string securityToken)
        {
            QueryLoginRecord login = ServerStore.PollQueryLogin(ServerStore.CheckToken(securityToken), queryLoginId);
            return new queryLoginStatus { queryLoginId = login.LoginId, result = login.Polls > 0, queryResult = login.Success, queryResultMessage = login.Message };
        }

        /// <summary>A person: name and date of birth.</summary>
        public string personQuery(personQueryProperties p, string securityToken)
        {
            return ServerStore.RunQuery(ServerStore.CheckToken(securityToken), "person",
                r => Is(r, "lastName", p.lastName) && Is(r, "firstName", p.firstName)
                    && (!p.dateSpecified || Is(r, "dateOfBirth", p.date.ToString("yyyy-MM-dd"))),
                Ids(p.systems), p.userKey);
        }

        /// <summary>A driver's licence number of a state; with requestPicture, the holder's photo too.</summary>
        public string olnQuery(olnQueryProperties p, string securityToken)
        {
            return ServerStore.RunQuery(ServerStore.CheckToken(securityToken), "person",
                r => Is(r, "oln", p.oln) && Is(r, "state", p.state), Ids(p.systems), p.userKey, p.requestPicture);
        }

        /// <summary>A licence plate of a state.</summary>
        public string plateQuery(plateQueryProperties p, string securityToken)
        {
            return ServerStore.RunQuery(ServerStore.CheckToken(securityToken), "vehicle",
                r => Is(r, "plate", p.licensePlate) && Is(r, "state", p.state), Ids(p.systems), p.userKey);
        }

        /// <summary>A vehicle identification number.</summary>
        public string vinQuery(vinQueryProperties p, string securityToken)
        {
            return ServerStore.RunQuery(ServerStore.CheckToken(securityToken), "vehicle",
                r => Is(r, "vin", p.vin), Ids(p.systems), p.userKey);
        }

        /// <summary>Whether the record's field equals the value, ignoring case and outer blanks.</summary>
        internal static bool Is(QueryRecord r, string field, string value)
        {
            string v;
            return value != null && r.Fields.TryGetValue(field, out v) && string.Equals(v, value.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        private static string[] Ids(querySystem[] systems)
        {
            return systems == null ? null : Array.ConvertAll(systems, s => s.id);
        }
    }

    public class queryLoginProperties
    {
        public string queryUserId, queryPassword, queryAgencyOri, uniqueId, querySystemId;
    }

    public class queryLoginStatus
    {
        public string queryLoginId;
        public bool result;
        public bool queryResult;
        public string queryResultMessage;
    }

    public class querySystem
    {
        public string id;
    }

    public class personQueryProperties
    {
        public string lastName, firstName, middleName, sex, race, purposeCode, userKey, justification, state;
        public bool requestTranscript, requestPicture;
        public DateTime date;
        public bool dateSpecified;
        public querySystem[] systems;
    }

    public class vinQueryProperties
    {
        public string vin, state, userKey, justification;
        public bool requestPicture;
        public querySystem[] systems;
    }

    public class olnQueryProperties
    {
        public string oln, state, purposeCode, userKey, justification;
        public bool requestPicture, requestTranscript;
        public querySystem[] systems;
    }

    public class plateQueryProperties
    {
        public string licensePlate, state, expirationYear, carType, purposeCode, userKey, justification;
        public bool requestPicture;
        public querySystem[] systems;
    }
}
