// Part of the stand-in for the FenteTix server: the SystemAdminAPI web service, run in-process against the store.
using System.Web.Services;
using System.Web.Services.Protocols;
using FenteTixServer.Store;

namespace org.fentetix.client.ws.SystemAdminAPI
{
    /// <summary>The system's skills. Url is ignored.</summary>
    [WebServiceBinding(Name = "SystemAdminAPIServiceSoapBinding")]
    public partial class SystemAdminAPIService : SoapHttpClientProtocol
    {
        /// <summary>Creates the proxy.</summary>
        public SystemAdminAPIService()
        {
        }

        /// <summary>The active skills, and the inactive ones too if includeInactive.</summary>
        public Skill[] getAllSkills(bool includeInactive, string securityToken)
        {
            // No method calls Invoke, so no request is ever sent and the proxy's Timeout and
            // Credentials have no effect either.
            ServerStore.CheckToken(securityToken);
            return ServerStore.Select(ServerStore.Skills, c => includeInactive || c.Status == "active",
                c => new Skill { skillId = c.Id, skillName = c.Name, status = c.Status });
        }
    }

    /// <summary>A skill.</summary>
    public class Skill
    {
        public string skillId;
        public string skillName;
        /// <summary>"active" or "inactive".</summary>
        public string status;
    }
}
