// Stand-in for the Google Sign-In plug-in's status code type that the game's FutureAPIImpl names.
// No value is ever used, so it is empty.
namespace Google {

	public enum GoogleSignInStatusCode {
	}
}
