/*
 * Error page model holding a request id; ShowRequestId is true only when RequestId is non-null and
 * non-empty.
 */
using System;

namespace BeldeRex.Models
{
    public class ErrorViewModel
    {
        public string RequestId { get; set; }

        public bool ShowRequestId => !String.IsNullOrEmpty(RequestId);
    }
}
