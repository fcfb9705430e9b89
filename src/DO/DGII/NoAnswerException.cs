/*
 * Exception type whose four constructors pass their arguments to Exception unchanged;
 * [Serializable] and the serialization constructor let it be rebuilt from SerializationInfo.
 */
using System;
using System.Runtime.Serialization;

namespace EllaDex.IF.DO.DGII
{
    [Serializable()]
    public class NoAnswerException : Exception
    {
        public NoAnswerException()
            : base()
        {
            
        }

        public NoAnswerException(string message)
            : base(message)
        {
        }

        public NoAnswerException(string message, Exception inner)
            : base(message, inner)
        {
        }

        public NoAnswerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }
    }
}
