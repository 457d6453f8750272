/// <summary>
/// What the game remembers between levels.
/// </summary>
public class ProgressController {

	public static bool ShowedTextLast;
	public static int LastWorld;

	public static string WorldName(int n)
	{
		return "world" + n;
	}
}
