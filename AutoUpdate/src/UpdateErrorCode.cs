/*
 * Lists success and failure results of an update attempt.
 */
namespace AutoUpdate
{
  public enum UpdateErrorCode
  {
    Success,
    SuccessNoUpdates,
    SuccessNoLicence,
    ConnectionError,
    DataCorrupt,
    Unknown
  }
}
