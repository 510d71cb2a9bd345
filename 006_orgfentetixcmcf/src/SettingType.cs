namespace org.fentetix.cmcf
{
	/// <summary>
	/// Which settings file a setting lives in. Config handles User (userConfig.xml in the
	/// user's folder), Connection (connectionConfig.xml) and CoreSystem (coreSystemConfig.xml);
	/// the other names the callers use stand for one of these.
	/// </summary>
	public enum SettingType
	{
		/// <summary>userConfig.xml in the user's folder.</summary>
		User,
		/// <summary>connectionConfig.xml.</summary>
		Connection,
		/// <summary>coreSystemConfig.xml in the configSettings folder.</summary>
		CoreSystem,

		/// <summary>A user's preference: userConfig.xml.</summary>
		UserSetting = User,
		/// <summary>A user's setting: userConfig.xml.</summary>
		USER = User,
		/// <summary>A user's setting with a default: userConfig.xml.</summary>
		Both = User,
		/// <summary>A setting the application keeps for its user: userConfig.xml.</summary>
		Application = User,
		/// <summary>A setting the application keeps for its user: userConfig.xml.</summary>
		INTERNAL = User,
		/// <summary>A setting the application keeps for its user: userConfig.xml.</summary>
		FENTETIX = User,
		/// <summary>A system parameter: coreSystemConfig.xml.</summary>
		SYSTEM_PARAM = CoreSystem
	}
}
