/*
 * Holds the two list names, "system" and "administration", as COM-visible string constants for
 * callers to compare against or pass on.
 */
namespace Com.Zaltetia.Xpro.Api.List {
	
	/**
	 * List name constants.
	 */
    [System.Runtime.InteropServices.ComVisible(true)]
	public class ListNames {
		
		[System.Runtime.InteropServices.ComVisible(true)]
        public const string SYSTEM_LIST_NAME = "system";
        
        [System.Runtime.InteropServices.ComVisible(true)]
		public const string ADMIN_LIST_NAME = "administration";
	}
}
