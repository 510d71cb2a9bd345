/*
 * Holds one group's name, identifiers, description, status, type and member list as read-write
 * properties, with no validation or change tracking.
 */
using C1.Win.C1Sizer;
using org.fentetix.client.common;

namespace org.fentetix.client.admin
{
	internal class GroupLocalProfile
	{
		private string myGroupName;
		private string myGroupId;
		private string myAgencyId;
		private string myGroupDescr;
		private string myStatus;
		private GroupType myGroupType;
		private ListItem[] myMemebers;

		/// <summary>
		/// Leaves every string and the member array null and the group type at its default value
		/// until the setters fill them.
		/// </summary>
		internal GroupLocalProfile() {
		}

		/// <summary>
		/// Stores each argument as given; none is checked for null or empty.
		/// </summary>
		internal GroupLocalProfile(string groupName, string groupId, string agencyId, string gropuDescr, string status, GroupType groupType, ListItem[] members) {
			myGroupName = groupName;
			myGroupId = groupId;
			myAgencyId = agencyId;
			myGroupDescr = gropuDescr;
			myStatus = status;
			myGroupType = groupType;
			myMemebers = members;
		}

		internal string GroupName {
			get { return myGroupName; }
			set { myGroupName = value; }
		}

		internal string GroupId {
			get { return myGroupId; }
			set { myGroupId = value; }
		}

		internal string AgencyId {
			get { return myAgencyId; }
			set { myAgencyId = value; }
		}

		internal string GroupDescr {
			get { return myGroupDescr; }
			set { myGroupDescr = value; }
		}

		internal string Status {
			get { return myStatus; }
			set { myStatus = value; }
		}

		internal GroupType GroupType {
			get { return myGroupType; }
			set { myGroupType = value; }
		}

		/// <summary>
		/// Returns and stores the array itself, not a copy, so element edits are shared with
		/// whoever passed or read it.
		/// </summary>
		internal ListItem[] Memebers {
			get { return myMemebers; }
			set { myMemebers = value; }
		}
	}
}
