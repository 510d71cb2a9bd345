namespace org.fentetix.client.admin
{
    /// <summary>
    /// The task pane of Group Administration (frmAdminPane adds it for AdminTasks.GroupAdministration).
    /// </summary>
    public class GroupAdminPane : AdminPane
    {
    }
}
