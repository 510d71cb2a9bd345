/*
 * Strips one leading copy of a substring from a string, returning the input unchanged when it does
 * not start with it.
 */
namespace org.fentetix.client.common
{
    using System;

    public static class StringExtension
    {
        #region Public Methods

        /// <summary>
        /// Removes the opening substring.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="removeString">The remove string.</param>
        public static string RemoveOpeningSubstring(this string value, string removeString)
        {
            if (value.StartsWith(removeString))
            {
                // The ordinal search finds the first occurrence, normally index 0 for a matching
                // prefix, so "prefix_name" with "prefix_" gives "name"; an empty removeString
                // removes nothing.
                int ind = value.IndexOf(removeString, StringComparison.Ordinal);
                if (ind >= 0)
                {
                    return value.Remove(ind, removeString.Length);
                }
                else
                {
                    return value;
                }
            }
            else
                return value;
        }
        #endregion Public Methods
    }
}
