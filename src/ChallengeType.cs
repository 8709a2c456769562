/// <summary>
/// Kinds of challenge, held in LevelMng.challengeType during a challenge.
/// </summary>
public enum ChallengeType
{
    falldown,
    hithead,
    wormhole,
    maze,
    ghost,
}
