using System.Runtime.InteropServices;

using Com.Zaltetia.Xpro.Api.Action;
using Com.Zaltetia.Xpro.Api.Mailing;

namespace Com.Zaltetia.Xpro.Api
{
	/// <summary> 
	/// <para>Enumeration of constants that denote a subsystem of x+pro. Each x+pro Subsystem is a
	/// feature.
	/// </para>
	/// </summary>
    [ComVisible(true)]
    public enum Features
    {
        /// <value>used for <code>isSupported(Features id)</code>, subscription feature id
		/// </value>
        [ComVisible(true)]
		SUBSCRIPTION_FEATURE_ID = 10000,

        /// <value>used for <code>isSupported(Features id)</code>, mailing feature id
        /// </value>
        [ComVisible(true)]
		MAILING_FEATURE_ID = 10001,

        /// <value>used for <code>isSupported(Features id)</code>, resource feature id
        /// </value>
        [ComVisible(true)]
		RESOURCE_FEATURE_ID = 10002,

        /// <value>used for <code>isSupported(Features id)</code>, blacklist feature id
        /// </value>
        [ComVisible(true)]
		BLACKLIST_FEATURE_ID = 10003,

        /// <value>used for <code>isSupported(Features id)</code>, filter feature id
        /// </value>
        [ComVisible(true)]
		FILTER_FEATURE_ID = 10004,

        /// <value>used for <code>isSupported(Features id)</code>, report feature id
        /// </value>
        [ComVisible(true)]
        REPORT_FEATURE_ID = 10005,

        /// <value>used for <code>isSupported(Features id)</code>, action feature id
        /// </value>
        [ComVisible(true)]
        ACTION_FEATURE_ID = 10006,

        /// <value>used for <code>isSupported(Features id)</code>, text module feature id
        /// </value>
        [ComVisible(true)]
        TEXTMODULE_FEATURE_ID = 10007,

        /// <value>used for <code>isSupported(Features id)</code>, test profile feature id
        /// </value>
        [ComVisible(true)]
        TESTPROFILES_FEATURE_ID = 10008,

        /// <value>used for <code>isSupported(Features id)</code>, template feature id
        /// </value>
        [ComVisible(true)]
        TEMPLATE_FEATURE_ID = 10009
	}
}
