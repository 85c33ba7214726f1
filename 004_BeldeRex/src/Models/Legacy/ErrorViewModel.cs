namespace BeldeRex.Models.Legacy
{
    /// <summary>
    /// Class model for error
    /// </summary>
    public class ErrorViewModel
    {
        public string RequestId { get; set; }

        /// <summary>
        /// The request id is shown only when it is neither null nor empty.
        /// </summary>
        public bool ShowRequestId => !string.IsNullOrEmpty(RequestId);
    }
}
