/// <summary>
/// Declares enums plus one class of int constants for states, result codes and options. Their
/// numbers matter wherever they are cast to or from int. Explicit values must stay fixed, and
/// implicitly numbered members must keep their order.
/// </summary>
public enum AN_Bool
{
	/// <summary>
	/// Yes is 0, so a default AN_Bool field reads as Yes, not No.
	/// </summary>
	Yes,
	No
}

public enum AN_CameraCaptureType
{
	Thumbnail,
	FullSizePhoto
}

public enum AN_InAppType
{
	Consumable,
	NonConsumable,
	Subscription
}

public enum AN_LicenseRequestResult
{
	RESULT_LICENSED,
	RESULT_RETRY,
	RESULT_NOT_LICENSED,
	ERROR_CHECK_IN_PROGRESS,
	ERROR_INVALID_PACKAGE_NAME,
	ERROR_INVALID_PUBLIC_KEY,
	ERROR_MISSING_PERMISSION,
	ERROR_NON_MATCHING_UID,
	ERROR_NOT_MARKET_MANAGED,
	ERROR_UNKNOWN
}

public enum AN_PermissionState
{
	/// <summary>
	/// Only 0 and -1 are named, but any other int still casts to an AN_PermissionState without
	/// error; it just matches no member.
	/// </summary>
	PERMISSION_GRANTED = 0,
	PERMISSION_DENIED = -1
}

public enum AN_PlusBtnAnnotation
{
	ANNOTATION_NONE,
	ANNOTATION_BUBBLE,
	ANNOTATION_INLINE
}

public enum AN_PlusBtnSize
{
	SIZE_SMALL,
	SIZE_MEDIUM,
	SIZE_TALL,
	SIZE_STANDARD
}

public enum AN_PushNotificationService
{
	Google,
	OneSignal,
	Parse
}

/// <summary>
/// Numbering starts at 1, so default(AN_SoomlaEventType) is 0 and matches no member. The same holds
/// for the other enums here that start at 1, such as GADBannerSize and GPGameRequestType.
/// </summary>
public enum AN_SoomlaEventType
{
	SOOMLA_EVENT_STARTED = 1,
	SOOMLA_EVENT_FINISHED = 2,
	SOOMLA_EVENT_CNACELED = 3,
	SOOMLA_EVENT_FAILED = 4
}

public enum AN_SoomlaSocialProvider
{
	FACEBOOK = 1,
	TWITTER = 2,
	GOOGLE = 3,
	INSTAGRAM = 4
}

/// <summary>
/// RESULT_OK is -1 and RESULT_CANCELED is 0, so these explicit values cannot be replaced by
/// declaration-order numbering.
/// </summary>
public enum AdroidActivityResultCodes
{
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1
}

public enum AndroidCameraImageFormat
{
	JPG,
	PNG
}

public enum AndroidDialogResult
{
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED,
	CLOSED
}

/// <summary>
/// Months count from zero: JANUARY is 0 and DECEMBER is 11, one less than the usual month number.
/// </summary>
public enum AndroidMonth
{
	JANUARY,
	FEBRUARY,
	MARCH,
	APRIL,
	MAY,
	JUNE,
	JULY,
	AUGUST,
	SEPTEMBER,
	OCTOBER,
	NOVEMBER,
	DECEMBER
}

public enum GADBannerSize
{
	BANNER = 1,
	SMART_BANNER = 2,
	FULL_BANNER = 3,
	LEADERBOARD = 4,
	MEDIUM_RECTANGLE = 5
}

public enum GADInAppResolution
{
	RESOLUTION_SUCCESS = 0,
	RESOLUTION_FAILURE = 1,
	RESOLUTION_INVALID_PRODUCT = 2,
	RESOLUTION_CANCELLED = 3
}

/// <summary>
/// GLOBAL is 1 and FRIENDS is 0, the reverse of GPCollectionType below. Casting one enum to the
/// other through int swaps the meaning.
/// </summary>
public enum GK_CollectionType : int
{
	GLOBAL = 1,
	FRIENDS = 0
}

public enum GK_InviteRecipientResponse
{
	Accepted = 0,
	Declined = 1,
	Failed = 2,
	Incompatible = 3,
	UnableToConnect = 4,
	NoAnswer = 5
}

public enum GK_MatchSendDataMode
{
	RELIABLE,
	UNRELIABLE
}

public enum GK_MatchType
{
	TurnBased = 0,
	RealTime = 1
}

public enum GK_PhotoSize
{
	GKPhotoSizeSmall = 0,
	GKPhotoSizeNormal = 1
}

public enum GK_PlayerConnectionState
{
	Unknown = 0,
	Connected = 1,
	Disconnected = 2
}

/// <summary>
/// Members are listed from the highest value down. The numbers equal those of GPBoardTimeSpan, so
/// an int cast between the two keeps the meaning.
/// </summary>
public enum GK_TimeSpan : int
{
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0
}

public enum GK_TurnBasedMatchOutcome
{
	None = 0,
	Quit = 1,
	Won = 2,
	Lost = 3,
	Tied = 4,
	TimeExpired = 5,
	First = 6,
	Second = 7,
	Third = 8,
	Fourth = 9
}

public enum GK_TurnBasedMatchStatus
{
	Unknown = 0,
	Open = 1,
	Ended = 2,
	Matching = 3
}

public enum GK_TurnBasedParticipantStatus
{
	Unknown = 0,
	Invited = 1,
	Declined = 2,
	Matching = 3,
	Active = 4,
	Done = 5
}

public enum GPAchievementState : int
{
	STATE_UNLOCKED,
	STATE_REVEALED,
	STATE_HIDDEN
}

public enum GPAchievementType : int
{
	TYPE_STANDARD,
	TYPE_INCREMENTAL
}

public enum GPBoardTimeSpan : int
{
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0
}

public enum GPCollectionType : int
{
	GLOBAL,
	FRIENDS
}

public enum GPConnectionState
{
	STATE_UNCONFIGURED,
	STATE_DISCONNECTED,
	STATE_CONNECTING,
	STATE_CONNECTED
}

public enum GPGameRequestType : int
{
	TYPE_GIFT = 1,
	TYPE_WISH = 2
}

public enum GPLogLevel
{
	VERBOSE,
	INFO,
	WARNING,
	ERROR
}

public enum GP_AppStateStatusCodes
{
	STATUS_OK = 0,
	STATUS_INTERNAL_ERROR = 1,
	STATUS_CLIENT_RECONNECT_REQUIRED = 2,
	STATUS_NETWORK_ERROR_STALE_DATA = 3,
	STATUS_NETWORK_ERROR_NO_DATA = 4,
	STATUS_NETWORK_ERROR_OPERATION_DEFERRED = 5,
	STATUS_NETWORK_ERROR_OPERATION_FAILED = 6,
	STATUS_DEVELOPER_ERROR = 7,
	/// <summary>
	/// Codes skip from 7 to 14 and then to the 2000 range, so looping over a plain numeric range
	/// would hit unnamed values.
	/// </summary>
	STATUS_INTERRUPTED = 14,
	STATUS_TIMEOUT = 15,
	STATUS_WRITE_OUT_OF_DATE_VERSION = 2000,
	STATUS_WRITE_SIZE_EXCEEDED = 2001,
	STATUS_STATE_KEY_NOT_FOUND = 2002,
	STATUS_STATE_KEY_LIMIT_EXCEEDED = 2003
}

public enum GP_GamesActivityResultCodes
{
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1,
	/// <summary>
	/// Codes after RESULT_FIRST_USER run in hex from 0x2711 to 0x2718, which is 10001 to 10008 in
	/// decimal.
	/// </summary>
	RESULT_RECONNECT_REQUIRED = 0x2711,
	RESULT_SIGN_IN_FAILED = 0x2712,
	RESULT_LICENSE_FAILED = 0x2713,
	RESULT_APP_MISCONFIGURED = 0x2714,
	RESULT_LEFT_ROOM = 0x2715,
	RESULT_NETWORK_FAILURE = 0x2716,
	RESULT_SEND_REQUEST_FAILED = 0x2717,
	RESULT_INVALID_ROOM = 0x2718
}

public enum GP_InvitationType
{
	INVITATION_TYPE_REAL_TIME,
	INVITATION_TYPE_TURN_BASED
}

public enum GP_PlayServicesStatus
{
	SUCCESS = 0,
	SERVICE_MISSING = 1,
	/// <summary>
	/// SERVICE_UPDATING is listed third but holds 18. Position has no effect here because every
	/// member has an explicit value.
	/// </summary>
	SERVICE_UPDATING = 18,
	SERVICE_VERSION_UPDATE_REQUIRED = 2,
	SERVICE_DISABLED = 3,
	SERVICE_INVALID = 9
}

public enum GP_QuestSortOrder : int
{
	SORT_ORDER_RECENTLY_UPDATED_FIRST,
	SORT_ORDER_ENDING_SOON_FIRST
}

public enum GP_QuestState : int
{
	/// <summary>
	/// Only the first member is numbered and the rest count on, so STATE_OPEN is 2 and STATE_FAILED
	/// is 6. Inserting a member in the middle would shift every later number.
	/// </summary>
	STATE_UPCOMING = 1,
	STATE_OPEN,
	STATE_ACCEPTED,
	STATE_COMPLETED,
	STATE_EXPIRED,
	STATE_FAILED
}

public enum GP_QuestsSelect : int
{
	SELECT_UPCOMING = 1,
	SELECT_OPEN,
	SELECT_ACCEPTED,
	SELECT_COMPLETED,
	SELECT_EXPIRED,
	SELECT_FAILED,
	/// <summary>
	/// After SELECT_FAILED at 6, the numbering jumps to 101 and 102.
	/// </summary>
	SELECT_COMPLETED_UNCLAIMED = 101,
	SELECT_ENDING_SOON = 102
}

public enum GP_RTM_MessageType
{
	Reliable,
	Unreliable
}

public enum GP_RTM_PackageType
{
	RELIABLE,
	UNRELIABLE
}

public enum GP_RTM_ParticipantStatus
{
	STATUS_NOT_INVITED_YET = 0,
	STATUS_INVITED,
	STATUS_JOINED,
	STATUS_DECLINED,
	STATUS_LEFT,
	STATUS_FINISHED,
	STATUS_UNRESPONSIVE
}

public enum GP_RTM_RoomStatus
{
	/// <summary>
	/// ROOM_VARIANT_DEFAULT takes -1, so the implicit members start at 0 and ROOM_STATUS_ACTIVE
	/// ends up as 3.
	/// </summary>
	ROOM_VARIANT_DEFAULT = -1,
	ROOM_STATUS_INVITING = 0,
	ROOM_STATUS_AUTO_MATCHING,
	ROOM_STATUS_CONNECTING,
	ROOM_STATUS_ACTIVE
}

public enum GP_TBM_MatchStatus : int
{
	MATCH_STATUS_AUTO_MATCHING,
	MATCH_STATUS_ACTIVE,
	MATCH_STATUS_COMPLETE,
	MATCH_STATUS_EXPIRED,
	MATCH_STATUS_CANCELED
}

public enum GP_TBM_MatchTurnStatus : int
{
	MATCH_TURN_STATUS_INVITED,
	MATCH_TURN_STATUS_MY_TURN,
	MATCH_TURN_STATUS_THEIR_TURN,
	MATCH_TURN_STATUS_COMPLETE
}

public enum GP_TBM_MatchesSortOrder : int
{
	SORT_ORDER_MOST_RECENT_FIRST,
	SORT_ORDER_SOCIAL_AGGREGATION
}

public enum GP_TBM_ParticipantResult : int
{
	/// <summary>
	/// Counting up from -1, MATCH_RESULT_WIN is 0 and MATCH_RESULT_DISAGREED is 5.
	/// </summary>
	MATCH_RESULT_UNINITIALIZED = -1,
	MATCH_RESULT_WIN,
	MATCH_RESULT_LOSS,
	MATCH_RESULT_TIE,
	MATCH_RESULT_NONE,
	MATCH_RESULT_DISCONNECT,
	MATCH_RESULT_DISAGREED
}

public enum GoogleAnalyticsHitType
{
	PAGEVIEW,
	APPVIEW,
	EVENT,
	TRANSACTION,
	ITEM,
	SOCIAL,
	EXCEPTION,
	TIMING,
	SCREENVIEW
}

public enum GoogleGender
{
	Unknown,
	Male,
	Female
}

/// <summary>
/// Plain int constants rather than an enum, so SLOT_0 to SLOT_3 (0 to 3) can be passed where an int
/// is expected with no cast.
/// </summary>
public static class GoogleCloudSlot
{
	public const int SLOT_0 = 0x00000000;
	public const int SLOT_1 = 0x00000001;
	public const int SLOT_2 = 0x00000002;
	public const int SLOT_3 = 0x00000003;
}
