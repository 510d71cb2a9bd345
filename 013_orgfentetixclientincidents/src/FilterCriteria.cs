namespace org.fentetix.client.incidents
{
  /// <summary>
  /// Filter criteria indicates how to sort and filter a set of
  /// items in a list or collection.
  /// </summary>
  internal enum FilterCriteria
  {
    /// <summary>
    /// A region filter indicates that the set of items are
    /// are sorted by Region.
    /// </summary>
    Region,
    /// <summary>
    /// A state filter indicates that the set of items are
    /// are sorted by StateRoomPrefix.
    /// </summary>
    State,
    /// <summary>
    /// Indicates that the set of incidents have their Status
    /// of PreDefined or UnderConstruction, or have DeleteDate null,
    /// end date after now.
    /// </summary>
    Current,
    Never,
    /// <summary>
    /// Incidents of any of the given type or sub-type ids.
    /// </summary>
    Type,
    /// <summary>
    /// Incidents of any of the given statuses, e.g. "open".
    /// </summary>
    Status,
    /// <summary>
    /// With "true", the incidents the user originated or joined.
    /// </summary>
    Mine
  }
}
