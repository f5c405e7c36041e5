public static class Constants
{
	public const string GAME_NAME = "Shopping Mall Adventure";
	public const string GAME_BUNDLE_ID = "example.studio.shoppingmalladventure";
}
