using System;
using System.Text;
using System.Reflection;
using log4net;

using org.fentetix.client.common;
using org.fentetix.client.file;
using org.fentetix.client.ws;
using org.fentetix.cmcf;

using org.fentetix.client.gui;
using System.Windows.Forms;
using org.fentetix.client.admin;

namespace org.fentetix.client.query
{
    #region QueryCriteria

    /// <summary>
    /// This class represents the criteria for a query. It holds all information necessary to submit a query, and
    /// can be passed to other components to check the response against the request.
    /// </summary>
    public class QueryCriteria
    {
        #region Log Methods
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        public readonly QueryType TypeOfQuery;
        public readonly string ClientQueryId;
        public readonly string PurposeCode;

        // for plates
        public readonly string LicensePlate;
        public readonly string ExpirationYear;
        public readonly string CarType;

        // for names
        public readonly string LastName;
        public readonly string FirstName;
        public readonly string MiddleName;
        public readonly string DobYear;
        public readonly string DobMonth;
        public readonly string DobDay;
        public readonly string Sex;
        public readonly string Race;

        // for vins
        public readonly string VinOln;

        // for licenses
        public readonly string Oln;

        // for articles
        public readonly string ArticleType;
        public readonly string SerialNumber;
        public readonly string OwnerAppliedNumber;

        // for guns
        public readonly string Manufacturer;
        public readonly string Caliber;

        // for boats
        public readonly string BoatHullNumber;
        public readonly string BoatRegistration;

        // for photos
        public readonly bool RequestPicture = false;

        // Linx query.
        private bool MyIsLINXNCR;
        private bool MyIsLINXVA;
        private string MyJustification;

        // for transcripts
        public readonly bool IsTranscript = false;

        public readonly string State;

        public readonly QuerySource SourceDB;
        public readonly DateTime SubmissionTime;

        // for VPONames
        public readonly string VPO_OrderNumber;
        public readonly string VPO_ORI;
        public readonly string VPO_RespondentsName;
        public readonly string VPO_OfficersName;
        public readonly string VPO_OfficersID;
        public readonly string VPO_OfficersPhoneNumber;
        public readonly string VPO_ServiceORI;
        public readonly DateTime VPO_ServiceDate;

        // VPO Constructor.
        public QueryCriteria(string sOrderNumber, string sOriginatingORI, string sRespondersName, string sOfficersName, string sOfficersID,
            string sOfficersPhoneNum, string sServiceORI, DateTime serviceDate)
        {
            VPO_OrderNumber = sOrderNumber;
            VPO_ORI = sOriginatingORI;
            VPO_RespondentsName = sRespondersName;
            VPO_OfficersName = sOfficersName;
            VPO_OfficersID = sOfficersID;
            VPO_OfficersPhoneNumber = sOfficersPhoneNum;
            VPO_ServiceORI = sServiceORI;
            VPO_ServiceDate = serviceDate;

            ClientQueryId = System.Guid.NewGuid().ToString();
            SourceDB = (QuerySource)Session.GetInstance().Get("org.fentetix.client.query.currentQuerySystem");
            State = QueryManager.ParseQuerySystemToUserState(SourceDB);
            TypeOfQuery = QueryType.VPO;
            SubmissionTime = CMCFManager.GetInstance().FenteTixTime;
        }

        /// <summary>
        /// Plate query constructor.
        /// </summary>
        /// <param name="licensePlate">Target to query from VIN/OLN number or from license plate number.</param>
        /// <param name="state">State to run query from.</param>
        /// <param name="purposeCode">Purpose code of query, one of Constants.SEARCH, Constants.VEHICLE, Constants.LIVE</param>
        public QueryCriteria(string licensePlate, string expirationYear, string carType, string state, string purposeCode, QuerySource sourceDB, bool isLinxNCR, bool isLinxVA, string justification)
        {
            ClientQueryId = System.Guid.NewGuid().ToString();
            LicensePlate = licensePlate;
            ExpirationYear = expirationYear;
            CarType = carType;
            State = state;
            SourceDB = sourceDB;
            PurposeCode = purposeCode;

            TypeOfQuery = QueryType.LicensePlate;
            SubmissionTime = CMCFManager.GetInstance().FenteTixTime;

            this.IsLINXNCR = isLinxNCR;
            this.IsLINXVA = isLinxVA;
            this.MyJustification = justification;
        }

        /// <summary>
        /// Person query constructor
        /// </summary>
        /// <param name="lastName">Last Name of person</param>
        /// <param name="firstName">First Name of person</param>
        /// <param name="middleName">Middle Name of person</param>
        /// <param name="dobYear">Year of birth for person</param>
        /// <param name="dobMonth">Month of birth for person</param>
        /// <param name="dobDay">Day of birth for person</param>
        /// <param name="sex">Sex</param>
        /// <param name="race">Race</param>
        /// <param name="state">State to look for the person</param>
        /// <param name="purposeCode">Purpose code of query, one of Constants.SEARCH, Constants.VEHICLE, Constants.LIVE</param>
        public QueryCriteria(String lastName, String firstName, String middleName, String dobYear, String dobMonth,
            String dobDay, String sex, String race, String state, String purposeCode, QuerySource sourceDB, bool bIsTranscript, bool isLinxNCR, bool isLinxVA, string justification)
        {
            ClientQueryId = System.Guid.NewGuid().ToString();
            LastName = lastName;
            FirstName = firstName;
            MiddleName = middleName;
            DobYear = dobYear;
            DobMonth = dobMonth;
            DobDay = dobDay;
            Sex = sex;
            Race = race;
            State = state;
            PurposeCode = purposeCode;
            SourceDB = sourceDB;
            TypeOfQuery = QueryType.Person;
            SubmissionTime = CMCFManager.GetInstance().FenteTixTime;
            IsTranscript = bIsTranscript;

            this.IsLINXNCR = isLinxNCR;
            this.IsLINXVA = isLinxVA;
            this.MyJustification = justification;
        }

        /// <summary>
        /// Vehicle identification number and OLN query criteria constructor.
        /// </summary>
        /// <param name="queryType">Query type values can be VIN or OLN.</param>
        /// <param name="vin_oln">Target to query from VIN/OLN number.</param>
        /// <param name="state">State to run query from. For OLN state cannot be from the "Puerto Rico" list and can't be NCIC. Anything but that will cause exceptions.</param>
        /// <param name="purposeCode">Purpose code of query, one of Constants.SEARCH, Constants.VEHICLE, Constants.LIVE</param>
        public QueryCriteria(QueryType queryType, string vin_oln, string state, string purposeCode, QuerySource sourceDB, bool bIsTranscript, bool isLinxNCR, bool isLinxVA, string justification)
        {
            ClientQueryId = System.Guid.NewGuid().ToString();
            VinOln = vin_oln;
            State = state;
            PurposeCode = purposeCode;
            SourceDB = sourceDB;

            if ((queryType == QueryType.VIN) || (queryType == QueryType.OLN))
                TypeOfQuery = queryType;
            else
                TypeOfQuery = QueryType.Unknown;

            SubmissionTime = CMCFManager.GetInstance().FenteTixTime;

            if (queryType == QueryType.OLN)
                this.IsTranscript = bIsTranscript;

            this.IsLINXNCR = isLinxNCR;
            this.IsLINXVA = isLinxVA;
            this.MyJustification = justification;
        }

        /// <summary>
        /// OLN Transcript query criteria constructor.
        /// </summary>
        /// <param name="oln">Operator license number to query.</param>
        /// <param name="state">State to run query from.</param>
        /// <param name="purposeCode">Purpose code of query, one of Constants.SEARCH, Constants.VEHICLE, Constants.LIVE</param>
        public QueryCriteria(string oln, string state, string purposeCode, bool requestPicture, QuerySource sourceDB, bool bIsTranscript, bool isLinxNCR, bool isLinxVA, string justification)
        {
            ClientQueryId = System.Guid.NewGuid().ToString();
            Oln = oln;
            State = state;
            PurposeCode = purposeCode;
            SourceDB = sourceDB;
            TypeOfQuery = QueryType.OLN;
            RequestPicture = requestPicture;
            SubmissionTime = CMCFManager.GetInstance().FenteTixTime;
            IsTranscript = bIsTranscript;
            this.MyIsLINXNCR = isLinxNCR;
            this.MyIsLINXVA = isLinxVA;
            this.MyJustification = justification;
        }

        /// <summary>
        /// Article, gun or boat query criteria constructor.
        /// </summary>
        /// <param name="queryType">Type of query to run, values can be QueryType.Article, QueryType.Gun or QueryType.Boat.</param>
        /// <param name="articleType">Type of article to do article search, unused in gun search.</param>
        /// <param name="serialNumber">Serial number to do article or gun search.</param>
        /// <param name="ownerAppliedNumber">Owner Applied Number to search with in article query, unused in gun search.</param>
        /// <param name="manufacturer">Manufacturer to find gun to do search with, unused in article search.</param>
        /// <param name="caliber">Caliber to find gun to do search with, unused in article search.</param>
        /// <param name="boatState">State to look in to do search with.</param>
        public QueryCriteria(QueryType queryType, string articleType, string serialNumber, string ownerAppliedNumber,
            string manufacturer, string caliber,string boatHullNumber, string boatRegistration, string boatState, QuerySource sourceDB)
        {
            this.State = boatState;
            ClientQueryId = System.Guid.NewGuid().ToString();
            ArticleType = articleType;
            SerialNumber = serialNumber;
            OwnerAppliedNumber = ownerAppliedNumber;
            Manufacturer = manufacturer;
            Caliber = caliber;
            PurposeCode = null;
            this.BoatHullNumber = boatHullNumber;
            this.BoatRegistration = boatRegistration;

            if ((queryType == QueryType.Article) || (queryType == QueryType.Gun) || (queryType == QueryType.Boat))
                TypeOfQuery = queryType;

            SourceDB = sourceDB;
            SubmissionTime = CMCFManager.GetInstance().FenteTixTime;
        }

        public QueryCriteria(string clientQueryId)
        {
            TypeOfQuery = QueryType.Unknown;
            ClientQueryId = clientQueryId;
            SubmissionTime = DateTime.MinValue;
        }

        public string Justification
        {
            get { return this.MyJustification; }
            set { this.MyJustification = value; }
        }

        public bool IsLINXNCR
        {
            get { return this.MyIsLINXNCR; }
            set { this.MyIsLINXNCR = value; }
        }

        public bool IsLINXVA
        {
            get { return this.MyIsLINXVA; }
            set { this.MyIsLINXVA = value; }
        }

        /// <summary>
        /// Get a string representation of the query criteria
        /// </summary>
        /// <returns>A string that contains important information about this query's search target
        /// and search state, whatever the search target may happen to look like.</returns>

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            switch (TypeOfQuery)
            {
                case QueryType.LicensePlate:
                    {
                        sb.Append(LicensePlate);
                        sb.Append(" ");
                        sb.Append(ExpirationYear);
                        sb.Append(" ");
                        sb.Append(this.State);
                        sb.Append(" ");
                        sb.Append(this.CarType);
                        break;
                    }
                case QueryType.OLN:
                    {
                        sb.Append(Oln);
                        sb.Append(" ");
                        sb.Append(this.State);
                        break;
                    }
                case QueryType.VIN:
                    {
                        sb.Append(VinOln);
                        sb.Append(" ");
                        sb.Append(this.State);
                        break;
                    }
                case QueryType.Person:
                    {
                        sb.Append(LastName);
                        sb.Append(", ");
                        sb.Append(FirstName);
                        sb.Append(" ");
                        sb.Append(MiddleName);
                        sb.Append(" / ");
                        sb.Append(DobMonth);
                        sb.Append(" ");
                        sb.Append(DobDay);
                        sb.Append(", ");
                        sb.Append(DobYear);
                        sb.Append(" / ");
                        sb.Append(Race);
                        sb.Append(" / ");
                        sb.Append(Sex);
                        sb.Append(" / " + this.State);
                        break;
                    }
                case QueryType.Article:
                    {
                        sb.Append(ArticleType);
                        sb.Append(", ");
                        if (SerialNumber != null)
                            sb.Append(SerialNumber);
                        if ((OwnerAppliedNumber != null) && (!OwnerAppliedNumber.Equals(string.Empty)))
                        {
                            if ((SerialNumber != null) && (!SerialNumber.Equals(string.Empty)))
                                sb.Append(", ");
                            sb.Append(OwnerAppliedNumber);
                        }
                        break;
                    }
                case QueryType.Boat:
                    {
                            if((BoatHullNumber!=null) && (!BoatHullNumber.Equals(string.Empty)))
                                {
                                sb.Append(BoatHullNumber);
                                sb.Append(", ");
                                }
                            if((BoatRegistration!=null) && (!BoatRegistration.Equals(string.Empty)))
                            {
                                sb.Append(this.BoatRegistration);
                                sb.Append(", ");
                            }
                        
                            if((OwnerAppliedNumber!=null) && (!OwnerAppliedNumber.Equals(string.Empty)))
                            {
                                sb.Append(OwnerAppliedNumber);
                                sb.Append(", ");
                            }
                            sb.Append(State);
                            break;
                    }
                case QueryType.Gun:
                    {
                        sb.Append(SerialNumber);
                        sb.Append(", ");
                        sb.Append(Manufacturer);
                        sb.Append(", ");
                        sb.Append(Caliber);
                        break;
                    }

                case QueryType.VPO:
                    {
                        sb.Append(VPO_RespondentsName);
                        sb.Append(", OID:");
                        sb.Append(VPO_OfficersID);
                        sb.Append(", SVD:");
                        sb.Append(VPO_ServiceDate.ToShortDateString());
                        break;
                    }
                default:
                    {
                        sb.Append("Unknown Query Type");
                        break;
                    }
            }
            return sb.ToString();
        }
    }

    #endregion
}
