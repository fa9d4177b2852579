/*
 * Declares a one-string callback delegate and two enums for job state and result.
 */
namespace CloudUploaderManager
{
  public delegate void VoidString(string s);

  public enum JobStatusCode
  {
    Idle,
    Processing
  }
  public enum JobResultCode
  {
    Failed,
    Success,
    Abort
  }
}
