/*
 * Exception type for query security failures with no data of its own. It offers the usual message
 * and inner-exception constructors, and the protected SerializationInfo constructor pairs with
 * GetObjectData, which only defers to the base, so serialization round-trips exactly what
 * Exception stores.
 */
using System;
using System.Runtime.Serialization;

namespace org.fentetix.client.common
{
    [Serializable]
    public class QuerySecurityException : Exception, ISerializable
    {
        // Constructors
        public QuerySecurityException() : base() 
        { 
            
        }

        public QuerySecurityException(string message): base(message)
        { 

        }

        public QuerySecurityException(string message, Exception inner): base(message,inner)
        { 

        }

        protected QuerySecurityException(SerializationInfo info, StreamingContext context): base(info , context)
        {

        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
        {
            base.GetObjectData(info, context);
        }
    }
}
