/*
 * Carries an error message, an optional detail string and an HTTP status code, and every
 * constructor chains to the three-argument one.
 */
using System;
using System.Net;

namespace GarroVik
{
    /// <summary>
    /// Eccezione gestita da Conservazione 
    /// </summary>
    public class ConservazioneException : Exception
    {
        public string Detail { get; set; }
        public HttpStatusCode StatusCode { get; set; }

        public ConservazioneException() : this(null, null)
        { }

        public ConservazioneException(string message) : this(message, null)
        { }

        public ConservazioneException(string message, HttpStatusCode statusCode) : this(message, null, statusCode)
        { }

        /// <summary>
        /// The parameterless and message-only constructors also end here, so any exception created
        /// without a status gets InternalServerError.
        /// </summary>
        public ConservazioneException(string message, string detail) : this(message, detail, HttpStatusCode.InternalServerError)
        { }
        
        public ConservazioneException(string message, string detail, HttpStatusCode statusCode) : base(message)
        {
            Detail = detail;
            StatusCode = statusCode;
        }

    }
}
