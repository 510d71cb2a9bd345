using org.fentetix.client.common;

namespace org.fentetix.client.admin
{
    enum OriType
    {
        Mobile,
        Desktop,
        PDA,
    };

    enum GroupType
    {
        Agency,
        Global,
        PrivateGroup,
    };

    public enum AdminDisplayStatus
    {
        ReadOnly,
        Edit,
        Saving,
    }

    public enum AdminTasks
    {
        NoTask,
        ResetPassword,
        UserAdministration,
        CreateUser,
        GroupAdministration,
        UnitAdministration,
        SkillAdministration,
        IncidentTypeAdministration,
        AgencyAdministration,
        LateHit,
        Messages,
        MessageByCounty,
        MessageByAgency,
        MessageByGroup,
    }

    public enum AdminSubTasks
    {
        NoTask,
        DeactivateUser,
        ResetPassword,
        ModifyCurAffiliation,
        AddAffiliation,
        CreateSimilarUser,
    }

    public enum AdminTaskId
    {
        Unknown,
        User,
        Group,
        Unit,
        Skill,
        IncidentType,
        Pid,
        Agency,
        LateHit,
        Messages,
    };

    /// <summary>
    /// Work item settings and session keys of the user administration pane.
    /// </summary>
    public static class Constants
    {
        public const uint WORKITEM_PRIORITY_MID = 5;
        /// <summary>Retries of a work item whose result updates the pane.</summary>
        public const uint WORKITEM_COMPLETIONCODE_POST_UPDATE = 1;
        /// <summary>Retry interval of a work item whose progress the pane shows.</summary>
        public const uint WORKITEM_ACTIONS_STATUS = 0;
        public const uint WORKITEM_ACTIONS_NONE = 0;
        public const string SESSION_KEY_AGENCY_ID = Session.CURRENT_AGENCY_ID;
    }

    /// <summary>
    /// Priority of the user administration pane's work items.
    /// </summary>
    public static class CMCFSemaphores
    {
        public const uint MailboxSign = 5;
    }

    /// <summary>
    /// Retries of the user administration pane's work items.
    /// </summary>
    public enum WorkItemPriority
    {
        Normal = 1,
        AboveNormal = 2,
    }
}
