/*
 * Reports whether the first XInput gamepad is connected.
 */
using XInputDotNetPure;

public class TestDLL
{
    public static bool Test()
    {
        GamePadState state = GamePad.GetState(PlayerIndex.One);
        return state.IsConnected;
    }
}
