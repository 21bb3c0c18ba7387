/*
 * Download status codes: zero means done, one means in progress, and negative values are failures.
 */
using UnityEngine;  

public static class DownloadState {
	public const int DS_DOWNLOADING = 1;
	public const int DS_DOWNLOAD_FAIL = -1;
	public const int DS_WRITE_FILE_FAIL = -2;
	public const int DS_OK = 0;
}//DownloadState
