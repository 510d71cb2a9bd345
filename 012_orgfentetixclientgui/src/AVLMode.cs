namespace org.fentetix.client.gui
{
    /// <summary>
    /// Defines the modes the AVL device view can be in
    /// </summary>
    public enum AVLMode {
        View,
        Track
    }
}
