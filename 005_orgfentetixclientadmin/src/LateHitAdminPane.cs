namespace org.fentetix.client.admin
{
    /// <summary>
    /// The task pane of Late Hits (frmAdminPane adds it for AdminTasks.LateHit).
    /// </summary>
    public class LateHitAdminPane : AdminPane
    {
    }
}
