// Stand-in for the XInputDotNet gamepad library (XInputDotNetPure): the device is not on this machine,
// so no pad is connected.
namespace XInputDotNetPure;

public enum PlayerIndex { One }

public struct GamePadState {
	public bool IsConnected { get { return false; } }
}

public static class GamePad {
	public static GamePadState GetState(PlayerIndex playerIndex) { return new GamePadState(); }
}
