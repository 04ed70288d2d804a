/*
 * Collects recipient commands into parallel lists and sends them to the remote RecipientService in
 * packed batches. Each command adds one code to cmds. It also adds one attribute id to attrIds and
 * one value to the list for that attribute's data type, so the server can pair codes, ids and
 * values by position. Before each select, create or remove, chunk() packs the lists into a
 * BatchUpdData once they hold more than chunkSize commands. ExecuteBatch sends the packed updates
 * in order and joins their result arrays. Write, WriteIfNull, SubscribeIfNotUnsubscribed and
 * Unsubscribe need an earlier select or create, which recSelected tracks.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Web.Services.Protocols;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.List;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Apiservice;
using Com.Zaltetia.Xpro.ApiImpl.Util;
using Com.Zaltetia.Xpro.Apiservice.Recipient;

namespace Com.Zaltetia.Xpro.ApiImpl.Recipient
{
	/// <summary>
	/// Holds no lock, so one batch should be filled and executed from one thread.
	/// </summary>
	internal class BatchChannelImpl : BatchChannel
	{
		
		protected readonly RecipientContextImpl recipientManager;
		protected readonly RecipientServiceSoap service;
		/// <summary>
		/// Read from the remote property "api.batchChannel.chunkSize"; it is the command count
		/// above which a new packed update is started.
		/// </summary>
		protected readonly int chunkSize;
		protected readonly Attr selectAttribute;
		
		// vektoren, die beim execute() auf die api geschickt werden
		protected readonly ArrayList packedUpds;
		/// <summary>
		/// One command code per queued operation, in call order.
		/// </summary>
		protected readonly ArrayList cmds;
		/// <summary>
		/// One attribute id per queued value, added by addValue in the same order as the values in
		/// the typed lists below.
		/// </summary>
		protected readonly ArrayList attrIds;
		protected readonly ArrayList stringData;
		protected readonly ArrayList booleanData;
		protected readonly ArrayList integerData;
		protected readonly ArrayList doubleData;
		protected readonly ArrayList dateData;
		protected readonly ArrayList timeData;
		protected readonly ArrayList datetimeData;
		
		// gibt es einen selektierten Empfaenger?
		protected bool recSelected = false;
		
		/// <summary>
		/// Fetches the SOAP service and the chunk size once, through the context's remote
		/// reference; the batch starts empty with no recipient selected.
		/// </summary>
		public BatchChannelImpl(RecipientContextImpl recipientManager, Attr selectAttribute)
		{
			this.recipientManager = recipientManager;
			this.selectAttribute = selectAttribute;

			service = (RecipientServiceSoap) recipientManager._remoteRef().getService("RecipientService");
			chunkSize = recipientManager._remoteRef().getIntProperty("api.batchChannel.chunkSize");

			// Collections fuer die Daten anlegen
			cmds = new ArrayList();
			attrIds = new ArrayList();
			stringData = new ArrayList();
			booleanData = new ArrayList();
			integerData = new ArrayList();
			doubleData = new ArrayList();
			dateData = new ArrayList();
			timeData = new ArrayList();
			datetimeData = new ArrayList();
			packedUpds = new ArrayList();
		}

		/// <param name="key">selection key
		/// </param>
		/// <exception cref="ArgumentException">key is null
		/// </exception>		
		[ComVisible(true)]public void RemoveRecipient(Object key)
		{
			
			if ((System.Object) key == null)
				throw new System.ArgumentException("key mustn't be null");
			
			// The chunk size is checked only here and in the other key commands, never in Write or
			// Subscribe. A recipient's writes therefore stay in the same packed update as its
			// select. For example, with chunkSize 100 and 101 queued commands, the next key
			// command starts a new update.
			if (cmds.Count > chunkSize)
				chunk();
			
			addValue(selectAttribute, key);
			cmds.Add(BatchChannelCmd.REMOVE);
			
			// A removed recipient can no longer be written, so Write and Unsubscribe throw until
			// the next select or create.
			recSelected = false;
		}
		
		/// <param name="key">selection key
		/// </param>
		/// <exception cref="ArgumentException">key is null
		/// </exception>		
		[ComVisible(true)]public void SelectRecipient(Object key)
		{				
			if ((System.Object) key == null)
				throw new System.ArgumentException("key mustn't be null");
			
			if (cmds.Count > chunkSize)
				chunk();
			
			addValue(selectAttribute, key);
			cmds.Add(BatchChannelCmd.SELECT);
			
			recSelected = true;
		}
		
		/// <param name="key">selection key
		/// </param>
		/// <param name="selectIfExistant">true if the recipient should be selected if it already exists 
		/// </param>
		/// <exception cref="ArgumentException">key is null
		/// </exception>
		[ComVisible(true)]public void CreateRecipient(Object key, bool selectIfExistant)
		{				
			if ((System.Object) key == null)
				throw new System.ArgumentException("key mustn't be null");
			
			if (cmds.Count > chunkSize)
				chunk();
			
			addValue(selectAttribute, key);
			// CREATE_OR_SELECT selects an existing recipient with this key; CREATE_AND_SELECT is
			// queued when selectIfExistant is false.
			if (selectIfExistant)
				cmds.Add(BatchChannelCmd.CREATE_OR_SELECT);
			else
				cmds.Add(BatchChannelCmd.CREATE_AND_SELECT);
			
			recSelected = true;
		}
		
		/// <param name="attribute">attribute to update
		/// </param>
		/// <param name="value">new value (may be null)
		/// </param>
		/// <exception cref="ArgumentException">attribute is null
		/// </exception>
		/// <exception cref="APIException">no recipient is selected
		/// </exception>
		[ComVisible(true)]public void Write(Attr attribute, Object value)
		{	
			if ((System.Object) attribute == null)
				throw new System.ArgumentException("attribute mustn't be null");
			if (!recSelected)
				throw new APIException("no recipient is selected, first call selectRecipient() or createRecipient()");
			
			addValue(attribute, value);
			cmds.Add(BatchChannelCmd.WRITE);
		}
		
		/// <param name="attribute">attribute to update
		/// </param>
		/// <param name="value">new value (may be null)
		/// </param>
		[ComVisible(true)]public void WriteIfNull(Attr attribute, Object value)
		{	
			if ((System.Object) attribute == null)
				throw new System.ArgumentException("attribute mustn't be null");
			if (!recSelected)
				throw new APIException("no recipient is selected, first call selectRecipient() or createRecipient()");
			
			addValue(attribute, value);
			cmds.Add(BatchChannelCmd.WRITE_IF_NULL);
		}
		
		/// <param name="lc">list context
		/// </param>
		/// <param name="subscriptionDate">new sub. date (mustn't be null)
		/// </param>
		[ComVisible(true)]public void SubscribeIfNotUnsubscribed(ListContext lc, TDatetime subscriptionDate)
		{
			if ((System.Object) subscriptionDate == null)
				throw new System.ArgumentException("subscriptionDate mustn't be null");
			if ((System.Object) lc == null)
				throw new System.ArgumentException("ListContext mustn't be null");
			if (!recSelected)
				throw new APIException("no recipient is selected, first call selectRecipient() or createRecipient()");
			
			// Stores the subscription date under the list's subscription attribute, which comes
			// from the recipient context.
			cmds.Add(BatchChannelCmd.SUBSCRIBE_IF_NULL);
			addValue(recipientManager.GetSubscriptionAttribute(lc), subscriptionDate);
		}
		
		/// <param name="lc">list context
		/// </param>
		[ComVisible(true)]public void Unsubscribe(ListContext lc)
		{				
			if ((System.Object) lc == null)
				throw new System.ArgumentException("ListContext mustn't be null");
			if (!recSelected)
				throw new APIException("no recipient is selected, first call selectRecipient() or createRecipient()");
			
			cmds.Add(BatchChannelCmd.UNSUBSCRIBE);
			// Queues the current local time as the value for the unsubscribe command.
			addValue(recipientManager.GetSubscriptionAttribute(lc), new TDatetime(DateTime.Now));
		}
		
		/// <returns> the recipient context
		/// </returns>
		[ComVisible(true)]public RecipientContext GetContext()
		{
			return recipientManager;
		}
		
		/// <returns> the result
		/// </returns>
		[ComVisible(true)]public int[] ExecuteBatch()
		{
			
			// Packs any commands still queued, even if there are fewer than chunkSize.
			if (cmds.Count != 0)
				chunk();
			
			// Nothing was queued, so no remote call is made and an empty array is returned.
			if (packedUpds.Count == 0)
			{
				reset();
				return new int[0];
			}
			
			int[] ret = null;
			RemoteRef remoteRef = recipientManager._remoteRef();
			try
			{
				// Sends the updates in the order they were packed and removes each one once its
				// call returns.
				while (packedUpds.Count > 0)
				{
					int[] ret2 = TConvert.convertToInt(
						service.batch(remoteRef.GetSessionId(), remoteRef.refId(), (BatchUpdData)packedUpds[0]));
					packedUpds.RemoveAt(0);
					if (ret == null)
						ret = ret2;
					else
					{
						// Appends this update's results after the earlier ones. For example,
						// results of length 3 and 2 give an array of 5, with the first update's
						// results at indices 0 to 2.
						int[] tmp = new int[ret.Length + ret2.Length];
						Array.Copy(ret, 0, tmp, 0, ret.Length);
						Array.Copy(ret2, 0, tmp, ret.Length, ret2.Length);
						ret = tmp;
					}
				}
				return ret;
			}
			catch (SoapException e)
			{
				// The exception goes to the remote reference, and null is returned instead of a
				// partial result.
				remoteRef.notify(e);
				return null;
			}
			finally
			{
				// Runs on success and on failure, so unsent updates, queued data and the selection
				// are always discarded.
				reset();
			}
		}
		
		/// <summary>
		/// uebertraegt die bisher angesammelten kommandos und daten
		/// </summary>
		protected void chunk()
		{
			
			// Copies the nine collecting lists into one update object. The typed arrays keep their
			// order, so the server can match them to the command and attribute id arrays.
			Com.Zaltetia.Xpro.Apiservice.Recipient.BatchUpdData upd = new Com.Zaltetia.Xpro.Apiservice.Recipient.BatchUpdData();
			
			upd.cmdData = TConvert.convert(Com.Zaltetia.Xpro.ApiImpl.Util.Utils.toIntArray(cmds));
			upd.attrIdData = TConvert.convert(Com.Zaltetia.Xpro.ApiImpl.Util.Utils.toIntArray(attrIds));

			upd.stringData = (Apiservice.TString[]) stringData.ToArray(typeof (Apiservice.TString));
			upd.booleanData = (TBoolean[]) booleanData.ToArray(typeof (TBoolean));
			upd.integerData = (TInteger[]) integerData.ToArray(typeof (TInteger));
			upd.doubleData = (TDouble[]) doubleData.ToArray(typeof (TDouble));
			upd.dateData = (TDate[]) dateData.ToArray(typeof (TDate));
			upd.timeData = (TTime[]) timeData.ToArray(typeof (TTime));
			upd.datetimeData = (TDatetime[]) datetimeData.ToArray(typeof (TDatetime));
			
			// Clears the lists so the next commands start a fresh update; the packed updates are
			// kept until ExecuteBatch.
			cmds.Clear();
			attrIds.Clear();
			stringData.Clear();
			booleanData.Clear();
			integerData.Clear();
			doubleData.Clear();
			dateData.Clear();
			timeData.Clear();
			datetimeData.Clear();
			
			packedUpds.Add(upd);
		}
		
		/// <summary>
		/// Puts the value into the list for the attribute's data type. The cast throws if the value
		/// is not the matching wrapper type. An unknown type throws ArgumentException before the
		/// attribute id is recorded.
		/// </summary>
		protected void addValue(Attr attribute, Object value)
		{
			switch (attribute.GetDataType())
			{	
				case Api.Recipient.DataType.STRING: 
					stringData.Add(TConvert.convert((String) value));
					break;

				case Api.Recipient.DataType.INTEGER: 
					integerData.Add((TInteger) value);
					break;

				case Api.Recipient.DataType.BOOLEAN: 
					booleanData.Add((TBoolean) value);
					break;

				case Api.Recipient.DataType.DOUBLE: 
					doubleData.Add((TDouble) value);
					break;
									
				case Api.Recipient.DataType.DATETIME: 
					datetimeData.Add((TDatetime) value);
					break;

				case Api.Recipient.DataType.DATE: 
					dateData.Add((TDate) value);
					break;
				
				case Api.Recipient.DataType.TIME: 
					timeData.Add((TTime) value);
					break;
				
				default: 
					throw new System.ArgumentException("illegal attribute type");
			}     
			// Added after the value, so a failed cast or unknown type queues no id.
			attrIds.Add(attribute.GetId());
		}
		
		/// <summary>
		/// Returns the channel to its empty state: no commands, no values, no packed updates and no
		/// selected recipient.
		/// </summary>
		protected void reset()
		{
			cmds.Clear();
			attrIds.Clear();
			stringData.Clear();
			booleanData.Clear();
			integerData.Clear();
			doubleData.Clear();
			dateData.Clear();
			timeData.Clear();
			datetimeData.Clear();
			packedUpds.Clear();
			recSelected = false;
		}
	}
}
