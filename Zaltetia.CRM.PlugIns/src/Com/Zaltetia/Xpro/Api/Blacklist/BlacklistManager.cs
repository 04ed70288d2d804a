namespace Com.Zaltetia.Xpro.Api.Blacklist
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// FindByPattern returns null when nothing matches, while the Select methods return result
    /// sets. SelectBetween takes a start and a stop datetime in that order.
    /// </summary>
    [ComVisible(true)]
    public interface BlacklistManager : BOManager {
        /// <summary> Creates a new blacklist entry.
        /// 
        /// 
        /// 
        /// </summary>
        /// <returns> new blacklist entry
        /// 
        /// </returns>
        [ComVisible(true)]
        BlacklistEntry CreateBlacklistEntry();

        /// <summary> Searches a blacklist entry by its pattern.
        /// 
        /// 
        /// 
        /// </summary>
        /// <param name="pattern">the pattern of the requested blacklist entry
        /// 
        /// </param>
        /// <returns> the blacklist entry with the specified pattern or null if no match has been found
        /// 
        /// </returns>
        /// <source>$FindByPattern$
        /// </source>
        [ComVisible(true)]
        BlacklistEntry FindByPattern(string pattern);

        /// <summary>* Returns a result set containing all blacklist
        /// * entries ordered by the specified <code>BlacklistAttribute</code>.
        /// * 
        /// * *
        /// *
        /// * 
        /// </summary>
        [ComVisible(true)]
        BOResultSet SelectAll(BlacklistEntryAttribute orderAttribute, Order orderType);

        /// <summary>* Returns a result set containing all blacklist
        /// * entries after the specified datetime;
        /// * 
        /// * *
        /// *
        /// * 
        /// </summary>
        [ComVisible(true)]
        BOResultSet SelectAfter(TDatetime searchDate);

        /// <summary>* Returns a result set containing all blacklist
        /// * entries before the specified datetime
        /// * 
        /// * *
        /// *
        /// * 
        /// </summary>
        [ComVisible(true)]
        BOResultSet SelectBefore(TDatetime searchDate);

        /// <summary>* Returns a result set containing all blacklist
        /// * entries created between the specified datetimes
        /// * 
        /// * *
        /// *
        /// * 
        /// </summary>
        [ComVisible(true)]
        BOResultSet SelectBetween(TDatetime startDate, TDatetime stopDate);
    }

}
