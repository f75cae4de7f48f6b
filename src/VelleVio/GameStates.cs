/*
 * Names the states the game can be in, such as menu, playing or paused.
 */
namespace VelleVio
{
    public enum GameStates
    {
        Menu,
        Playing,
        GameOver,
        Highscore,
        ChangingNickname,
        Paused,
        Guide,
        ShowBuildingStats
    }
}
