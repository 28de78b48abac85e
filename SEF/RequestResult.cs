/*
 * RequestResult is a generic wrapper that pairs the returned Data with a RequestStatus and a
 * message.
 */
namespace SEF
{
    public class RequestResult<T>
    {
        public T Data { get; set; }
        public RequestStatus Status { get; set; }
        public string Message { get; set; }
    }
}
