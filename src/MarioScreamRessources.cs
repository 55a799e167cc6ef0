/// <summary>
/// Holds one leaderboard id as a string constant.
/// </summary>
public static class MarioScreamRessources
{
    public const string leaderboard_score = "YOUR_LEADERBOARD_ID";
}
