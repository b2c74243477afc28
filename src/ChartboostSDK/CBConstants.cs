/*
 * Declares three Chartboost enums with explicit numeric values: click error kinds, level-tracking
 * categories and status bar handling modes.
 */
namespace ChartboostSDK
{
    public enum CBClickError
    {
        UriInvalid = 0,
        UriUnrecognized = 1,
        AgeGateFailure = 2,
        Internal = 3
    }
}

namespace ChartboostSDK
{
    public enum CBLevelType
    {
	    /// <summary>
	    /// Numbering starts at one here, while the other two enums start at zero.
	    /// </summary>
	    HIGHEST_LEVEL_REACHED = 1,
	    CURRENT_AREA = 2,
	    CHARACTER_LEVEL = 3,
	    OTHER_SEQUENTIAL = 4,
	    OTHER_NONSEQUENTIAL = 5
    }
}

namespace ChartboostSDK
{
    public enum CBStatusBarBehavior
    {
        Ignore = 0,
        RespectButtons = 1,
        Respect = 2
    }
}
