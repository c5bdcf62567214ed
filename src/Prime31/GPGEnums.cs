/*
 * Enums for leaderboard time scopes, quest and milestone states, room update statuses, snapshot
 * conflict policies and toast placement.
 */
namespace Prime31
{
    public enum GPGLeaderboardTimeScope
    {
        Unknown = -1,
        Today = 1,
        ThisWeek = 2,
        AllTime = 3
    }

    public enum GPGQuestMilestoneState
    {
        NotCompleted = 0,
        CompletedNotClaimed = 1,
        Claimed = 2
    }

    public enum GPGQuestState
    {
        Upcoming = 0,
        Open = 1,
        Accepted = 2,
        Completed = 3,
        Expired = 4,
        Failed = 5
    }

    /// <summary>
    /// Values are neither ordered nor contiguous, so compare exact members rather than ranges.
    /// </summary>
    public enum GPGRoomUpdateStatus
    {
        STATUS_OK = 0,
        STATUS_CLIENT_RECONNECT_REQUIRED = 2,
        STATUS_REAL_TIME_CONNECTION_FAILED = 7000,
        STATUS_MULTIPLAYER_DISABLED = 6003,
        STATUS_INTERNAL_ERROR = 1,
        STATUS_IOS_DOESNT_HAVE_THIS = 666
    }

    public enum GPGSnapshotConflictPolicy
    {
        /// <summary>
        /// No member has value 0, so default(GPGSnapshotConflictPolicy) matches neither name.
        /// </summary>
        LastKnownGood = 2,
        MostRecentlyModified = 3
    }

    public enum GPGToastPlacement
    {
        Top = 0,
        Bottom = 1,
        Center = 2
    }
}
