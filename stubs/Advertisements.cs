// Stand-in for Unity's Ads module: no advert service is reached; an advert is ready once initialised, and
// showing one prints a line and reports it finished.
namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isInitialized { get; internal set; }

		public static void Initialize(string gameId) => isInitialized = true;

		public static bool IsReady() => isInitialized;

		public static void Show(string placementId, ShowOptions showOptions)
		{
			Console.WriteLine($"Advert {placementId} shown");
			showOptions.resultCallback(ShowResult.Finished);
		}
	}
}
