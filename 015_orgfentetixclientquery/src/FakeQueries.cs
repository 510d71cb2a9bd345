/*
 * Supplies four canned query examples as static parallel arrays, so callers can exercise query
 * handling without a network connection. Entry i of Queries, Type, Urgent, Sources and Responses
 * describes the same example, so all five arrays must keep equal length and matching order when
 * entries are added or removed. Nothing is computed; each property hands back its backing array
 * directly.
 */
using System;

namespace org.fentetix.client.query {
	/// <summary>
	/// Provide example data for testing without any network connections.
	/// </summary>
	public class FakeQueries {
		/// <summary>
		/// Private so the class cannot be instantiated; all data is reached through the static
		/// properties.
		/// </summary>
		private FakeQueries() {
		}

		#region Fields 

		/// <summary>
		/// Example queries.
		/// </summary>
		private static string[] queries = new string[] {"ABC123 MD", "STRINGBEAN, LEROY", "VIN TESTING0399", "DOE, JANE"};

		/// <summary>
		/// Example query types.
		/// </summary>
		private static string[] type = new string[] {"Registration", "Person", "Registration", "Person"};

		/// <summary>
		/// Example urgency flags.
		/// </summary>
		private static bool[] urgent = new bool[] {true, true, false, true};
        
		/// <summary>
		/// Example sources.
		/// </summary>
		private static string[] sources = new string[] {"NCIC", "VCIN", "NCIC", "MILES"};

		/// <summary>
		/// Example responses.
		/// </summary>
		private static string[] responses = new string[] {
            "TCP1.tuserone+b767296a-198f-11da-8dfb-d0c801302252.  NCIC REPLY" + Environment.NewLine +
            "" + Environment.NewLine +
            "VAVSP07T9" + Environment.NewLine +
            "MKE/STOLEN VEHICLE - OCCUPANT(S) ARMED" + Environment.NewLine +
            "ORI/MD004055Y LIC/ABC123 LIS/MD LIY/2005 LIT/PC" + Environment.NewLine +
            "VYR/2005" + Environment.NewLine +
            "VMA/F0RD VST/SW VCO/RED DOT/20050821" + Environment.NewLine +
            "OCA/TEST1" + Environment.NewLine +
            "NIC/V827781208 DTE/20050822 1328 EDT" + Environment.NewLine +
            "ORI IS DATA SERV DIV CJIS TERM 4 BALTIMORE 555 555-0100" + Environment.NewLine +
            "IMMED CONFIRM RECORD WITH ORI" + Environment.NewLine +
            "" + Environment.NewLine +
            "MRI 239020 IN: NC2S 29916 AT 30AUG2005 15:54 OUT: TCP1 258 AT 30AUG2005 15:54",
            "TCP1.00001.VCIN REPLY" + Environment.NewLine +
            "" + Environment.NewLine +
            "VAVSP07T9" + Environment.NewLine +
            "" + Environment.NewLine +
            "QXS.VAVSP07T9.NAM/STRINGBEAN,LEROY.SEX/M.RAC/W.DOB/19480916" + Environment.NewLine +
            "" + Environment.NewLine +
            "NO VIRGINIA SEX OFFENDER REGISTRATION" + Environment.NewLine +
            "" + Environment.NewLine +
            "UNAUTHORIZED DISSEMINATION WILL SUBJECT THE DISSEMINATOR TO CRIMINAL AND CIVIL" + Environment.NewLine +
            "PENALTIES" + Environment.NewLine + 
            "" + Environment.NewLine +
            "MRI 199157 IN: UNQ1 65069 AT 12AUG2005 14:42 OUT: TCP1 20 AT 12AUG2005 14:42",
            "TCP1.tuserone+2f2afcda-2169-11da-a8ca-f85dabaab59f.  NCIC REPLY" + Environment.NewLine +
            "" + Environment.NewLine +
            "VAVSP07T9" + Environment.NewLine +
            "NO RECORD VIN/TESTING0399" + Environment.NewLine +
            "" + Environment.NewLine +
            "MRI 232156 IN: NC2S 30558 AT 09SEP2005 15:39 OUT: TCP1 356 AT 09SEP2005 15:39",
            "TCP1.tusertwo+2f2afcda-2169-11da-a8ca-f85dabaab59f.  MILES REPLY" + Environment.NewLine
            };
		#endregion

		#region Properties

		/// <summary>
		/// Gets example queries.  (Read-only)
		/// </summary>
		public static string[] Queries {
			// The index lines up with the other arrays; for example, index 1 pairs the person
			// query with source VCIN, an urgent flag of true and the second response text.
			get {
				return queries;
			}
		}

		/// <summary>
		/// Gets example query types.  (Read-only)
		/// </summary>
		public static string[] Type {
			// Holds one of two category strings, Registration or Person, for each query index.
			get {
				return type;
			}
		}

		/// <summary>
		/// Gets example urgency flags.  (Read-only)
		/// </summary>
		public static bool[] Urgent {
			// Three of the four examples are flagged urgent; only index 2 is false.
			get {
				return urgent;
			}
		}

		/// <summary>
		/// Gets example sources.  (Read-only)
		/// </summary>
		public static string[] Sources {
			// Indices 0 and 2 share the same source, so a source value alone does not identify a
			// single example.
			get {
				return sources;
			}
		}

		/// <summary>
		/// Gets example responses.  (Read-only)
		/// </summary>
		public static string[] Responses {
			// Each entry is multi-line text joined with Environment.NewLine, so its line endings
			// follow the running platform; the last entry is only a header line ending in a
			// newline, with no body.
			get {
				// Returns the array itself, not a copy, so any element a caller assigns is seen by
				// every later caller.
				return responses;
			}
		}
		#endregion
	}
}
