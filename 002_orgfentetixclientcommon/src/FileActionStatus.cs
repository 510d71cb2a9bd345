/*
 * Lists the states and actions a file can be in, from transfers to failures.
 */
namespace org.fentetix.client.common
{
  public enum FileActionStatus
  {
    NoAction,
    Uploading,
    Downloading,
    Removing,
    UploadFailed,
    DownloadFailed,
    RemoveFailed,
    Download,
    Save,
    Error,
    Pending,
    DONE,
    Normal,
    Remove
  }
}
