/*
 * Exception type for query request failures, carrying an optional message and inner cause. Its
 * standard constructors, the serialization constructor and the GetObjectData override let it be
 * serialized and rebuilt, though it adds no state beyond what Exception already stores.
 */
using System;
using System.Runtime.Serialization;

namespace org.fentetix.client.common
{
    [Serializable]
    public class QueryRequestException : Exception, ISerializable
    {
        public QueryRequestException()
            : base()
        {

        }

        public QueryRequestException(string message)
            : base(message)
        {

        }

        public QueryRequestException(string message, Exception inner)
            : base(message, inner)
        {

        }

        protected QueryRequestException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
