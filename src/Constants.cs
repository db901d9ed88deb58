public static class Constants
{
	// A level's seconds, indexed by PlayerPrefs "CurrentLevel" - 1.
	public static int[] timePerLevel = { 90 };
	public static bool isGameOver;
	public static bool isParkingComplete;
	public static bool isGamePause;
	public static float GameStartTime;
	public static int gameOverReason;
}
