namespace Com.Zaltetia.Xpro.ApiImpl.Recipient
{

	using System;
	using System.Collections;
	using System.Web.Services.Protocols;
	using ComVisibleAttribute = System.Runtime.InteropServices.ComVisibleAttribute;
	using Filter = Com.Zaltetia.Xpro.Api.Filter.Filter;
	using List = Com.Zaltetia.Xpro.Api.List.ListContext;
	using SelectException = Com.Zaltetia.Xpro.Api.Recipient.SelectException;
	using UnsubscriptionRecipientRowSet = Com.Zaltetia.Xpro.Api.Recipient.UnsubscriptionRecipientRowSet;
	using Order = Com.Zaltetia.Xpro.Api.Order;
	using RecipientContext = Com.Zaltetia.Xpro.Api.Recipient.RecipientContext;
	using RecipientData = Com.Zaltetia.Xpro.Apiservice.Recipient.RecipientData;
	using RecipientMetaData = Com.Zaltetia.Xpro.Api.Recipient.RecipientMetaData;
	using RecipientRowSet = Com.Zaltetia.Xpro.Api.Recipient.RecipientRowSet;
	using RecipientUpdate = Com.Zaltetia.Xpro.Apiservice.Recipient.RecipientUpdate;
	using RowSetData = Com.Zaltetia.Xpro.Apiservice.Recipient.RowSetData;
	using Attr = Com.Zaltetia.Xpro.Api.Recipient.Attr;
	using AttrData = Com.Zaltetia.Xpro.Apiservice.Recipient.AttrData;
	using AttributeNotFoundException = Com.Zaltetia.Xpro.Api.Recipient.AttributeNotFoundException;
	using BatchChannel = Com.Zaltetia.Xpro.Api.Recipient.BatchChannel;
	using DataType = Com.Zaltetia.Xpro.Api.Recipient.DataType;
	using RemoteObject = Com.Zaltetia.Xpro.ApiImpl.RemoteObject;
	using Utils = Com.Zaltetia.Xpro.ApiImpl.Util.Utils;
	using RecipientContextData = Com.Zaltetia.Xpro.Apiservice.Recipient.RecipientContextData;
	using RecipientServiceSoap = Com.Zaltetia.Xpro.Apiservice.Recipient.RecipientServiceSoap;
	using TBoolean = Com.Zaltetia.Xpro.Api.TBoolean;
	using TDate = Com.Zaltetia.Xpro.Api.TDate;
	using TDatetime = Com.Zaltetia.Xpro.Api.TDatetime;
	using TDouble = Com.Zaltetia.Xpro.Api.TDouble;
	using TInteger = Com.Zaltetia.Xpro.Api.TInteger;
	using TString = Com.Zaltetia.Xpro.Apiservice.TString;
	using TTime = Com.Zaltetia.Xpro.Api.TTime;
	using UnsubscriberServiceSoap = Com.Zaltetia.Xpro.Apiservice.Unsubscriber.UnsubscriberServiceSoap;



	/// <summary>
	/// Proxy-Class for a RecipientContext on the server.
	/// </summary>
	internal class RecipientContextImpl : RemoteObject, RecipientContext, RecipientMetaData
	{
		/// <summary>
		/// The service for using the server-side functionality </summary>
		protected readonly RecipientServiceSoap service;
		/// <summary>
		/// The service for selecting unsubscribers </summary>
		protected readonly UnsubscriberServiceSoap unsubscriberService;
		protected readonly Hashtable attrNameMap;
		protected readonly Hashtable attrIdMap;
		/// <summary>
		/// if the keycolumn is a primarykey unique is true
		/// </summary>
		protected readonly bool keyUnique;

		/// <summary>
		/// All the attributes in this recipient context
		/// </summary>
		protected readonly Com.Zaltetia.Xpro.ApiImpl.Recipient.ContextAttribute[] attributes;
		/// <summary>
		/// The attribute of the id in this recipient context </summary>
		protected ContextAttribute idAttr;
		/// <summary>
		/// The attribute of the key in this recipient context </summary>
		protected ContextAttribute keyAttr;
		/// <summary>
		/// The attribute of the email in this recipient context </summary>
		protected ContextAttribute emailAttr;
		/// <summary>
		/// The attribute of the last modification in this recipient context </summary>
		protected ContextAttribute lastModificationAttr;
		/// <summary>
		/// The attribute of the hardbounce in this recipient context </summary>
		protected ContextAttribute hardbounceAttr;

		/// <summary>
		/// The size of attributes.stringData, depends on the number of string type
		/// attributes.
		/// </summary>
		protected readonly int stringAttrCount;
		/// <summary>
		/// The size of attributes.booleanData, depends on the number of boolean type
		/// attributes
		/// </summary>
		protected readonly int booleanAttrCount;
		/// <summary>
		/// The size of attributes.integerData, depends on the number of integer type
		/// attributes
		/// </summary>
		protected readonly int integerAttrCount;
		/// <summary>
		/// The size of attributes.doubleData, depends on the number of double type
		/// attributes
		/// </summary>
		protected readonly int doubleAttrCount;
		/// <summary>
		/// The size of attributes.dateData, depends on the number of date type attributes </summary>
		protected readonly int dateAttrCount;
		/// <summary>
		/// The size of attributes.timeData, depends on the number of time type attributes </summary>
		protected readonly int timeAttrCount;
		/// <summary>
		/// The size of attributes.datetimeData, depends on the number of datetime type
		/// attributes
		/// </summary>
		protected readonly int datetimeAttrCount;

		/// <summary>
		/// The size of attrUpdIndices and typeArrayIndices, depends on the number of
		/// updateable type attributes.
		/// </summary>
		protected readonly int updAttrCount;

		/// <summary>
		/// Constructor with parameters
		/// </summary>
		/// <param name="sc">
		/// the sessioncontext </param>
		/// <param name="rc">
		/// sessiondata
		/// </param>
		public RecipientContextImpl(SessionContext sc, RecipientContextData rc) : base(sc, rc.remoteRefId)
		{
			service = (RecipientServiceSoap) sc.getService("RecipientService");
			unsubscriberService = (UnsubscriberServiceSoap) sc.getService("UnsubscriberService");

			keyUnique = rc.keyUnique;

			stringAttrCount = rc.stringAttrCount;
			booleanAttrCount = rc.booleanAttrCount;
			integerAttrCount = rc.integerAttrCount;
			doubleAttrCount = rc.doubleAttrCount;
			dateAttrCount = rc.dateAttrCount;
			timeAttrCount = rc.timeAttrCount;
			datetimeAttrCount = rc.datetimeAttrCount;

			updAttrCount = stringAttrCount + booleanAttrCount + integerAttrCount + doubleAttrCount + dateAttrCount + timeAttrCount + datetimeAttrCount;
			// Every updatable attribute gets a slot in attributes, plus one more for the id
			// attribute. initAllAttributes always puts the id attribute in the last slot. Example:
			// 3 string, 1 boolean and 2 integer attributes give updAttrCount 6 and an array of 7.
			int numOfAttributes = updAttrCount + 1;
			attributes = new ContextAttribute[numOfAttributes];

			// Both maps are sized at twice the attribute count so they stay lightly loaded when
			// they are filled once in initAllAttributes.
			attrNameMap = new Hashtable(numOfAttributes * 2);
			attrIdMap = new Hashtable(numOfAttributes * 2);

			// This must run last. It depends on service, the attribute counts and the two maps,
			// which are all assigned above.
			initAllAttributes(rc);
		}

		[ComVisible(true)]
		public RecipientRowSet Select()
		{
			return findInList(null, null, null, null, Order.ASC);
		}

		[ComVisible(true)]
		public RecipientRowSet Select(List list)
		{
			return findInList(list, null, null, null, Order.ASC);
		}

		[ComVisible(true)]
		public RecipientRowSet Select(List list, string filter)
		{
			return findInList(list, null, filter, null, Order.ASC);
		}

		[ComVisible(true)]
		public RecipientRowSet Select(string filter)
		{
			return findInList(null, null, filter, null, Order.ASC);
		}

		[ComVisible(true)]
		public RecipientRowSet Select(List list, Attr orderAttribute, Order orderType)
		{
			return findInList(list, null, null, orderAttribute, orderType);
		}

		[ComVisible(true)]
		public RecipientRowSet Select(List list, string filter, Attr orderAttribute, Order orderType)
		{
			return findInList(list, null, filter, orderAttribute, orderType);
		}

		[ComVisible(true)]
		public RecipientRowSet Select(Attr orderAttribute, Order orderType)
		{
			return findInList(null, null, null, orderAttribute, orderType);
		}

		[ComVisible(true)]
		public RecipientRowSet Select(string filter, Attr orderAttribute, Order orderType)
		{
			return findInList(null, null, filter, orderAttribute, orderType);
		}

		[ComVisible(true)]
		public RecipientRowSet Select(List list, Filter filter)
		{
			return findInList(list, filter, null, null, Order.ASC);
		}

		[ComVisible(true)]
		public RecipientRowSet Select(List list, Filter filter, string filterStmt)
		{
			return findInList(list, filter, filterStmt, null, Order.ASC);
		}

		[ComVisible(true)]
		public RecipientRowSet Select(List list, Filter filter, Attr orderAttribute, Order orderType)
		{
			return findInList(list, filter, null, orderAttribute, orderType);
		}

		[ComVisible(true)]
		public RecipientRowSet Select(List list, Filter filter, string filterStmt, Attr orderAttribute, Order orderType)
		{
			return findInList(list, filter, filterStmt, orderAttribute, orderType);
		}

		private RecipientRowSet findInList(List list, Filter filter, string filterStmt, Attr orderAttribute, Order orderType)
		{
			try
			{
				// 0 stands for "no order attribute", "no list" and "no filter" in the find call.
				int orderAttr = orderAttribute != null ? orderAttribute.GetId() : 0;
				int intList = list != null ? list.GetId() : 0;
				int intFilter = filter != null ? filter.GetId() : 0;
				// A null statement is sent as an empty string rather than null.
				if(filterStmt == null)
				{
					filterStmt = "";
				}
				RowSetData rowSet = service.find1(_sessionId(), _refId(), intList, intFilter, filterStmt, orderAttr, (int)orderType);
				// A select error comes back inside the row set data rather than as a SOAP fault.
				// It is turned into a SelectException here, and that exception is not caught by
				// the SOAP handler below.
				if(rowSet.selectExcDesc != null)
				{
					// Exception in the Select-call is not reported by soap
					throw new SelectException(rowSet.selectExcDesc.type, rowSet.selectExcDesc.msg);
				}
				return new RecipientRowSetImpl(this, rowSet);
			}
			catch(SoapException soap)
			{
				// After _notify, null is returned, so callers must expect a null row set.
				_notify(soap);
				return null;
			}
		}

		[ComVisible(true)]
		public UnsubscriptionRecipientRowSet SelectUnsubscriber(List list)
		{
			return findUnsubscriberInList(list, null, null, null, Order.ASC);
		}

		[ComVisible(true)]
		public UnsubscriptionRecipientRowSet SelectUnsubscriber(List list, Attr orderAttribute, Order orderType)
		{
			return findUnsubscriberInList(list, null, null, orderAttribute, orderType);
		}

		[ComVisible(true)]
		public UnsubscriptionRecipientRowSet SelectUnsubscriber(List list, string additionalFilter)
		{
			return findUnsubscriberInList(list, null, additionalFilter, null, Order.ASC);
		}

		[ComVisible(true)]
		public UnsubscriptionRecipientRowSet SelectUnsubscriber(List list, string additionalFilter, Attr orderAttribute, Order orderType)
		{
			return findUnsubscriberInList(list, null, additionalFilter, orderAttribute, orderType);
		}

		[ComVisible(true)]
		public UnsubscriptionRecipientRowSet SelectUnsubscriber(List list, Filter filter)
		{
			return findUnsubscriberInList(list, filter, null, null, Order.ASC);
		}

		[ComVisible(true)]
		public UnsubscriptionRecipientRowSet SelectUnsubscriber(List list, Filter filter, Attr orderAttribute, Order orderType)
		{
			return findUnsubscriberInList(list, filter, null, orderAttribute, orderType);
		}

		[ComVisible(true)]
		public UnsubscriptionRecipientRowSet SelectUnsubscriber(List list, Filter filter, string additionalFilter)
		{
			return findUnsubscriberInList(list, filter, additionalFilter, null, Order.ASC);
		}

		[ComVisible(true)]
		public UnsubscriptionRecipientRowSet SelectUnsubscriber(List list, Filter filter, string additionalFilter, Attr orderAttribute, Order orderType)
		{
			return findUnsubscriberInList(list, filter, additionalFilter, orderAttribute, orderType);
		}

		private UnsubscriptionRecipientRowSet findUnsubscriberInList(List list, Filter filter, string filterStmt, Attr orderAttribute, Order orderType)
		{
			try
			{
				// The same 0 defaults and empty-string statement rules apply here as in
				// findInList.
				int orderAttr = orderAttribute != null ? orderAttribute.GetId() : 0;
				int intList = list != null ? list.GetId() : 0;
				int intFilter = filter != null ? filter.GetId() : 0;
				if(filterStmt == null)
				{
					filterStmt = "";
				}
				Com.Zaltetia.Xpro.Apiservice.Recipient.RowSetData rowSet = unsubscriberService.selectUnsubscriber(_sessionId(), _refId(), intList, intFilter, filterStmt, orderAttr, (int)orderType);
				if(rowSet.selectExcDesc != null)
				{
					// Exception in the Select-call is not reported by soap
					throw new SelectException(rowSet.selectExcDesc.type, rowSet.selectExcDesc.msg);
				}
				// The list is passed on with the row set, unlike the plain recipient select.
				return new UnsubscriptionRecipientRowSetImpl(this, rowSet, list);
			}
			catch(SoapException soap)
			{
				_notify(soap);
				return null;
			}
		}

		/// <summary>
		/// Sets the value for an attribute of a recipient </summary>
		/// <param name="attr"> the attribute </param>
		/// <param name="newValue"> the new value of the attribute </param>
		/// <returns> the result reported by the server </returns>
		[ComVisible(true)]
		public bool SetAttributeValue(Attr attr, object newValue)
		{
			try
			{
				// attr must be a ContextAttribute from this context, otherwise the cast throws
				// InvalidCastException.
				return service.setAttributeValue(_sessionId(), _refId(), ((ContextAttribute)attr).createAttrUpdate(newValue));
			}
			catch(SoapException soap)
			{
				_notify(soap);
				return false;
			}
		}

		[ComVisible(true)]
		public RecipientRowSet CreateRowSet()
		{
			try
			{
				return new RecipientRowSetImpl(this, service.createRowSet(_sessionId(), _refId()));
			}
			catch(SoapException soap)
			{
				_notify(soap);
				return null;
			}
		}

		[ComVisible(true)]
		public bool IsUpToDate()
		{
			try
			{
				return service.isUpToDate(_sessionId(), _refId());
			}
			catch(SoapException soap)
			{
				_notify(soap);
				return false;
			}
		}

		[ComVisible(true)]
		public RecipientMetaData GetMetaData()
		{
			return this;
		}

		[ComVisible(true)]
		public BatchChannel CreateBatchChannel()
		{
			// The key attribute is used as the select attribute. It is null if no attribute
			// matched keyAttrId.
			return new BatchChannelImpl(this, GetKeyAttribute());
		}

		[ComVisible(true)]
		public BatchChannel CreateBatchChannel(Attr selectAttribute)
		{
			// Only string or integer attributes can act as the select attribute of a batch
			// channel.
			if(selectAttribute == null)
			{
				throw new System.ArgumentException("selectAttribute mustn't be null");
			}
			else if(selectAttribute.GetDataType() == DataType.STRING || selectAttribute.GetDataType() == DataType.INTEGER)
			{
				return new BatchChannelImpl(this, selectAttribute);
			}
			else
			{
				throw new System.ArgumentException("The type of the select attribute must be DATA_TYPE_STRING or DATA_TYPE_INTEGER");
			}
		}

		[ComVisible(true)]
		public void Close()
		{
			_release(true);
		}

		[ComVisible(true)]
		public bool IsKeyUnique()
		{
			return keyUnique;
		}

		/// <summary>
		/// Produces a new RecipientData-object for insert-operations with the correctly
		/// sized value-arrays.
		/// </summary>
		/// <returns> the RecipientData-object </returns>
		[ComVisible(true)]
		public RecipientData createNewRecipientData()
		{
			// id 0 marks a record that is not yet stored, for inserts. The arrays are sized from
			// the per-type counts and every element starts as null.
			RecipientData rd = new RecipientData();
			rd.id = 0;
			rd.stringData = new TString[stringAttrCount];
			rd.booleanData = new TBoolean[booleanAttrCount];
			rd.integerData = new TInteger[integerAttrCount];
			rd.doubleData = new TDouble[doubleAttrCount];
			rd.dateData = new TDate[dateAttrCount];
			rd.timeData = new TTime[timeAttrCount];
			rd.datetimeData = new TDatetime[datetimeAttrCount];
			return rd;
		}

		/// <summary>
		/// Produces a RecipientUpdate-copy of a given recipientdata-object. A boolean[]
		/// defines if an attribute has changed - only these attributes are contained
		/// in the update-object.
		/// </summary>
		/// <param name="rd"> the recipientdata-object </param>
		/// <param name="changedAttrFlag"> the boolean[], defines which attributes have changed </param>
		/// <returns> the update recipient data </returns>
		[ComVisible(true)]
		public RecipientUpdate createRecipientUpdate(RecipientData rd, bool[] changedAttrFlag)
		{
			int[] attrIndices = new int[updAttrCount];
			int[] typeArrayIndices = new int[updAttrCount];
			TString[] stringData = new TString[stringAttrCount];
			TBoolean[] booleanData = new TBoolean[booleanAttrCount];
			TInteger[] integerData = new TInteger[integerAttrCount];
			TDouble[] doubleData = new TDouble[doubleAttrCount];
			TDate[] dateData = new TDate[dateAttrCount];
			TTime[] timeData = new TTime[timeAttrCount];
			TDatetime[] datetimeData = new TDatetime[datetimeAttrCount];
			int updAttrCounter = 0, iStringData = 0, iBooleanData = 0, iDoubleData = 0, iIntegerData = 0, iDateData = 0, iTimeData = 0, iDatetimeData = 0;
			// Positions in changedAttrFlag are positions in attributes. Its length must not exceed
			// attributes.Length. A flag set on the last slot, the id attribute, counts as an extra
			// entry beyond updAttrCount, which is the size of attrIndices.
			for(int i = 0; i < changedAttrFlag.Length; i++)
			{
				if(changedAttrFlag[i])
				{
					// attrIndices records the attribute position. typeArrayIndices records where
					// its value sits in the compacted per-type array. Example: if flags 0
					// (string), 2 (integer) and 3 (string) are set, attrIndices is {0,2,3} and
					// typeArrayIndices is {0,0,1}.
					attrIndices[updAttrCounter] = i;
					switch(attributes[i].GetDataType())
					{
						case DataType.STRING:
							typeArrayIndices[updAttrCounter] = iStringData;
							// typeAttrIndex is the attribute's position inside rd's full per-type
							// array. The value is copied from there into the next free compacted
							// slot.
							stringData[iStringData++] = rd.stringData[attributes[i].typeAttrIndex];
							break;
						case DataType.BOOLEAN:
							typeArrayIndices[updAttrCounter] = iBooleanData;
							booleanData[iBooleanData++] = rd.booleanData[attributes[i].typeAttrIndex];
							break;
						case DataType.INTEGER:
							typeArrayIndices[updAttrCounter] = iIntegerData;
							integerData[iIntegerData++] = rd.integerData[attributes[i].typeAttrIndex];
							break;
						case DataType.DOUBLE:
							typeArrayIndices[updAttrCounter] = iDoubleData;
							doubleData[iDoubleData++] = rd.doubleData[attributes[i].typeAttrIndex];
							break;
						case DataType.DATE:
							typeArrayIndices[updAttrCounter] = iDateData;
							dateData[iDateData++] = rd.dateData[attributes[i].typeAttrIndex];
							break;
						case DataType.TIME:
							typeArrayIndices[updAttrCounter] = iTimeData;
							timeData[iTimeData++] = rd.timeData[attributes[i].typeAttrIndex];
							break;
						case DataType.DATETIME:
							typeArrayIndices[updAttrCounter] = iDatetimeData;
							datetimeData[iDatetimeData++] = rd.datetimeData[attributes[i].typeAttrIndex];
							break;
						default:
							throw new Com.Zaltetia.Xpro.Api.APIException("illegal datatype");
					}
					updAttrCounter++;
				}
			}
			Com.Zaltetia.Xpro.Apiservice.Recipient.RecipientUpdate update = new Com.Zaltetia.Xpro.Apiservice.Recipient.RecipientUpdate();
			update.id = rd.id;
			// The index arrays are cut to the number of changed attributes before conversion. With
			// no flags set, every array in the update is empty.
			update.attrIndices = TConvert.convert(Com.Zaltetia.Xpro.ApiImpl.Util.Utils.trimEnd(attrIndices, updAttrCounter));
			update.typeArrayIndices = TConvert.convert(Com.Zaltetia.Xpro.ApiImpl.Util.Utils.trimEnd(typeArrayIndices, updAttrCounter));
			// Each typed array is cut to the number of values actually copied, so that the arrays
			// in the payload line up with typeArrayIndices.
			TString[] trimmedStringData = new TString[iStringData];
			Array.Copy(stringData, 0, trimmedStringData, 0, iStringData);
			update.stringData = trimmedStringData;
			TBoolean[] trimmedBooleanData = new TBoolean[iBooleanData];
			Array.Copy(booleanData, 0, trimmedBooleanData, 0, iBooleanData);
			update.booleanData = trimmedBooleanData;
			TInteger[] trimmedIntegerData = new TInteger[iIntegerData];
			Array.Copy(integerData, 0, trimmedIntegerData, 0, iIntegerData);
			update.integerData = trimmedIntegerData;
			TDouble[] trimmedDoubleData = new TDouble[iDoubleData];
			Array.Copy(doubleData, 0, trimmedDoubleData, 0, iDoubleData);
			update.doubleData = trimmedDoubleData;
			TDate[] trimmedDateData = new TDate[iDateData];
			Array.Copy(dateData, 0, trimmedDateData, 0, iDateData);
			update.dateData = trimmedDateData;
			TTime[] trimmedTimeData = new TTime[iTimeData];
			Array.Copy(timeData, 0, trimmedTimeData, 0, iTimeData);
			update.timeData = trimmedTimeData;
			TDatetime[] trimmedDatetimeData = new TDatetime[iDatetimeData];
			Array.Copy(datetimeData, 0, trimmedDatetimeData, 0, iDatetimeData);
			update.datetimeData = trimmedDatetimeData;
			return update;
		}

		/// <summary>
		/// Returns the number of all attributes of this recipient context, which
		/// values can be updated
		/// </summary>
		/// <returns> the number of all updateable attributes </returns>
		[ComVisible(true)]
		public int GetUpdateableAttributeCount()
		{
			return updAttrCount;
		}

		/// <summary>
		/// Returns the attribute, which defines the id of this recipient context
		/// </summary>
		/// <returns> the id attribute </returns>
		[ComVisible(true)]
		public Attr GetIdAttribute()
		{
			return idAttr;
		}

		/// <summary>
		/// Returns the attribute, which defines the key of this recipient context
		/// </summary>
		/// <returns> the key attribute </returns>
		[ComVisible(true)]
		public Attr GetKeyAttribute()
		{
			return keyAttr;
		}

		/// <summary>
		/// Returns the attribute, which defines the email of this recipient context
		/// </summary>
		/// <returns> the email attribute </returns>
		[ComVisible(true)]
		public Attr GetEmailAttribute()
		{
			return emailAttr;
		}

		/// <summary>
		/// Returns the attribute, which defines the last modification of this
		/// recipient context
		/// </summary>
		/// <returns> the last modification attribute </returns>
		[ComVisible(true)]
		public Attr GetLastModificationAttribute()
		{
			return lastModificationAttr;
		}

		/// <summary>
		/// Returns the attribute, which defines the hardbounce of this recipient
		/// context
		/// </summary>
		/// <returns> the hardbounce attribute </returns>
		[ComVisible(true)]
		public Attr GetHardbounceAttribute()
		{
			return hardbounceAttr;
		}

		/// <summary>
		/// Searchs the hashtable for the user defined attribute with the logical
		/// name attributeName. If it is found it will be returned. Otherwise a
		/// AttributeNotFoundException is thrown.
		/// </summary>
		/// <param name="attributeName"> The logical name of the user defined attribute </param>
		/// <returns> The AtrributeReference-Object of the attribute </returns>
		/// <exception cref="AttributeNotFoundException">
		///             If the attribute cannot be found </exception>
		[ComVisible(true)]
		public Attr GetUserAttribute(string attributeName)
		{
			// Throws NullReferenceException on a null name. Lower-casing matches how
			// initAllAttributes stored the names.
			Attr attr = (Attr)attrNameMap[attributeName.ToLower()];
			if(attr != null)
			{
				return attr;
			}
			else
			{
				throw new AttributeNotFoundException("attribute name: " + attributeName);
			}
		}

		/// <summary>
		/// Searchs the hashtable for the dynamic subscription attribute of a given
		/// list. If it is not found a AttributeNotFoundException is thrown.<br>
		/// The format of the dynamic subscription attribute is
		/// "subscription_" + mailinglistId.
		/// </summary>
		/// <param name="list"> The contex of the mailinglist containing the dynamic
		///            attribute </param>
		/// <returns> attriberef of the attribute if found </returns>
		/// <exception cref="AttributeNotFoundException">
		///             If the attribute cannot be found </exception>
		[ComVisible(true)]
		public Attr GetSubscriptionAttribute(List list)
		{
			// Subscription attributes are looked up by the name "subscription_" followed by the
			// list id. Example: list 42 maps to "subscription_42".
			Attr attr = (Attr)attrNameMap["subscription_" + list.GetId()];
			if(attr != null)
			{
				return attr;
			}
			else
			{
				throw new AttributeNotFoundException("suscription attribute from list: " + list.GetName());
			}
		}

		/// <summary>
		/// Searchs the hashtable for the attribute with the given id. If it is found
		/// it will be returned. Otherwise a AttributeNotFoundException is thrown.
		/// </summary>
		/// <param name="attributeId"> The id of the attribute </param>
		/// <returns> The AtrributeReference-Object of the attribute </returns>
		/// <exception cref="AttributeNotFoundException">
		///             If the attribute cannot be found </exception>
		[ComVisible(true)]
		public Attr GetAttribute(int attributeId)
		{
			Attr attr = (Attr)attrIdMap[attributeId];
			if(attr != null)
			{
				return attr;
			}
			else
			{
				throw new AttributeNotFoundException("attribute id: " + attributeId);
			}
		}

		/// <summary>
		/// Returns the number of all attributes in this context
		/// </summary>
		/// <returns> the number of attributes </returns>
		[ComVisible(true)]
		public int GetAttributeCount()
		{
			// This includes the id attribute, so it is always updAttrCount + 1.
			return attributes.Length;
		}

		/// <summary>
		/// Returns an attribute-iterator over all the attributes in this context
		/// </summary>
		/// <returns> the attribute-iterator </returns>
		[ComVisible(true)]
		public System.Collections.IEnumerator GetAttributeEnumerator()
		{
			return new AttributeEnumerator(attributes);
		}

		/// <summary>
		/// Reads all metadata from the RecipientContextData and creates the required
		/// attribute objects
		/// </summary>
		/// <param name="rc"> The RecipientContextData with all the metadata </param>
		protected void initAllAttributes(RecipientContextData rc)
		{
			AttrData[] attrDatas = rc.attrData;
			int idAttrId = rc.idAttrId;
			int emailAttrId = rc.emailAttrId;
			int keyAttrId = rc.keyAttrId;

			try
			{
				// index counts the attributes read so far and is only advanced inside the inner
				// loop. Each server batch resumes at the current count, so the loop ends once
				// attributes.Length entries are read. If a fetch returns an empty array, index
				// does not advance and the same fetch is repeated.
				for(int index = 0; index < attributes.Length;)
				{
					// The first pass uses the attributes delivered with rc. Later passes fetch the
					// next batch starting at index. If rc carries no attribute data, the first
					// batch is fetched at index 0.
					if(attrDatas == null)
					{
						attrDatas = service.fetchAttributes(_sessionId(), _refId(), index);
					}
					for(int counter = 0; counter < attrDatas.Length; counter++)
					{
						int attrId = attrDatas[counter].id;
						int arrayIndex = attrDatas[counter].arrayIndex;
						switch((DataType)attrDatas[counter].dataType)
						{
							case DataType.STRING:
								attributes[arrayIndex] = new StringAttribute(this, attrDatas[counter]);
								break;
							case DataType.BOOLEAN:
								attributes[arrayIndex] = new BooleanAttribute(this, attrDatas[counter]);
								break;
							case DataType.INTEGER:
								// The id attribute keeps its own slot at the end of the array. It
								// is placed there whatever arrayIndex the server sends, and the
								// name and id maps below use that last slot.
								if(attrId == idAttrId)
								{
									arrayIndex = attributes.Length - 1;
									idAttr = new IdAttribute(this, attrDatas[counter]);
									attributes[arrayIndex] = idAttr;
								}
								else if(attrDatas[counter].attrType == 8)
								{
									hardbounceAttr = new HardbounceAttribute(this, attrDatas[counter]);
									attributes[arrayIndex] = hardbounceAttr;
								}
								else
								{
									attributes[arrayIndex] = new IntegerAttribute(this, attrDatas[counter]);
								}
								break;
							case DataType.DOUBLE:
								attributes[arrayIndex] = new DoubleAttribute(this, attrDatas[counter]);
								break;
							case DataType.DATE:
								attributes[arrayIndex] = new DateAttribute(this, attrDatas[counter]);
								break;
							case DataType.TIME:
								attributes[arrayIndex] = new TimeAttribute(this, attrDatas[counter]);
								break;
							case DataType.DATETIME:
								// A datetime attribute whose attrType is 7 is stored as the
								// last-modification attribute.
								if(attrDatas[counter].attrType == 7)
								{
									lastModificationAttr = new LastModificationAttribute(this, attrDatas[counter]);
									attributes[arrayIndex] = lastModificationAttr;
								}
								else
								{
									attributes[arrayIndex] = new DatetimeAttribute(this, attrDatas[counter]);
								}
								break;
							default:
								throw new Com.Zaltetia.Xpro.Api.APIException("illegal datatype");
						}
						// Names are stored in lower case, so lookups by name ignore case.
						// Hashtable.Add throws ArgumentException on a duplicate name or id. That
						// exception is not a SoapException, so it propagates out of the
						// constructor.
						attrNameMap.Add(attrDatas[counter].name.ToLower(), attributes[arrayIndex]);
						attrIdMap.Add(attrId, attributes[arrayIndex]);
						// The key and email attributes are only references to entries that are
						// already in attributes. If no attribute matches their ids, they stay
						// null.
						if(attrId == keyAttrId)
						{
							keyAttr = attributes[arrayIndex];
						}
						if(attrId == emailAttrId)
						{
							emailAttr = attributes[arrayIndex];
						}
						index++;
					}
					// Clearing the batch forces the next outer pass to fetch from the server.
					attrDatas = null;
				}
			}
			catch(SoapException soap)
			{
				// After a SOAP failure the array may be only partly filled, with null slots and
				// null special attributes. The constructor still completes.
				_notify(soap);
			}
		}

		private class AttributeEnumerator : System.Collections.IEnumerator
		{
			private readonly ContextAttribute[] attributes;

			public AttributeEnumerator(ContextAttribute[] attributes)
			{
				index = -1;
				this.attributes = attributes;
			}

			private int index;

			[ComVisible(true)]
			public bool MoveNext()
			{
				index++;
				return index < attributes.Length;
			}


			[ComVisible(true)]
			public object Current
			{
				[ComVisible(true)]
				get
				{
					try
					{
						// Reading Current before MoveNext or after the end raises
						// IndexOutOfRangeException. That is rethrown as InvalidOperationException,
						// as IEnumerator requires.
						return attributes[index];
					}
					catch(Exception e)
					{
						throw new System.InvalidOperationException(e.Message);
					}
				}
			}


			[ComVisible(true)]
			public void Reset()
			{
				index = -1;
			}
		}
	}

}
