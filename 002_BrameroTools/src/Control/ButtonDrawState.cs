/*
 * Lists the states a button can be drawn in, numbered from one.
 */
namespace Bramero.Tools.Control
{
    public enum ButtonDrawState
    {
        Normal = 1,
        Hot = 2,
        Pressed = 3,
        Disabled = 4,
        Focused = 5
    }
}
