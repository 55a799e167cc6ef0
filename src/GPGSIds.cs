/// <summary>
/// Holds one leaderboard id as a string constant.
/// </summary>
public static class GPGSIds
{
    public const string leaderboard_8mario_scream_go = "YOUR_LEADERBOARD_ID";
}
