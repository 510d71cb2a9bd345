/*
 * Enumerations for the admin client's device kinds, group kinds, display states, tasks, subtasks
 * and task ids, plus two shared constants; the using brings in Session, whose agency id key the
 * constants reuse.
 */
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

    /// <summary>
    /// Members are numbered implicitly from zero, so ReadOnly is 0 and Saving is 2; inserting a
    /// member shifts every number after it.
    /// </summary>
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
        /// <summary>
        /// Reuses the common Session key so admin code reads the same agency id entry; as a const,
        /// its value is compiled into each caller.
        /// </summary>
        public const string SESSION_KEY_AGENCY_ID = Session.CURRENT_AGENCY_ID;
    }
}
