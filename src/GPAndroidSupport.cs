using UnityEngine;

/// <summary>
/// Android enums for Achievements, collections etc.
/// </summary>
public enum AndroidMonth
{
    /// <summary>
    /// Months are zero-based, as in java.util.Calendar: January is 0, December is 11.
    /// </summary>
    JANUARY = 0,
    FEBRUARY = 1,
    MARCH = 2,
    APRIL = 3,
    MAY = 4,
    JUNE = 5,
    JULY = 6,
    AUGUST = 7,
    SEPTEMBER = 8,
    OCTOBER = 9,
    NOVEMBER = 10,
    DECEMBER = 11
};

/// <summary>
/// Values are implicit, 0 to 3 in declared order; reordering members changes their numbers.
/// </summary>
public enum GPConnectionState
{
    STATE_UNCONFIGURED,
    STATE_DISCONNECTED,
    STATE_CONNECTING,
    STATE_CONNECTED
};

public enum GPCollectionType
{
    GLOBAL,
    FRIENDS
}

public enum GPBoardTimeSpan
{
    TODAY = 0,
    WEEK = 1,
    ALL_TIME = 2
};

public enum GPAchievementState
{
    /// <summary>
    /// STATE_UNLOCKED is 0, so it is also the default value.
    /// </summary>
    STATE_UNLOCKED,
    STATE_REVEALED,
    STATE_HIDDEN
}

public enum GPAchievementType
{
    TYPE_STANDARD,
    TYPE_INCREMENTAL
}

public enum GP_AppStateStatusCodes
{
    STATUS_OK = 0,
    STATUS_INTERNAL_ERROR = 1,

    // Client (the caller) connected to the service that 
    // contains the data, but the service is temporarily out of 
    // sync with the backend service. The client should reconnect,
    // and then retry the operation at an appropriate time.
    STATUS_CLIENT_RECONNECT_REQUIRED = 2,
    /// <summary>
    /// Values are explicit and must stay as they are. They skip 8 to 13, then jump to 2000.
    /// </summary>
    STATUS_NETWORK_ERROR_STALE_DATA = 3,
    STATUS_NETWORK_ERROR_NO_DATA = 4,
    STATUS_NETWORK_ERROR_OPERATION_DEFERRED = 5,
    STATUS_NETWORK_ERROR_OPERATION_FAILED = 6,
    STATUS_DEVELOPER_ERROR = 7,
    STATUS_INTERRUPTED = 14,
    STATUS_TIMEOUT = 15,

    // Results of a write operation.
    // 
    // Applying the client's update would have written the data in 
    // an older version than what is in the reference cell. The data
    // has not been written. The client must obtain the server data
    // again, update relative to that data, and retry the write.
    STATUS_WRITE_OUT_OF_DATE_VERSION = 2000,

    // The data has too many bytes for the allowed size limit.
    // This result is currently returned only to the app in UDP.
    STATUS_WRITE_SIZE_EXCEEDED = 2001,

    // The mutation for the key could not be applied because the 
    // server state has no key at that index. For example, a call 
    // to updateCloud() or deleteCloud() applied to a nonexistent
    // key.
    STATUS_STATE_KEY_NOT_FOUND = 2002,

    // The mutation could not be applied because the server already
    // has a key at the given state. A call to createCloud() with an 
    // index that is already in use will return this code.
    STATUS_STATE_KEY_LIMIT_EXCEEDED = 2003
}

public enum GPGameRequestType
{
    /// <summary>
    /// Starts at 1; a default 0 matches no request type.
    /// </summary>
    TYPE_GIFT=1,
    TYPE_WISH=2,
};

public enum GPLogLevel
{
    /// <summary>
    /// Ordered by severity, so a comparison such as level &gt;= WARNING selects warnings and
    /// errors.
    /// </summary>
    VERBOSE = 0,
    INFO = 1,
    WARNING = 2,
    ERROR = 3
};
