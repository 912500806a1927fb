namespace MenuStates
{
    /// <summary>
    /// Menu States
    /// </summary>
    public enum EState
    {
        /// <summary>
        /// Main Menu Screen.
        /// </summary>
        MainMenu = 1,

        /// <summary>
        /// Play game screen.
        /// </summary>
        Play = 2,

        /// <summary>
        /// Credits screen.
        /// </summary>
        Credits = 3
    };
}
