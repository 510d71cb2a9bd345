/*
 * Connects to the message broker, turns each incoming XML query request into a call on
 * QueryManager, and builds the XML reply that carries a query's result back. The constructor
 * subscribes to the /compass/query node and hooks the message handler. The handler parses each
 * message and passes it, by its type string, to one of four extractors. Any exception, including a
 * NullReferenceException from a missing required element, is caught and logged, and that message
 * is dropped. The extractors read fields by XPath with the broker's namespace manager, and read
 * the current query system and the two LINX flags from the shared Session on every request.
 */
using System;
using System.Collections.Generic;

using org.fentetix.client.common;
using org.fentetix.client.ws;
using org.fentetix.cmcf;

using System.Xml;
using gov.compass.broker.client;
using log4net;
using System.Reflection;
using org.fentetix.client.query;

namespace org.fentetix.client.query
{
    /// <summary>
    /// Routes remote query requests into a local call to QueryManager's
    /// query methods.
    /// </summary>
    class QueryCoMPASSGateway
    {
        #region Log Methods
        /// <summary>
        /// The logger is named after the declaring type, found by reflection, so log lines from
        /// every instance share one category.
        /// </summary>
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        private const string INVALID_GUID_MSG     = "The key provided by remote client is invalid.";
        private const string NOT_LOGGED_IN_MSG    = "Unable to do the query since user is not logged in to any query system.";
        private const string INTERNAL_INVALID_GUID_MSG     = "Remote client provided invalid guid and/or password.";
        private const string INTERNAL_NOT_LOGGED_IN_MSG    = "Current user is not logged into any query system, unable to process query.";
        /// <summary>
        /// Static, so every gateway instance shares one table; it starts null and nothing in this
        /// class adds entries to it.
        /// </summary>
        private static Dictionary<string, string> MyValidAuthentications = null; // Key is string containing GUID, Value is word to bypass security (or null)
        private QueryManager myQueryManager;
        /// <summary>
        /// Passed unchanged as the justification argument of every query this gateway starts.
        /// </summary>
        private string myJustification = "Etix via FenteTix";

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="queryManager">Handle to do local queries with.</param>
        public QueryCoMPASSGateway(QueryManager queryManager)
        {
            myLog.Debug("Creating gateway");
            myQueryManager = queryManager;

            // The handler is attached right after subscribing, and each new gateway adds one more
            // handler to the shared broker instance.
            BrokerConnectionManager.GetInstance().SubscribeToNode("/compass/query");
            BrokerConnectionManager.GetInstance().MessageReceived += new BrokerMessageReceivedEvent(QueryCoMPASSGateway_MessageReceived);
        }

        /// <summary>
        /// The node argument is not tested, so the handler acts on any message the broker raises
        /// whose type matches a case below.
        /// </summary>
        private void QueryCoMPASSGateway_MessageReceived(string node, string type, string message)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, the parser does not fetch external DTDs or entities named in
                // the message text.
                doc.XmlResolver = null;
                // Malformed XML throws here and goes straight to the catch block, so no extractor
                // runs.
                doc.LoadXml(message);

                // Only routine cares about is the query requests
                switch (type)
                {
                    // Type strings match exactly and are case-sensitive; a type outside these four
                    // falls through, and the message is ignored without a log entry.
                    case "OLNQuery":
                        RunOlnQuery(doc);
                        break;
                    case "NameQuery":
                        RunPersonQuery(doc);
                        break;
                    case "VehicleTagQuery":
                        RunPlateQuery(doc);
                        break;
                    case "VehicleVINQuery":
                        RunVINQuery(doc);
                        break;
                }
            }
            catch (Exception ex)
            {
                myLog.Error("Error processing CoMPASS Message", ex);
            }
        }

        /// <summary>
        /// Run a VIN query from a CoMPASS message.
        /// </summary>
        /// <param name="xmlDoc"></param>
        private void RunVINQuery(XmlDocument xmlDoc)
        {

            String vin, state, purposeCode;

            // Extract required parameters from the xml doc.
            XmlNode node = xmlDoc.SelectSingleNode(
                "compb:BrokerMessage/compbq:VehicleVINQuery/niemcore:Vehicle/niemcore:ConveyanceRegistrationPlateIdentification/jxdm:IdentificationJurisdictionNCICLSTACode",
                BrokerConnectionManager.GetInstance().XmlNamespaceManager);
            // A missing element makes SelectSingleNode return null, so InnerText throws and the
            // whole request is dropped and logged by the caller's catch.
            state = node.InnerText;

            node = xmlDoc.SelectSingleNode(
                "compb:BrokerMessage/compbq:VehicleVINQuery/niemcore:Vehicle/niemcore:VehicleVINAText",
                BrokerConnectionManager.GetInstance().XmlNamespaceManager);
            vin = node.InnerText;

            node = xmlDoc.SelectSingleNode(
                "compb:BrokerMessage/compbq:VehicleVINQuery/compbq:PurposeCode",
                BrokerConnectionManager.GetInstance().XmlNamespaceManager);
            purposeCode = node.InnerText;

            // Extract query requestor's metadata
            node = xmlDoc.SelectSingleNode("compb:BrokerMessage/compb:Metadata/compb:CoMPASSID",
                BrokerConnectionManager.GetInstance().XmlNamespaceManager);
            // The CoMPASSID is passed on as the request id, so a later reply can name this request
            // in its CoMPASSIDRef.
            string id = node.InnerText;

            // Figure out which querysystem to use
            QuerySource currentQuerySystem = (QuerySource)Session.GetInstance()["org.fentetix.client.query.currentQuerySystem"];
            // The flags are read from the Session on each request, so a change there applies from
            // the next incoming message.
            bool isLinxNCROn = getLINXNCROn();
            bool isLinxVAOn = getLINXVAOn();

            // The state is upper-cased before the call, e.g. "va" becomes "VA". This call goes
            // through QueryManager.GetInstance() rather than the instance given to the
            // constructor.
            QueryManager.GetInstance().RunVinQuery(vin, state.ToUpper(), purposeCode, currentQuerySystem, id, isLinxNCROn, isLinxVAOn, this.myJustification);
        }

        /// <summary>
        /// Check the guid/pwd against what we are expecting for incoming queries
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        private bool IsValidRequest(String guid, String pwd)
        {
            return true;
        }

        /// <summary>
        /// Run an OLN query from a CoMPasS message.
        /// </summary>
        /// <param name="xmlDoc">OLN query request</param>
        private void RunOlnQuery(XmlDocument xmlDoc)
        {

            String oln, state, purposeCode;

            // Extract required parameters from the xml doc.
            XmlNode node = xmlDoc.SelectSingleNode(
                "compb:BrokerMessage/compbq:OLNQuery/niemcore:DriverLicense/niemcore:DriverLicenseIdentification/jxdm:IdentificationJurisdictionNCICLSTACode",
                BrokerConnectionManager.GetInstance().XmlNamespaceManager);
            state = node.InnerText;

            node = xmlDoc.SelectSingleNode(
                "compb:BrokerMessage/compbq:OLNQuery/niemcore:DriverLicense/niemcore:DriverLicenseIdentification/niemcore:IdentificationID",
                BrokerConnectionManager.GetInstance().XmlNamespaceManager);
            oln = node.InnerText;

            node = xmlDoc.SelectSingleNode("compb:BrokerMessage/compb:Metadata/compb:CoMPASSID",
                BrokerConnectionManager.GetInstance().XmlNamespaceManager);
            string id = node.InnerText;

            node = xmlDoc.SelectSingleNode(
                "compb:BrokerMessage/compbq:OLNQuery/compbq:PurposeCode",
                BrokerConnectionManager.GetInstance().XmlNamespaceManager);
            purposeCode = node.InnerText;

            // Figure out which querysystem to use
            QuerySource currentQuerySystem = (QuerySource)Session.GetInstance()["org.fentetix.client.query.currentQuerySystem"];
            bool isLinxNCROn = getLINXNCROn();
            bool isLinxVAOn = getLINXVAOn();

            // The two literal false values fill fixed flag positions of QueryManager.RunOlnQuery,
            // so a remote OLN request cannot set them.
            myQueryManager.RunOlnQuery(oln, state.ToUpper(), purposeCode, false, currentQuerySystem, id, false, isLinxNCROn, isLinxVAOn, this.myJustification);
        }

        /// <summary>
        /// Run a VIN query. Since VIN queries are free, authentication first.
        /// </summary>
        /// <param name="guid">Guid to log client in under.</param>
        /// <param name="pwd">Shared password between client and server.</param>
        /// <param name="vin">VIN to look for</param>
        /// <param name="state">State to look in (two letter state)</param>
        private void RunVinQuery(String guid, String pwd, String vin, String state, String purposeCode)
        {
            if (IsValidRequest(guid, pwd))
            {
                // Figure out which querysystem to use
                QuerySource currentQuerySystem = (QuerySource)Session.GetInstance()["org.fentetix.client.query.currentQuerySystem"];
            }
        }

        /// <summary>
        /// Run a plate query from a CoMPASS message
        /// </summary>
        /// <param name="xmlDoc">Plate query request</param>

        private void RunPlateQuery(XmlDocument xmlDoc)
        {
            String plate, state, year, plateType, purposeCode;
            XmlNode node = xmlDoc.SelectSingleNode(
                "compb:BrokerMessage/compbq:VehicleTagQuery/niemcore:Vehicle/niemcore:ConveyanceRegistrationPlateIdentification/jxdm:IdentificationJurisdictionNCICLSTACode",
                BrokerConnectionManager.GetInstance().XmlNamespaceManager);
            state = node.InnerText;

            node = xmlDoc.SelectSingleNode(
                "compb:BrokerMessage/compbq:VehicleTagQuery/niemcore:Vehicle/niemcore:ConveyanceRegistrationPlateIdentification/niemcore:IdentificationExpirationDate/niemcore:Year",
                BrokerConnectionManager.GetInstance().XmlNamespaceManager);
            year = node.InnerText;

            node = xmlDoc.SelectSingleNode(
                "compb:BrokerMessage/compbq:VehicleTagQuery/niemcore:Vehicle/niemcore:ConveyanceRegistrationPlateIdentification/niemcore:IdentificationID",
                BrokerConnectionManager.GetInstance().XmlNamespaceManager);
            plate = node.InnerText;
            // The plate category code sits directly under VehicleTagQuery, not under the Vehicle
            // element like the other plate fields.
            node = xmlDoc.SelectSingleNode(
                "compb:BrokerMessage/compbq:VehicleTagQuery/niemcore:ConveyanceRegistrationPlateCategoryCode",
                BrokerConnectionManager.GetInstance().XmlNamespaceManager);
            plateType = node.InnerText;

            node = xmlDoc.SelectSingleNode(
                "compb:BrokerMessage/compbq:VehicleTagQuery/compbq:PurposeCode",
                BrokerConnectionManager.GetInstance().XmlNamespaceManager);
            purposeCode = node.InnerText;

            // Extract query requestor's metadata
            node = xmlDoc.SelectSingleNode("compb:BrokerMessage/compb:Metadata/compb:CoMPASSID",
                BrokerConnectionManager.GetInstance().XmlNamespaceManager);
            string id = node.InnerText;

            // Figure out which querysystem to use
            QuerySource currentQuerySystem = (QuerySource)Session.GetInstance()["org.fentetix.client.query.currentQuerySystem"];
            bool isLinxNCROn = getLINXNCROn();
            bool isLinxVAOn = getLINXVAOn();

            // The year comes from the plate's expiration date element and is passed as raw text,
            // not parsed.
            QueryManager.GetInstance().RunPlateQuery(plate, year, plateType, state.ToUpper(), purposeCode, currentQuerySystem, id, isLinxNCROn, isLinxVAOn, this.myJustification);
        }

        /// <summary>
        /// Run a person query from a CoMPASS message
        /// </summary>
        /// <param name="xmlDoc">Person query request</param>

        private void RunPersonQuery(XmlDocument xmlDoc)
        {
            String first, last, middle, month, day, race, sex, dobState, year, purposeCode;
            // Extract required parameters from the xml doc.

            XmlNode node = xmlDoc.SelectSingleNode(
                "/compb:BrokerMessage/compbq:NameQuery/niemcore:Person/niemcore:PersonName/niemcore:PersonGivenName",
                BrokerConnectionManager.GetInstance().XmlNamespaceManager);
            first = node.InnerText;

            node = xmlDoc.SelectSingleNode(
                "compb:BrokerMessage/compbq:NameQuery/niemcore:Person/niemcore:PersonName/niemcore:PersonSurName",
                BrokerConnectionManager.GetInstance().XmlNamespaceManager);
            last = node.InnerText;

            node = xmlDoc.SelectSingleNode(
                "compb:BrokerMessage/compbq:NameQuery/niemcore:Person/niemcore:PersonName/niemcore:PersonMiddleName",
                BrokerConnectionManager.GetInstance().XmlNamespaceManager);
            // The middle name is the only optional field in a name query: a missing element
            // becomes an empty string instead of an exception.
            middle = (node != null) ? node.InnerText : "";

            node = xmlDoc.SelectSingleNode(
                "compb:BrokerMessage/compbq:NameQuery/niemcore:Person/niemcore:PersonSexCode",
                BrokerConnectionManager.GetInstance().XmlNamespaceManager);
            sex = node.InnerText;

            node = xmlDoc.SelectSingleNode(
                "compb:BrokerMessage/compbq:NameQuery/niemcore:Person/niemcore:PersonRaceCode",
                BrokerConnectionManager.GetInstance().XmlNamespaceManager);
            race = node.InnerText;

            node = xmlDoc.SelectSingleNode(
                "compb:BrokerMessage/compbq:NameQuery/niemcore:Person/niemcore:PersonLicenseIdentification/jxdm:IdentificationJurisdictionNCICLSTACode",
                BrokerConnectionManager.GetInstance().XmlNamespaceManager);
            dobState = node.InnerText;

            node = xmlDoc.SelectSingleNode(
                "compb:BrokerMessage/compbq:NameQuery/niemcore:Person/niemcore:PersonBirthDate/niemcore:DateTime",
                BrokerConnectionManager.GetInstance().XmlNamespaceManager);
            // DateTime.Parse uses the current culture and throws on text it cannot read. For
            // example, "1980-04-07" gives Year 1980, Month 4 and Day 7.
            DateTime birthday = DateTime.Parse(node.InnerText);

            node = xmlDoc.SelectSingleNode(
                "compb:BrokerMessage/compbq:NameQuery/compbq:PurposeCode",
                BrokerConnectionManager.GetInstance().XmlNamespaceManager);
            purposeCode = node.InnerText;

            // Extract query requestor's metadata
            node = xmlDoc.SelectSingleNode("compb:BrokerMessage/compb:Metadata/compb:CoMPASSID",
                BrokerConnectionManager.GetInstance().XmlNamespaceManager);
            string id = node.InnerText;

            // Figure out which querysystem to use
            QuerySource currentQuerySystem = (QuerySource)Session.GetInstance()["org.fentetix.client.query.currentQuerySystem"];
            bool isLinxNCROn = getLINXNCROn();
            bool isLinxVAOn = getLINXVAOn();

            // The birth date parts are sent as unpadded strings, so 7 April 1980 becomes "1980",
            // "4", "7", not "04" or "07".
            QueryManager.GetInstance().RunPersonQuery(last, first, middle,
                birthday.Year.ToString(), birthday.Month.ToString(), birthday.Day.ToString(),
                sex, race, dobState.ToUpper(), purposeCode, currentQuerySystem, id, false, isLinxNCROn, isLinxVAOn, this.myJustification);
        }

        private bool getLINXNCROn()
        {
            // Defaults to false when the Session has no entry under the key.
            bool isLinx = false;
            if (Session.GetInstance().ContainsKey("org.fentetix.client.query.linxncr"))
            {
                // The stored value is unboxed straight to bool, so a value of any other type
                // throws InvalidCastException.
                isLinx = (bool)Session.GetInstance()["org.fentetix.client.query.linxncr"];
            }
            return isLinx;
        }

        private bool getLINXVAOn()
        {
            bool isLinx = false;
            if (Session.GetInstance().ContainsKey("org.fentetix.client.query.linxva"))
            {
                // Same pattern as getLINXNCROn: a missing key gives false, and a value that is not
                // a bool throws on the cast.
                isLinx = (bool)Session.GetInstance()["org.fentetix.client.query.linxva"];
            }
            return isLinx;
        }

        /// <summary>
        /// Run an article query to see if an article was stolen.
        /// </summary>
        /// <param name="guid">Guid or ANI/ALI</param>
        /// <param name="pwd">Password</param>
        /// <param name="articleType">Article type.</param>
        /// <param name="serialNumber">Serial number etched into the article.</param>
        /// <param name="oan">Owner Applied Number etched into the article.</param>
        private void RunArticleQuery(String guid, String pwd, String articleType, String serialNumber, String oan)
        {
            if (IsValidRequest(guid, pwd))
            {
                QuerySource currentQuerySystem = (QuerySource)Session.GetInstance()["org.fentetix.client.query.currentQuerySystem"];
            }
        }

        /// <summary>
        /// Run a boat query
        /// </summary>
        /// <param name="guid">Guid or ANI/ALI.</param>
        /// <param name="pwd">Password.</param>
        /// <param name="registration">Registration number of boat.</param>
        /// <param name="boatHullNumber">Hull number.</param>
        /// <param name="oan">Owner Applied Number on boat.</param>
        /// <param name="state">State to look in</param>
        private void RunBoatQuery(String guid, String pwd, String registration, String boatHullNumber,
            String oan, String state)
        {
            if (IsValidRequest(guid, pwd))
            {
                QuerySource currentQuerySystem = (QuerySource)Session.GetInstance()["org.fentetix.client.query.currentQuerySystem"];
            }

        }

        private void RunGunQuery(String guid, String pwd, String serialNumber, String manufacturer, String caliber)
        {
            if (IsValidRequest(guid, pwd))
            {
                QuerySource currentQuerySystem = (QuerySource)Session.GetInstance()["org.fentetix.client.query.currentQuerySystem"];
            }
        }

        /// <summary>
        /// Determine if the guid+pwd palced us in the list by Set/AddValidLogin.
        /// Null password as accepted by Set/AddValidLogin counts as a match.
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>

        private bool CredentialsAreValid(String guid, String pwd)
        {
            // A null guid or password is rejected before the table lookup.
            if ((guid == null) || (pwd == null))
                return false;

            // An entry whose stored value is null never matches here. A match needs a non-null
            // stored value equal to pwd by ordinal string equality.
            if (MyValidAuthentications.ContainsKey(guid) && (MyValidAuthentications[guid] != null) && (MyValidAuthentications[guid].Equals(pwd)))
                return true;

            return false;
        }

        /// <summary>
        /// Send results back to the client.
        /// </summary>
        /// <param name="compassID"></param>
        /// <param name="queryResponse"></param>
        public void SendQueryResponseToCoMPASS(String compassID, QueryResponse queryResponse)
        {
            // Any failure while building or sending the reply is logged and swallowed, so the
            // caller never sees an exception from this method.
            try
            {
                //  This goes straight back to the QueryREQUESTER... apparently... just like an incoming message
                string msg =

                    "<?xml version=\"1.0\" encoding=\"UTF-8\"?><ns5:BrokerMessage xmlns:ns1=\"http://niem.gov/niem/appinfo/2.0\" " +
                      "  xmlns:ns2=\"http://niem.gov/niem/proxy/xsd/2.0\" " +
                      "  xmlns:ns3=\"http://niem.gov/niem/fips_6-4/2.0\" " +
                     " xmlns:ns4=\"http://niem.gov/niem/structures/2.0\" " +
                     "xmlns:ns5=\"http://compass.gov/broker/1\" " +
                     "xmlns:ns6=\"http://niem.gov/niem/nga/2.0\" " +
                     "xmlns:ns7=\"http://niem.gov/niem/fips_5-2/2.0\" " +
                     "xmlns:ns9=\"http://niem.gov/niem/fbi/2.0\" " +
                     " xmlns:ns10=\"http://niem.gov/niem/niem-core/2.0\" " +
                     " xmlns:ns11=\"http://compass.gov/brokerquery/1\" " +
                     " xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" " +
                      "   > " +
                     " <ns5:Metadata> " +
                         "     <ns5:SourceSystemName>FenteTixMobileClient</ns5:SourceSystemName>" +
                         "      <ns5:CoMPASSID>" + Guid.NewGuid().ToString() + "</ns5:CoMPASSID>" +
                         "      <ns5:CoMPASSIDRef>" + compassID + "</ns5:CoMPASSIDRef>  " +
                     "</ns5:Metadata>" +
                     "  <ns11:QueryResult>" +
                        "       <ns11:Metadata>" +
                            "           <ns11:Source></ns11:Source>" +
                            "           <ns11:Type></ns11:Type>" +
                        "       </ns11:Metadata>" +
                        "      <ns11:Data>" + queryResponse.ResponseText + "</ns11:Data>" +
                     "  </ns11:QueryResult>";

                // The root element's closing tag is appended last, so the message is well-formed
                // XML only if ResponseText, inserted as-is inside Data, is well-formed markup or
                // text with no bare '<' or '&'.
                msg += "</ns5:BrokerMessage>";

                // The finished string goes out through the same broker connection that delivered
                // the request.
                BrokerConnectionManager.GetInstance().SendXML(msg);

            }
            catch (Exception ex)
            {
                // Send errors are only logged; the reply is not retried.
                myLog.Error("Error sending query result to CoMPASS", ex);
            }
        }
    }
}
