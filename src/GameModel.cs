/// <summary>
/// Whether a normal level or a challenge is played; held in LevelMng.gameModel.
/// </summary>
public enum GameModel
{
    normal,
    challenge,
}
