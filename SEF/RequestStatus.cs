/*
 * Outcome categories for service calls. Success is an alias that shares Ok's value, not a separate
 * status.
 */
namespace SEF
{
    public enum RequestStatus
    {
        Ok,
        Created,
        BadRequest,
        Updated,
        NotFound,
        Deleted,
        NothingModified,
        Error,
        NotAccepted,
        TooManyRequests,
        Exception,
        Success = Ok
    }
}
