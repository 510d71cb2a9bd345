 /*
  * Holds string constants naming filter choices for a query tree, plus a separate groups struct;
  * neither struct has instance state.
  */
 namespace org.fentetix.client.query { 
					public struct stQueryTreeFilter {     
						public const string Unknown = "UNKNOWN"; 
						public const string ALL = "ALL"; 
						 /// <summary>
						 /// stQuerySource has no CJIS or ALL constant.
						 /// </summary>
						 public const string CJIS = "CJIS"; 
						 public const string NCIC = "NCIC"; 
						 public const string NLETS = "NLETS"; 
						 public const string MILES = "MILES"; 
						 public const string VCIN = "VCIN"; 
						 public const string DMV = "DMV"; 
						 public const string MVA = "MVA"; 
						 public const string P_and_P = "P&P"; 
						 public const string MD = "MD"; 
						 public const string LINX = "LINX"; 
						 public const string WALES = "WALES"; 
					}
					public struct stQueryTreeFilterGroups {     
						/// <summary>
						/// Same text as stQueryTreeFilter.ALL.
						/// </summary>
						public const string ALL = "ALL";	
				}   
			 }
