// Stand-in for Infragistics' Infragistics.Win.UIElementButtonStyle: the button looks that
// GraphicalButton.ButtonStyle is set to. UnitAdminPane sets (UIElementButtonStyle)6 on the same
// buttons that SkillAdminPane sets to Popup, so Popup is 6.
namespace Infragistics.Win
{
    public enum UIElementButtonStyle
    {
        Popup = 6,
        WindowsXPToolbarButton
    }
}
