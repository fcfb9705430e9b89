using System;
using System.Linq;

namespace EllaDex.IF.CW.QUAMEVEX
{
    /// <summary>
    /// Serializable plus the info/context constructor let the exception be serialized and rebuilt
    /// on the receiving side.
    /// </summary>
    [Serializable()]
    public class NoAnswerException : Exception
    {
        public NoAnswerException() : base() { }
        public NoAnswerException(string message) : base(message) { }
        public NoAnswerException(string message, System.Exception inner) : base(message, inner) { }

        // Constructor need for serialization 
        // when exception propagates from a remoting server to the client.
        public NoAnswerException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
