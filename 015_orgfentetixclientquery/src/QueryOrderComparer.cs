/*
 * Compares two Query objects by their QueryCriteria.SubmissionTime, so a sort using it puts
 * earlier submissions first.
 */
using System;
using log4net;
using System.Collections;

namespace org.fentetix.client.query
{
	public class QueryOrderComparer : IComparer
	{
		#region IComparer Members

		/// <summary>
		/// Both arguments are cast to Query, so passing any other type throws InvalidCastException.
		/// </summary>
		int IComparer.Compare(Object x, Object y)		
		{
			int c = 0;

			//lets sort by submission time stamp
			if(((Query) y).QueryCriteria.SubmissionTime > ((Query) x).QueryCriteria.SubmissionTime)
			{
				c = -1;
			}
			if(((Query) y).QueryCriteria.SubmissionTime < ((Query) x).QueryCriteria.SubmissionTime)
			{
				c = 1;
			}
			if(((Query) y).QueryCriteria.SubmissionTime == ((Query) x).QueryCriteria.SubmissionTime)
			{
				c = 0;
			}


			return c;
		}

		#endregion
	}
}
