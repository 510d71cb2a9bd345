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
}
