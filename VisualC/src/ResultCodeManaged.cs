/// <summary>
/// Result codes: RCM_OK is 0, and the error kinds follow as 1 through 5.
/// </summary>
public enum ResultCodeManaged
{
	RCM_OK = 0,
	RCM_ERROR_CONNECTION,
	RCM_ERROR_UNEXPECTED,
	RCM_MEDIAID_MISSED,
	RCM_CLOUD_ERROR,
	RCM_INVALID_ARGUMENT
}
