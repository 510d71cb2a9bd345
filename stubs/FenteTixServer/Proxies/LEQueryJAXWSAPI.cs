// Part of the stand-in for the FenteTix server: the LEQueryJAXWSAPI web service (article, boat, gun,
// VIN and licence queries and protective-order service notices), run in-process. Answers come as Jabber IQ.
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using FenteTixServer.Store;
using Q = org.fentetix.client.ws.LEQueryService.LEQueryServices;

namespace org.fentetix.client.ws.LEQueryJAXWSAPI
{
    /// <summary>Queues queries on the system of the state code given. Url is ignored.</summary>
    [WebServiceBinding(Name = "LEQueryAPIJAXWSServiceSoapBinding")]
    public class LEQueryAPIJAXWSService : SoapHttpClientProtocol
    {
        /// <summary>Creates the proxy.</summary>
        public LEQueryAPIJAXWSService()
        {
        }

        /// <summary>An article by type and serial number or owner-applied number.</summary>
        public string startArticleQuery(string articleType, string serialNumber, string ownerAppliedNumber, string system, string clientQueryId, string securityToken)
        {
            return ServerStore.RunQuery(ServerStore.CheckToken(securityToken), "article",
                r => Q.Is(r, "articleType", articleType) && (Q.Is(r, "serialNumber", serialNumber) || Q.Is(r, "ownerAppliedNumber", ownerAppliedNumber)),
                new[] { system }, clientQueryId);
        }

        /// <summary>A boat by registration or hull number.</summary>
        public string startBoatQuery(string boatRegistration, string boatHullNumber, string ownerAppliedNumber, string state, string system, string clientQueryId, string securityToken)
        {
            return ServerStore.RunQuery(ServerStore.CheckToken(securityToken), "boat",
                r => Q.Is(r, "registration", boatRegistration) || Q.Is(r, "hullNumber", boatHullNumber),
                new[] { system }, clientQueryId);
        }

        /// <summary>A gun by serial number and make.</summary>
        public string startGunQuery(string serialNumber, string manufacturer, string caliber, string system, string clientQueryId, string securityToken)
        {
            return ServerStore.RunQuery(ServerStore.CheckToken(securityToken), "gun",
                r => Q.Is(r, "serialNumber", serialNumber) && Q.Is(r, "manufacturer", manufacturer),
                new[] { system }, clientQueryId);
        }

        /// <summary>Records the service of a protective order; the system acknowledges it with the order's details.</summary>
        public string startVictimNotifcationQuery(string orderNumber, string ori, string respondentsName, string officersName, string officersId, string officersPhone, string serviceOri, DateTime serviceDate, bool serviceDateSpecified, string system, string clientQueryId, string securityToken)
        {
            string text = "ACKNOWLEDGEMENT/PROTECTIVE ORDER " + orderNumber + " ORI " + ori + "\nRESPONDENT/" + respondentsName
                + "\nSERVED BY/" + officersName + " ID " + officersId + " PHONE " + officersPhone + " ORI " + serviceOri
                + (serviceDateSpecified ? "\nSERVICE DATE/" + serviceDate.ToString("yyyy-MM-dd") : "");
            return ServerStore.Acknowledge(ServerStore.CheckToken(securityToken), system, clientQueryId, text);
        }

        /// <summary>A vehicle identification number.</summary>
        public string startVinQuery(string vin, string state, string system, string purposeCode, string clientQueryId, string securityToken)
        {
            return ServerStore.RunQuery(ServerStore.CheckToken(securityToken), "vehicle", r => Q.Is(r, "vin", vin), new[] { system }, clientQueryId);
        }

        /// <summary>A driver's licence number of a state.</summary>
        public string startOlnQuery(string oln, string state, string purposeCode, string system, string clientQueryId, string securityToken)
        {
            return ServerStore.RunQuery(ServerStore.CheckToken(securityToken), "person",
                r => Q.Is(r, "oln", oln) && Q.Is(r, "state", state), new[] { system }, clientQueryId);
        }
    }
}
