namespace org.fentetix.client.common
{
  /// <summary>
  /// This struct is used for all FenteTix pubsub constants
  /// </summary>
  public struct FenteTixPubSubConstants
  {
    /// XPath for expiration (stamp) node
    public const string XPATH_OFFLINE_STAMP_NODE =
      "message/xoff:x";
    /// XPath for just the incidents element
    public const string XPATH_INCIDENTS_NODE = "fentetix/incidents";
    /// XPath for the list only of incidents (no root)
    public const string XPATH_LIST_NODE = "fentetix/incidents/list";
    public const string XPATH_FenteTixIncident_NODE =
      "message/event:event/event:items/event:item/inc1:FenteTixIncident";

    #region Namespace Constants
    /// Incident1 Namespace
    public const string NS_FENTETIX_INCIDENT1 = "http://fentetix.net/incident/1";
    public const string NS_NIEM20 = "http://niem.gov/niem/niem-core/2.0";
    /// Common1 Namespace
    public const string NS_FENTETIX_COMMON1 = "http://fentetix.net/common/1";
    /// Expiration node namespace for offline publication
    public const string NS_OFFLINE_STAMP = "jabber:x:delay";
    #endregion Namespace Constants
  }
}
