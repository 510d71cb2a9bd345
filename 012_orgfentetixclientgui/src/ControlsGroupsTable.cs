/*
 * Holds ControlsGroup objects in a synchronized Hashtable keyed by group name. The ControlsGroups
 * property copies them out as an array or replaces the whole set, and GetGroupsNames returns the
 * keys.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Collections;
using log4net;

namespace org.fentetix.client.gui
{
	/// <summary>
	/// Represents definition of all Controls Groups...
	/// </summary>
	public class ControlsGroupsTable
	{
		private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		#region Members.
		Hashtable myGroups;
		#endregion Members.

		#region Constructors...
		ControlsGroupsTable()
		{
			myGroups = Hashtable.Synchronized(new Hashtable());
		}
		#endregion Constructors.

		#region Methods...

		#region Properties...
		public ControlsGroup[] ControlsGroups
		{
			get
			{
				try
				{
					ControlsGroup[] arr;
					lock (myGroups.SyncRoot)
					{
						// Sizing and filling happen under one lock, so the count matches the items
						// copied.
						arr = new ControlsGroup[myGroups.Count];
						int counter = 0;
						foreach (ControlsGroup group in myGroups.Values)
						{
							arr[counter] = group;
							counter++;
						}
						return arr;
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex);
					// Any failure is written to the console and yields null, not a partial array.
					return null;
				}
			}
			set
			{
				lock (myGroups.SyncRoot)
				{
					// Clearing comes first, so a duplicate GroupName makes Add throw and leaves
					// only the groups added before it.
					myGroups.Clear();
					for (int i = 0; i < value.Length; i++)
					{
						myGroups.Add(value[i].GroupName, value[i]);
					}
				}
			}
		}

		/// <summary>
		/// Gets Groups names.
		/// </summary>
		public string[] GetGroupsNames()
		{
			string[] names = null;
			try
			{
				// This copy takes no lock; if it throws, the error is logged and null is returned.
				names = new string[myGroups.Keys.Count];
				myGroups.Keys.CopyTo(names, 0);
			}
			catch (Exception ex)
			{
				myLog.Error("GetGroupsNames failed.", ex);
			}
			return names;
		}
		#endregion Properties

		#region Group casual accessing methods...
		private object this[string index]
		{
			get
			{
				lock (myGroups.SyncRoot)
				{
					// A missing key yields null.
					return Hashtable.Synchronized(myGroups)[index];
				}
			}
			set
			{
				lock (myGroups.SyncRoot)
				{
					// Add throws on an existing key instead of replacing it.
					Hashtable.Synchronized(myGroups).Add(index, value);
				}
			}
		}
		#endregion Casual group members accessing methods.
		#endregion Methods.
	}
}
