// Stand-in for the Java VM bridge: off Android there is no thread to attach.
public static class JavaVM
{
	public static void AttachCurrentThread()
	{
	}
}
