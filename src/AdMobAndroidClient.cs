/*
 * Declares enums for Android activity result codes and the in-app resolution outcomes; no logic
 * here.
 */
using UnityEngine;

public enum AdroidActivityResultCodes
{
    RESULT_OK = -1,
    RESULT_CANCELED = 0,
    RESULT_FIRST_USER = 1,
};


public enum GADInAppResolution
{
    RESOLUTION_SUCCESS,
    RESOLUTION_FAILURE,
    RESOLUTION_INVALID_PRODUCT,
    RESOLUTION_CANCELLED,
}
