 /*
  * Holds string constants naming query sources; the struct has no instance state, so callers read
  * the constants by type name.
  */
 namespace org.fentetix.client.query { 
			
			public struct stQuerySource {     
				 public const string Unknown = "UNKNOWN"; 
				 public const string Empty = ""; 
				 public const string NLETS = "NLETS"; 
				 public const string NCIC = "NCIC"; 
				 public const string DMV = "DMV"; 
				 public const string MILES = "MILES"; 
				 public const string VCIN = "VCIN"; 
				 public const string MVA = "MVA"; 
				 /// <summary>
				 /// This text differs from stQueryTreeFilter.P_and_P, so string equality between
				 /// the two fails.
				 /// </summary>
				 public const string P_and_P = "PAROLE AND PROBATION"; 
				 public const string MD = "MD"; 
				 public const string LINX = "LINX"; 
				 public const string WALES = "WALES"; 
			}   
		 }
