using System;
using System.ComponentModel;

#region AnimationMethod

namespace org.fentetix.client.gui
{
    /// <summary>Animation Method (combine with direction where applicable).</summary>
    /// <example>
    /// FadeIn uses AnimationMethod.Blend||AnimationMethod.Centre
    /// </example>
    /// <example>
    /// SlideOutRight uses AnimationMethod.Slide||AnimationMethod.Right.
    /// </example>
    public enum AnimationMethod {
        /// <summary>
        /// Default animation method. Rolls out from edge when showing and into edge when hiding. Requires a direction.
        /// </summary>
        [Description("Default animation method. Rolls out from edge when showing and into edge when hiding. Requires a direction.")]
        Roll = 0x00000000,

        /// <summary>
        /// Expands out from centre when showing and collapses into centre when hiding.
        /// </summary>
        [Description("Expands out from centre when showing and collapses into centre when hiding.")]
        Centre = 0x00000010,

        /// <summary>
        /// Slides out from edge when showing and slides into edge when hiding. Requires a direction.
        /// </summary>
        [Description("Slides out from edge when showing and slides into edge when hiding. Requires a direction.")]
        Slide = 0x00040000,

        /// <summary>
        /// Fades from transaprent to opaque when showing and from opaque to transparent when hiding.
        /// </summary>
        [Description("Fades from transaprent to opaque when showing and from opaque to transparent when hiding.")]
        Blend = 0x00080000
    }
    #endregion

    #region AnimationDirection

    /// <summary>Direction of animation. Ignored if used with AnimationMethod.Centre or AnimationMethod.Blend.</summary>
    [Flags]
    public enum AnimationDirection {
        /// <summary>
        /// From left to right.
        /// </summary>
        /// 
        [Description("From left to right.")]
        Right = 0x00000001,

        /// <summary>
        /// From right to left.
        /// </summary>
        /// 
        [Description("From right to left.")]
        Left = 0x00000002,

        /// <summary>
        /// From top to bottom.
        /// </summary>
        /// 
        [Description("From top to bottom.")]
        Down = 0x00000004,

        /// <summary>
        /// From bottom to top.
        /// </summary>
        /// 
        [Description("From bottom to top.")]
        Up = 0x00000008
    }
    #endregion
}
