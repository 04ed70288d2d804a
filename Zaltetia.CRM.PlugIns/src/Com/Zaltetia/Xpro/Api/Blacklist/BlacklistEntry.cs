namespace Com.Zaltetia.Xpro.Api.Blacklist {
  using System.Runtime.InteropServices;

  /// <summary>
  /// The pattern is what FindByPattern in BlacklistManager matches on. Changing it through
  /// UpdatePattern changes which lookups find this entry.
  /// </summary>
  [ComVisible(true)]
  public interface BlacklistEntry : BusinessObject {
    /// <summary> Returns the pattern of this blacklist entry.
    /// 
    /// 
    /// 
    /// </summary>
    /// <returns> pattern of this blacklist entry
    /// 
    /// </returns>
    [ComVisible(true)]
    string GetPattern();

    /// <summary> Changes the pattern of this blacklist entry.
    /// 
    /// 
    /// 
    /// </summary>
    /// <param name="pattern">the new pattern
    /// 
    /// </param>
    /// <source> $$
    /// </source>
    [ComVisible(true)]
    void UpdatePattern(string pattern);

    /// <summary> Returns the description of this blacklist entry.
    /// 
    /// 
    /// 
    /// </summary>
    /// <returns> description of this blacklist entry
    /// 
    /// </returns>
    [ComVisible(true)]
    string GetDescription();

    /// <summary> Changes the description of this blacklist entry.
    /// 
    /// 
    /// 
    /// </summary>
    /// <param name="description">the new description of this blacklist entry
    /// 
    /// </param>
    /// <source> $$
    /// </source>
    [ComVisible(true)]
    void UpdateDescription(string description);

    /// <summary> Returns the hit count of this blacklist entry.
    /// 
    /// 
    /// 
    /// </summary>
    /// <returns> hit count of this blacklist entry
    /// 
    /// </returns>
    [ComVisible(true)]
    int GetHitCount();
  }

}
