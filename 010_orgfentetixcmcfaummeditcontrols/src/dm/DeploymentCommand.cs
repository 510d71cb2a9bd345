using System;

namespace org.fentetix.cmcf.aum.dm
{
    /// <summary>When a deployment command runs, among the others of the manifest.</summary>
    public enum DeploymentPriority
    {
        High = 0,
        Normal = 1,
        Low = 2
    }

    /// <summary>A command of a manifest's deployment, run when the update is installed.</summary>
    [Serializable]
    public abstract class DeploymentCommand
    {
        private DeploymentPriority myPriority = DeploymentPriority.Normal;

        public DeploymentPriority Priority { get { return myPriority; } set { myPriority = value; } }
    }

    /// <summary>The command that backs up the installed application before it is updated.</summary>
    [Serializable]
    public class BackupApplication : DeploymentCommand
    {
    }
}
