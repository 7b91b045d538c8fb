/*
 * Defines leaderboard and achievement enums; the GC and GP collection types swap numbering, GLOBAL
 * being 1 in one and 0 in the other, so their values can't be cast across.
 */
using UnityEngine;

public enum GCCollectionType {
    GLOBAL = 1,
    FRIENDS = 0
}


public enum GCBoardTimeSpan {
    TODAY = 0,
    WEEK = 1,
    ALL_TIME = 2,
}

public enum GPCollectionType {
    GLOBAL = 0,
    FRIENDS = 1
}


public enum GPBoardTimeSpan {
    TODAY = 0,
    WEEK = 1,
    ALL_TIME = 2,
}

public enum GPAchievementState {

    STATE_UNLOCKED = 0,
    STATE_REVEALED = 1, 
    STATE_HIDDEN = 2
}


public enum GPAchievementType {
    TYPE_STANDARD = 0,
    TYPE_INCREMENTAL = 1
}
