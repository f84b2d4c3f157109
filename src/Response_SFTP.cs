/*
 * Result of an upload: success flag plus any caught exception.
 */
using System;

namespace SFTP_LIB
{
    public class Response_SFTP
    {
        public bool Success { get; set; }
        public Exception Error { get; set; }

        public String Description { get; set; }
    }
}
