/// <summary>
/// Ad settings that Complete and Fail read.
/// </summary>
public static class GirlGameConfigs {
	public static float LCDelay = 1f;
	public static float LFDelay = 1f;
	public static bool ShowLFAd = true;
}
