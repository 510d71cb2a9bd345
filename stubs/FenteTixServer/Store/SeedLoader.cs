// Part of the stand-in for the FenteTix server: reads the seed data files of data/ into store records.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml;

namespace FenteTixServer.Store
{
    /// <summary>Reads the XML seed data files.</summary>
    internal static class SeedLoader
    {
        /// <summary>The folder of the data files: FenteTixServerData beside the assembly, else the source folder.</summary>
        public static string DataFolder()
        {
            string folder = Path.Combine(Path.GetDirectoryName(typeof(SeedLoader).Assembly.Location), "FenteTixServerData");
            return Directory.Exists(folder) ? folder : SourceDataFolder();
        }

        private static string SourceDataFolder([CallerFilePath] string sourceFile = "")
        {
            return Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(sourceFile)), "data");
        }

        /// <summary>Loads one data file of the folder and returns its root element.</summary>
        public static XmlElement Load(string folder, string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(folder, fileName));
            return doc.DocumentElement;
        }

        /// <summary>The child elements of the given name.</summary>
        public static List<XmlElement> Children(XmlElement parent, string name)
        {
            List<XmlElement> result = new List<XmlElement>();
            foreach (XmlNode node in parent.ChildNodes)
            {
                if (node is XmlElement e && e.Name == name)
                    result.Add(e);
            }
            return result;
        }

        /// <summary>Entries id/name/status/description of the given element name.</summary>
        public static List<CodeRecord> Codes(XmlElement parent, string name)
        {
            List<CodeRecord> result = new List<CodeRecord>();
            foreach (XmlElement e in Children(parent, name))
                result.Add(Code(e, new CodeRecord()));
            return result;
        }

        /// <summary>Incident types with their sub-types.</summary>
        public static List<IncidentTypeRecord> IncidentTypes(XmlElement root)
        {
            List<IncidentTypeRecord> result = new List<IncidentTypeRecord>();
            foreach (XmlElement e in Children(root, "incidentType"))
            {
                IncidentTypeRecord type = (IncidentTypeRecord)Code(e, new IncidentTypeRecord());
                type.SubTypes = Codes(e, "subType");
                result.Add(type);
            }
            return result;
        }

        /// <summary>The locations of every state.</summary>
        public static List<LocationRecord> Locations(XmlElement root)
        {
            List<LocationRecord> result = new List<LocationRecord>();
            foreach (XmlElement state in Children(root, "state"))
            {
                foreach (XmlElement e in Children(state, "location"))
                {
                    result.Add(new LocationRecord
                    {
                        LocationId = Attr(e, "id"), LocationName = Attr(e, "name"),
                        StateId = Attr(state, "id"), FipsCode = Attr(e, "fips")
                    });
                }
            }
            return result;
        }

        /// <summary>Agencies with units, ORIs and groups.</summary>
        public static List<AgencyRecord> Agencies(XmlElement root)
        {
            List<AgencyRecord> result = new List<AgencyRecord>();
            foreach (XmlElement e in Children(root, "agency"))
            {
                AgencyRecord agency = new AgencyRecord
                {
                    AgencyId = Attr(e, "id"), AgencyName = Attr(e, "name"), ShortName = Attr(e, "shortName"),
                    DisciplineId = Attr(e, "disciplineId"), Status = Attr(e, "status") ?? "active",
                    JurisdictionState = Attr(e, "state"), Jurisdiction = Attr(e, "jurisdiction"),
                    Phone = Attr(e, "phone"), Street = Attr(e, "street"), City = Attr(e, "city"),
                    Zip = Attr(e, "zip"), DomainName = Attr(e, "domain"),
                    RoleIds = List(e, "roles"), SkillIds = List(e, "skills")
                };
                foreach (XmlElement u in Children(e, "unit"))
                {
                    agency.Units.Add(new UnitRecord
                    {
                        UnitId = Attr(u, "id"), UnitName = Attr(u, "name"),
                        Status = Attr(u, "status") ?? "active", Description = Attr(u, "description")
                    });
                }
                foreach (XmlElement o in Children(e, "ori"))
                {
                    agency.Oris.Add(new OriRecord
                    {
                        OriId = Attr(o, "id"), OriValue = Attr(o, "value"),
                        OriType = Attr(o, "type"), OriDescription = Attr(o, "description")
                    });
                }
                agency.Groups = Groups(e, "group", agency.AgencyId);
                result.Add(agency);
            }
            return result;
        }

        /// <summary>Groups of the given element name; agencyId is null for global groups.</summary>
        public static List<GroupRecord> Groups(XmlElement parent, string name, string agencyId)
        {
            List<GroupRecord> result = new List<GroupRecord>();
            foreach (XmlElement e in Children(parent, name))
            {
                result.Add(new GroupRecord
                {
                    GroupId = Attr(e, "id"), GroupName = Attr(e, "name"), AgencyId = agencyId,
                    Status = Attr(e, "status") ?? "active", Description = Attr(e, "description"),
                    MemberIds = List(e, "members")
                });
            }
            return result;
        }

        /// <summary>Users with phones and agency memberships.</summary>
        public static List<UserRecord> Users(XmlElement root)
        {
            List<UserRecord> result = new List<UserRecord>();
            foreach (XmlElement e in Children(root, "user"))
            {
                UserRecord user = new UserRecord
                {
                    UserId = Attr(e, "id"), Password = Attr(e, "password"),
                    FirstName = Attr(e, "firstName"), MiddleName = Attr(e, "middleName"), LastName = Attr(e, "lastName"),
                    Status = Attr(e, "status") ?? "active", RankId = Attr(e, "rankId"),
                    EmailAddress = Attr(e, "email"), DefaultLocationId = Attr(e, "defaultLocationId"),
                    UniqueId = Attr(e, "uniqueId"),
                    DisciplineIds = List(e, "disciplines"), SkillIds = List(e, "skills"), ContactIds = List(e, "contacts")
                };
                foreach (XmlElement p in Children(e, "phone"))
                {
                    user.Phones.Add(new PhoneRecord
                    {
                        Kind = Attr(p, "kind"), Number = Attr(p, "number"), Extension = Attr(p, "extension"),
                        CarrierId = Attr(p, "carrierId"), IsPrimary = Attr(p, "isPrimary") == "true",
                        IsText = Attr(p, "isText") == "true"
                    });
                }
                foreach (XmlElement a in Children(e, "association"))
                {
                    user.Associations.Add(new AssociationRecord
                    {
                        AgencyId = Attr(a, "agencyId"), UnitId = Attr(a, "unitId"),
                        Phone = Attr(a, "phone"), RoleIds = List(a, "roles")
                    });
                }
                foreach (XmlElement n in Children(e, "notes"))
                    user.Notes = n.InnerText;
                result.Add(user);
            }
            return result;
        }

        /// <summary>Chat rooms.</summary>
        public static List<RoomRecord> Rooms(XmlElement root)
        {
            List<RoomRecord> result = new List<RoomRecord>();
            foreach (XmlElement e in Children(root, "room"))
            {
                result.Add(new RoomRecord
                {
                    RoomId = Attr(e, "id"), RoomName = Attr(e, "name"), RoomType = Attr(e, "type"),
                    OwnerId = Attr(e, "ownerId"), Description = Attr(e, "description")
                });
            }
            return result;
        }

        /// <summary>System and agency messages.</summary>
        public static List<MessageRecord> Messages(XmlElement root)
        {
            List<MessageRecord> result = new List<MessageRecord>();
            foreach (XmlElement e in Children(root, "message"))
                result.Add(new MessageRecord { Id = int.Parse(Attr(e, "id")), Text = e.InnerText });
            return result;
        }

        /// <summary>Every record of the query systems; the element name is the kind.</summary>
        public static List<QueryRecord> QueryRecords(XmlElement root)
        {
            List<QueryRecord> result = new List<QueryRecord>();
            foreach (XmlNode node in root.ChildNodes)
            {
                if (!(node is XmlElement e))
                    continue;
                QueryRecord record = new QueryRecord { Kind = e.Name };
                foreach (XmlAttribute a in e.Attributes)
                    record.Fields[a.Name] = a.Value;
                result.Add(record);
            }
            return result;
        }

        private static CodeRecord Code(XmlElement e, CodeRecord record)
        {
            record.Id = Attr(e, "id");
            record.Name = Attr(e, "name");
            record.Status = Attr(e, "status") ?? "active";
            record.Description = Attr(e, "description");
            return record;
        }

        private static string Attr(XmlElement e, string name)
        {
            return e.HasAttribute(name) ? e.GetAttribute(name) : null;
        }

        private static List<string> List(XmlElement e, string name)
        {
            return new List<string>(e.GetAttribute(name).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
