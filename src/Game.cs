/// <summary>
/// The choices made in the menu that the game reads: the game mode and the number of players.
/// </summary>
public static class Game {

    public enum EGameMode {
        Coop,
        Versus
    }

    public static EGameMode gameMode;

    /// <summary>
    /// Players 1 to 4.
    /// </summary>
    public static int playerCount = 1;
}
