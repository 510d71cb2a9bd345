/*
 * Exception carrying an incident identifier and error text in public read-only fields, set once by
 * the constructor.
 */
using System;

namespace org.fentetix.client.incidents {
    public class IncidentException : Exception {
        public readonly String ErrorMessage;
        public readonly String IncidentId;

        /// <summary>
        /// The base constructor gets no arguments, so Exception.Message keeps its default text
        /// instead of errorMessage.
        /// </summary>
        public IncidentException(String incidentId, String errorMessage) {
            this.IncidentId = incidentId;
            this.ErrorMessage = errorMessage;
        }
    }
}
