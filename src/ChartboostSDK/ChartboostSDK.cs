/*
 * Enumerations for level kinds, status-bar handling and click errors; CBLevelType uses explicit
 * values 1 to 5, and the other two count up from 0.
 */
using UnityEngine;



namespace ChartboostSDK
{
	public enum CBLevelType{
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA = 2,
		CHARACTER_LEVEL = 3,
		OTHER_SEQUENTIAL = 4,
		OTHER_NONSEQUENTIAL = 5
	}

    public enum CBStatusBarBehavior
    {
		Ignore,
        RespectButtons,
        Respect
    }

    public enum CBClickError
    {
        UriInvalid,
        UriUnrecognized,
        AgeGateFailure,
        Internal,
    }
}
