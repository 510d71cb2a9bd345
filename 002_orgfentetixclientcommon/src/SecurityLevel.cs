namespace org.fentetix.client.common
{
  /// <summary>
  /// Different Security levels we currently support
  /// </summary>
  public enum SecurityLevel
  {
    /// User (an individual's personal computer)
    User,
    /// The local supervisor of a participating agency
    AgencySupervisor,
    /// The agency role
    Agency,
    /// The entire system
    System
  }
}
