using System;

namespace Com.Zaltetia.Xpro.ApiImpl
{
    /// <summary>
    /// Shared values of the client API; the exception names are matched as strings, so their text
    /// must stay exactly as it is.
    /// </summary>
    internal class Constants 
    {
         // a constant for a null value of type Integer.
          public const int ID_UNSPECIFIED = 0;
         // a constant to be used as a value for fetch direction in forward direction (== 1).
          public const int FETCH_FORWARD_DIRECTION=1;
         // a constant to be used as a value for fetch direction in backward direction (== -1).
          public const int FETCH_BACKWARD_DIRECTION=-1;
         // the list-context-id of the system-list
          public const int SYSTEM_LIST_CONTEXT_ID=1;
    	 // the APIException-ExceptionConst of an internal Server-Runtime-Exception
          public const string SERVER_RUNTIME_EXCEPTION = "SERVER_RUNTIME_EXCEPTION";
    	 // the APIException-ExceptionConst of an the server is inactive
          public const string SERVER_INACTIVE_EXCEPTION = "SERVER_INACTIVE_EXCEPTION";
    	 // the APIException-ExceptionConst of an illegal usage of a session
          public const string ILLEGAL_SESSION_EXCEPTION = "ILLEGAL_SESSION_EXCEPTION";
    	 // the APIException-ExceptionConst of an illegal usage of a reference
          public const string ILLEGAL_REFERENCE_EXCEPTION = "ILLEGAL_REFERENCE_EXCEPTION";
    	 // the APIException-ExceptionConst of an security exception
          public const string SECURITY_EXCEPTION = "SECURITY_EXCEPTION";
    	 // the APIException-ExceptionConst of an out-of-memory exception
          public const string MEMORY_EXCEPTION = "MEMORY_EXCEPTION";
    }
}
