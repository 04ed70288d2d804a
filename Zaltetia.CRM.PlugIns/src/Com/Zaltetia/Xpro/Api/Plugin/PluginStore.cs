/*
 * Declares a COM-visible storage contract for streams addressed by a secret id and a key, where
 * keys can be listed, removed one at a time, or all removed for a secret id.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
namespace Com.Zaltetia.Xpro.Api.Plugin
{
	
	[ComVisible(true)]public interface PluginStore
	{
		[ComVisible(true)]bool  Put(System.String secretId, System.String key, System.IO.Stream s);
		
		[ComVisible(true)]System.IO.Stream  Get(System.String secretId, System.String key);
		
		[ComVisible(true)]System.String[] GetKeys(System.String secretId);
		
		[ComVisible(true)]void  Remove(System.String secretId, System.String key);
		
		[ComVisible(true)]void  RemoveAll(System.String secretId);
	}
}
