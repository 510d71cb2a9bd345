namespace org.fentetix.client.common
{
  /// <summary>
  /// Different Security levels we currently support
  /// </summary>
  public enum SecurityLevel
  {
    /// Below every user (administration's lowest gate)
    None = -1,
    /// User (an individual's personal computer)
    User,
    /// The local supervisor of a participating agency
    AgencySupervisor,
    /// The agency role
    Agency,
    /// The entire system
    System,
    // The names administration (005) gives these levels.
    FieldAgent = User,
    SLErp = AgencySupervisor,
    Admin = Agency,
    SLEagency = Agency,
    SystemAdmin = System,
    SuperAdmin = System,
    RegionalAdmin = System,
    StateAdmin = System
  }
}
