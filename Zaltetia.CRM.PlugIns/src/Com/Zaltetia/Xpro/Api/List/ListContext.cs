namespace Com.Zaltetia.Xpro.Api.List
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// A list context with name, description, feature flags and properties. FindProperty returns
    /// null when the name is unknown.
    /// </summary>
    [ComVisible(true)]
    public interface ListContext : BusinessObject
    {
        /// <summary> Returns the context name.
        /// 
        /// 
        /// 
        /// </summary>
        /// <returns> the context name.
        /// 
        /// </returns>
        [ComVisible(true)]
        string GetName();

        /// <summary> Returns the context description.
        /// 
        /// 
        /// 
        /// </summary>
        /// <returns> the context description.
        /// 
        /// </returns>
        [ComVisible(true)]
        string GetDescription();

        /// <summary> Returns the creation datetime.
        /// 
        /// 
        /// 
        /// </summary>
        /// <returns> the creation datetime.
        /// 
        /// </returns>
        [ComVisible(true)]
        TDatetime GetCreationDatetime();

        /// <summary> Updates the description.
        /// 
        /// 
        /// 
        /// </summary>
        /// <param name="desc">the new description
        /// 
        /// </param>
        /// <source>$UpdateDescription$
        /// </source>
        [ComVisible(true)]
        void UpdateDescription(string desc);

        /// <summary> This method is used at the Administration of ListContext with the tab panel.
        /// 
        /// 
        /// 
        /// </summary>
        /// <param name="featureId"> the feature Id.
        /// 
        /// </param>
        /// <returns> true if the feature for this list context is enabled, else false.
        /// 
        /// </returns>
        [ComVisible(true)]
        bool IsFeatureEnabled(Features featureId);

        /// <summary> This method sets the enabled flag for a certain list context feature.
        /// 
        /// 
        /// 
        /// </summary>
        /// <param name="featureId"> The feature Id.
        /// 
        /// </param>
        /// <returns> true if the feature for this list context is enabled, else false.
        /// 
        /// </returns>
        [ComVisible(true)]
        bool EnableFeature(Features featureId);

        /// <summary> This method disables a certain list context feature.
        /// 
        /// 
        /// 
        /// </summary>
        /// <param name="featureId"> The feature Id.
        /// 
        /// </param>
        /// <returns> true if the feature for this list context is enabled, else false.
        /// 
        /// </returns>
        [ComVisible(true)]
        bool DisableFeature(Features featureId);

        /// <summary> Finds a property by property name.
        /// 
        /// 
        /// 
        /// </summary>
        /// <param name="propertyName">the property name
        /// 
        /// </param>
        /// <returns> the property or null if no property has been found
        /// 
        /// </returns>
        [ComVisible(true)]
        Com.Zaltetia.Xpro.Api.Property.Property FindProperty(string propertyName);

        /// <summary> Returns properties sorted by appearance in list
        /// 
        /// </summary>
        /// <returns> result set
        /// 
        /// </returns>
        [ComVisible(true)]
        BOResultSet SelectProperties();

        /// <summary> Returns number of recipients in this context.
        /// 
        /// 
        /// 
        /// </summary>
        /// <returns> size of context
        /// 
        /// </returns>
        [ComVisible(true)]
        ListSize GetListSize();

        /// <summary>
        /// Passing true asks for a freshly computed size. The parameterless overload does not say
        /// whether it recomputes, so use GetCreationDate on the result to see how old the value is.
        /// </summary>
        [ComVisible(true)]
        ListSize GetListSize(bool computeNew);
    }

    /// <summary>
    /// These start at 1, unlike FilterAttribute, which starts at 0. Do not assume the two enums
    /// share values.
    /// </summary>
    [ComVisible(true)]
    public enum ListContextAttribute
    {
        [ComVisible(true)]
        NAME = 1, 
        [ComVisible(true)]
        DESCRIPTION = 2, 
        [ComVisible(true)]
        CREATION_DATETIME = 3, 
        /// <summary>
        /// Only meaningful for filter list contexts.
        /// </summary>
        [ComVisible(true)]
        FILTER_STMT = 4
    }
}
