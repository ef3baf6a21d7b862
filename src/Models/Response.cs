/*
 * Outcome of one command: the receiver's return value, or CommandProcessError set when the
 * receiver threw.
 */
using System;

namespace POPsServiceClient.Models
{
    [Serializable]
    public class Response
    {
        public bool CommandProcessError { get; set; }
 
        public object CommandResult { get; set; }

        public Response()
        {
            
        }

    }
}
