/// <summary>
/// Holds compile-time string constants that serve as identifiers for six achievements and one
/// high-score leaderboard, so callers refer to them by field name.
/// </summary>
public static class GPGSIds {
    public const string achievement_full_clear = "ACHIEVEMENT_FULL_CLEAR_ID";
    public const string achievement_first_clear = "ACHIEVEMENT_FIRST_CLEAR_ID";
    public const string achievement_50000_points = "ACHIEVEMENT_50000_POINTS_ID";
    public const string achievement_10000_points = "ACHIEVEMENT_10000_POINTS_ID";
    public const string achievement_lets_start_accelerating = "ACHIEVEMENT_LETS_START_ACCELERATING_ID";
    /// <summary>
    /// Const values are copied into any assembly that uses them, so changing one requires
    /// rebuilding those callers.
    /// </summary>
    public const string leaderboard_high_score = "LEADERBOARD_HIGH_SCORE_ID";
    public const string achievement_top_speed = "ACHIEVEMENT_TOP_SPEED_ID";
}
