// Replacement of the game's log library, not its code: errors go to the engine stand-in's console.
namespace LogSystem
{
	public static class Logger
	{
		public static void LogError(string message)
		{
			UnityEngine.Debug.LogError(message);
		}
	}
}
