/*
 * Declares the COM-visible contracts for reading and writing recipient data. Attr describes one
 * recipient attribute by id, name, AttributeType, DataType, maximum string length, list context
 * and feature, and RecipientMetaData hands out these Attr objects. RecipientContext is where work
 * starts: it supplies the metadata, returns RecipientRowSet results for selections scoped by list
 * context, Filter, a string filter and ordering, opens BatchChannel instances for bulk changes,
 * and selects unsubscribers. RecipientRowSet and BatchChannel both lead back to their
 * RecipientContext through GetContext, and the Attr arguments they take name the column that each
 * read or write touches.
 */
using System;
using System.Runtime.InteropServices;
namespace Com.Zaltetia.Xpro.Api.Recipient
{
	
	[ComVisible(true)]public interface Attr
	{
		[ComVisible(true)]int  GetId();
		
		[ComVisible(true)]System.String  GetName();
		
		[ComVisible(true)]AttributeType  GetAttrType();
		
		[ComVisible(true)]DataType  GetDataType();
		
		[ComVisible(true)]int  GetMaxStringLength();
		
		[ComVisible(true)]int  GetListContextId();
		
		[ComVisible(true)]Features  GetFeatureId();
		
		[ComVisible(true)]bool  isAccessible();
	}
	/// <summary>
	/// Only Create returns an int; Rename and Remove take an existing Attr and report their result
	/// as bool, so callers obtain that Attr first, for example through RecipientMetaData.
	/// </summary>
	[ComVisible(true)]public interface AttributeManager
	{
		[ComVisible(true)]int  Create(System.String attributeName, DataType dataType, int maxStringLenth);
		
		[ComVisible(true)]bool  Rename(Attr attribute, System.String attributeName);
		
		[ComVisible(true)]bool  Remove(Attr attribute);
	}
	/// <summary>
	/// Values are set explicitly and skip 6, so convert stored integers by casting the value, not
	/// by position in the declaration.
	/// </summary>
	[ComVisible(true)]public enum AttributeType
	{
		[ComVisible(true)]FEATURE = 1,
		[ComVisible(true)]SUBSCRIPTION = 2,
		[ComVisible(true)]EMAIL = 3,
		[ComVisible(true)]ID = 4,
		[ComVisible(true)]USER = 5,
		[ComVisible(true)]LAST_MODIFICATION = 7,
		[ComVisible(true)]HARDBOUNCE = 8
	}
	/// <summary>
	/// Bulk writer obtained from RecipientContext.CreateBatchChannel; recipient calls take the
	/// recipient's key as an object, Write and WriteIfNull take the target Attr, and ExecuteBatch
	/// returns one int array for the batch.
	/// </summary>
	[ComVisible(true)]public interface BatchChannel
	{
		[ComVisible(true)]void  RemoveRecipient(System.Object keyValue);
		
		[ComVisible(true)]void  SelectRecipient(System.Object keyValue);
		
		[ComVisible(true)]void  CreateRecipient(System.Object keyValue, bool selectIfExistant);
		
		[ComVisible(true)]void  Write(Attr attribute, System.Object value);
		
		[ComVisible(true)]void  WriteIfNull(Attr attribute, System.Object value);
		
		[ComVisible(true)]int[] ExecuteBatch();
		
		[ComVisible(true)]RecipientContext  GetContext();
		
		[ComVisible(true)]void  Unsubscribe(Com.Zaltetia.Xpro.Api.List.ListContext lc);
		
		[ComVisible(true)]void  SubscribeIfNotUnsubscribed(Com.Zaltetia.Xpro.Api.List.ListContext lc, TDatetime subscriptionDate);
	}
	/// <summary>
	/// Numbering jumps from 4 to 10 for the date and time types, so these values do not form a
	/// dense range and cannot serve as array indexes.
	/// </summary>
	[ComVisible(true)]public enum DataType
	{
		[ComVisible(true)]STRING = 1,
		[ComVisible(true)]INTEGER = 2,
		[ComVisible(true)]DOUBLE = 3,
		[ComVisible(true)]BOOLEAN = 4,
		[ComVisible(true)]DATETIME = 10,
		[ComVisible(true)]DATE = 11,
		[ComVisible(true)]TIME = 12
	}
	/// <summary>
	/// The Select overloads combine three scopes (none, a ListContext, or a ListContext plus a
	/// Filter) with an optional string filter and an optional ordering, which is always an Attr and
	/// an Order passed together. SelectUnsubscriber repeats the eight ListContext-based forms but
	/// returns UnsubscriptionRecipientRowSet.
	/// </summary>
	[ComVisible(true)]public interface RecipientContext
	{
		[ComVisible(true)]RecipientMetaData  GetMetaData();
		
		[ComVisible(true)]RecipientRowSet  CreateRowSet();
		
		[ComVisible(true)]RecipientRowSet  Select();
		
		[ComVisible(true)]RecipientRowSet  Select(Attr orderAttribute, Order orderType);
		
		[ComVisible(true)]RecipientRowSet  Select(System.String filter);
		
		[ComVisible(true)]RecipientRowSet  Select(System.String filter, Attr orderAttribute, Order orderType);
		
		[ComVisible(true)]RecipientRowSet  Select(Com.Zaltetia.Xpro.Api.List.ListContext list);
		
		[ComVisible(true)]RecipientRowSet  Select(Com.Zaltetia.Xpro.Api.List.ListContext list, Attr orderAttribute, Order orderType);
		
		[ComVisible(true)]RecipientRowSet  Select(Com.Zaltetia.Xpro.Api.List.ListContext list, System.String additionalFilter);
		
		[ComVisible(true)]RecipientRowSet  Select(Com.Zaltetia.Xpro.Api.List.ListContext list, System.String additionalFilter, Attr orderAttribute, Order orderType);
		
		[ComVisible(true)]RecipientRowSet  Select(Com.Zaltetia.Xpro.Api.List.ListContext list, Com.Zaltetia.Xpro.Api.Filter.Filter filter);
		
		[ComVisible(true)]RecipientRowSet  Select(Com.Zaltetia.Xpro.Api.List.ListContext list, Com.Zaltetia.Xpro.Api.Filter.Filter filter, Attr orderAttribute, Order orderType);
		
		[ComVisible(true)]RecipientRowSet  Select(Com.Zaltetia.Xpro.Api.List.ListContext list, Com.Zaltetia.Xpro.Api.Filter.Filter filter, System.String additionalFilter);
		
		[ComVisible(true)]RecipientRowSet  Select(Com.Zaltetia.Xpro.Api.List.ListContext list, Com.Zaltetia.Xpro.Api.Filter.Filter filter, System.String additionalFilter, Attr orderAttribute, Order orderType);
		
		[ComVisible(true)]bool  SetAttributeValue(Attr attr, System.Object newValue);
		
		[ComVisible(true)]BatchChannel  CreateBatchChannel();
		
		[ComVisible(true)]BatchChannel  CreateBatchChannel(Attr selectAttribute);
		
		[ComVisible(true)]bool  IsUpToDate();
		
		[ComVisible(true)]bool  IsKeyUnique();
		
		[ComVisible(true)]void  Close();
		
		[ComVisible(true)]UnsubscriptionRecipientRowSet  SelectUnsubscriber(Com.Zaltetia.Xpro.Api.List.ListContext list);
		
		[ComVisible(true)]UnsubscriptionRecipientRowSet  SelectUnsubscriber(Com.Zaltetia.Xpro.Api.List.ListContext list, Attr orderAttribute, Order orderType);
		
		[ComVisible(true)]UnsubscriptionRecipientRowSet  SelectUnsubscriber(Com.Zaltetia.Xpro.Api.List.ListContext list, System.String additionalFilter);
		
		[ComVisible(true)]UnsubscriptionRecipientRowSet  SelectUnsubscriber(Com.Zaltetia.Xpro.Api.List.ListContext list, System.String additionalFilter, Attr orderAttribute, Order orderType);
		
		[ComVisible(true)]UnsubscriptionRecipientRowSet  SelectUnsubscriber(Com.Zaltetia.Xpro.Api.List.ListContext list, Com.Zaltetia.Xpro.Api.Filter.Filter filter);
		
		[ComVisible(true)]UnsubscriptionRecipientRowSet  SelectUnsubscriber(Com.Zaltetia.Xpro.Api.List.ListContext list, Com.Zaltetia.Xpro.Api.Filter.Filter filter, Attr orderAttribute, Order orderType);
		
		[ComVisible(true)]UnsubscriptionRecipientRowSet  SelectUnsubscriber(Com.Zaltetia.Xpro.Api.List.ListContext list, Com.Zaltetia.Xpro.Api.Filter.Filter filter, System.String additionalFilter);
		
		[ComVisible(true)]UnsubscriptionRecipientRowSet  SelectUnsubscriber(Com.Zaltetia.Xpro.Api.List.ListContext list, Com.Zaltetia.Xpro.Api.Filter.Filter filter, System.String additionalFilter, Attr orderAttribute, Order orderType);
	}
	/// <summary>
	/// Dedicated getters cover the fixed attribute kinds (id, key, email, last modification,
	/// hardbounce). User attributes are looked up by name, subscription attributes per ListContext,
	/// and any attribute by its int id. GetAttributeCount and GetAttributeEnumerator let callers
	/// walk the attributes without knowing their ids.
	/// </summary>
	[ComVisible(true)]public interface RecipientMetaData
	{
		[ComVisible(true)]Attr  GetIdAttribute();
		
		[ComVisible(true)]Attr  GetKeyAttribute();
		
		[ComVisible(true)]Attr  GetEmailAttribute();
		
		[ComVisible(true)]Attr  GetLastModificationAttribute();
		
		[ComVisible(true)]Attr  GetHardbounceAttribute();
		
		[ComVisible(true)]Attr  GetUserAttribute(System.String attributeName);
		
		[ComVisible(true)]Attr  GetSubscriptionAttribute(Com.Zaltetia.Xpro.Api.List.ListContext list);
		
		[ComVisible(true)]Attr  GetAttribute(int attributeId);
		
		[ComVisible(true)]int  GetAttributeCount();
		
		[ComVisible(true)]System.Collections.IEnumerator  GetAttributeEnumerator();
	}
	/// <summary>
	/// Row position is driven by BeforeFirstRow, AfterLastRow, SetRow, Next and Previous, and Next
	/// and Previous return bool. Getters and updaters are keyed by Attr. Non-string values use the
	/// T-prefixed wrapper types (TBoolean, TInteger, TDouble, TDate, TTime, TDatetime) in both
	/// directions, while GetObject and UpdateObject take plain objects.
	/// </summary>
	[ComVisible(true)]public interface RecipientRowSet
	{
		[ComVisible(true)]void  BeforeFirstRow();
		
		[ComVisible(true)]void  AfterLastRow();
		
		[ComVisible(true)]void  SetRow(int row);
		
		[ComVisible(true)]int  GetRow();
		
		[ComVisible(true)]bool  Next();
		
		[ComVisible(true)]bool  Previous();
		
		[ComVisible(true)]int  GetRowCount();
		
		[ComVisible(true)]void  CommitRowUpdate();
		
		[ComVisible(true)]void  RollbackRowUpdate();
		
		[ComVisible(true)]void  DeleteRow();
		
		[ComVisible(true)]void  DeleteRows(IndexSelection selection);
		
		/// <summary>
		/// Takes an IndexSelection, as DeleteRows does; the two-argument overload below has none,
		/// and RecipientContext offers a SetAttributeValue of that same two-argument shape.
		/// </summary>
		[ComVisible(true)]bool  SetAttributeValue(Attr attr, System.Object newValue, IndexSelection selection);
		
		[ComVisible(true)]bool  SetAttributeValue(Attr attr, System.Object newValue);
		
		[ComVisible(true)]void  MoveToInsertRow();
		
		[ComVisible(true)]bool  IsRowDeleted();
		
		[ComVisible(true)]int  GetId();
		
		[ComVisible(true)]System.String  GetString(Attr attr);
		
		[ComVisible(true)]TBoolean  GetBoolean(Attr attr);
		
		[ComVisible(true)]TInteger  GetInteger(Attr attr);
		
		[ComVisible(true)]TDouble  GetDouble(Attr attr);
		
		[ComVisible(true)]TDate  GetDate(Attr attr);
		
		[ComVisible(true)]TTime  GetTime(Attr attr);
		
		[ComVisible(true)]TDatetime  GetDatetime(Attr attr);
		
		[ComVisible(true)]System.Object  GetObject(Attr attr);
		
		[ComVisible(true)]void  UpdateString(Attr attr, System.String value);
		
		[ComVisible(true)]void  UpdateBoolean(Attr attr, TBoolean value);
		
		[ComVisible(true)]void  UpdateInteger(Attr attr, TInteger value);
		
		[ComVisible(true)]void  UpdateDouble(Attr attr, TDouble value);
		
		[ComVisible(true)]void  UpdateDate(Attr attr, TDate value);
		
		[ComVisible(true)]void  UpdateTime(Attr attr, TTime value);
		
		[ComVisible(true)]void  UpdateDatetime(Attr attr, TDatetime value);
		
		[ComVisible(true)]void  UpdateObject(Attr attr, System.Object value);
		
		[ComVisible(true)]RecipientContext  GetContext();
		
		[ComVisible(true)]RecipientMetaData  GetMetaData();
		
		[ComVisible(true)]void  Close();
	}
}
