// Stand-in for the Google Play Games sign-in plug-in: activating it does nothing here.
namespace GooglePlayGames {

	public class PlayGamesPlatform {
		public static void Activate(){}
	}
}
