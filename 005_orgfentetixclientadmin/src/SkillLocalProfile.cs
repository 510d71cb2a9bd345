/*
 * Holds five strings about one skill (its name, id, agency id, descr and status) as a mutable
 * record with a getter and setter for each, filled either all at once by the five-argument
 * constructor or one property at a time after the empty constructor.
 */
namespace org.fentetix.client.admin
{
    internal class SkillLocalProfile
    {

        private string mySkillName;
        private string mySkillId;
        private string myAgencyId;
        private string mySkillDescr;
        private string myStatus;

        /// <summary>
        /// Leaves every field null until its property is set.
        /// </summary>
        internal SkillLocalProfile() { }

        /// <summary>
        /// Stores each argument unchanged, with no checks, so null or empty values are kept as
        /// given.
        /// </summary>
        internal SkillLocalProfile(string skillName, string skillId, string agencyId, string skillDescr, string status)
        {
            mySkillName = skillName;
            mySkillId = skillId;
            myAgencyId = agencyId;
            mySkillDescr = skillDescr;
            myStatus = status;
        }

        internal string SkillName
        {
            get { return mySkillName; }
            set { mySkillName = value; }
        }

        internal string SkillId
        {
            get { return mySkillId; }
            set { mySkillId = value; }
        }

        internal string AgencyId
        {
            get { return myAgencyId; }
            set { myAgencyId = value; }
        }

        internal string SkillDescr
        {
            get { return mySkillDescr; }
            set { mySkillDescr = value; }
        }

        /// <summary>
        /// Any string is accepted; no set of allowed status values is enforced here.
        /// </summary>
        internal string Status
        {
            get { return myStatus; }
            set { myStatus = value; }
        }
    } 

}
