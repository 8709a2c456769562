/// <summary>
/// The mode being played and, in a challenge, its type and level.
/// </summary>
public class LevelMng
{
    public GameModel gameModel;
    public ChallengeType challengeType;
    public int challengeLevel = 1;
}
