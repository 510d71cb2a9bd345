namespace org.fentetix.client.gui {
    /// <summary>
    /// Lists the different discipline imageindexes. The value of the enumeration
    /// MUST correspond to the index of the image in the discipline image list
    /// </summary>
    public enum DisciplineIcons {
        UNKNOWN = -1,
        EM = 0,
        A = 1,
        F = 2,
        P = 3,
        T = 4,
        M = 5
    }
}
