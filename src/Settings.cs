/// <summary>
/// Holds one static Debug flag, off by default, shared by all callers.
/// </summary>
public class Settings
{
	public static bool Debug = false;
}
