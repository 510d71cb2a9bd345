/*
 * Label content options; Both's value 3 equals Image (1) plus Text (2).
 */
namespace org.fentetix.client.gui
{
    public enum ButtonLabel
    {
        None = 0,
        Image = 1,
        Text = 2,
        Both =3
    }
}
