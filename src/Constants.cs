/// <summary>
/// Compile-time string constants for the game's name, its bundle identifier and a store link.
/// </summary>
public static class Constants
{
	public const string GAME_NAME = "Shopping Mall Adventure";
	public const string GAME_BUNDLE_ID = "example.studio.shoppingmalladventure";
	public const string MORE_GAMES_URL = "market://dev?id=example.studio";
}
