/// <summary>
/// Result codes for version and config initialisation, where zero means success.
/// </summary>
public class VersionInitErrorCode {
	public const int OK = 0;
	public const int DATA_BAD = 1;
	public const int SPACE_NOT_ENOUGH = 2;
	public const int ENV_CHECK_FAIL = 3;
	public const int NEED_RELEASE_FILE = 4;
}
