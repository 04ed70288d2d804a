/*
 * Collects recipient commands into parallel lists and sends them to the remote RecipientService in
 * packed chunks. Every command appends one code to cmds and, through addValue, one attribute id
 * plus one value to the list for that attribute's data type. chunk freezes the current lists into
 * a BatchUpdData and queues it in packedUpds; the key-level commands call it once cmds has grown
 * past chunkSize. ExecuteBatch packs the rest, sends the chunks in order, joins their result
 * arrays and always ends with reset, so a recipient must be selected again before the next write.
 */
using System;
using System.Collections;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.List;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Apiservice;
using Com.Zaltetia.Xpro.Apiservice.Recipient;
using Com.Zaltetia.Xpro.ApiImpl.Util;

namespace Com.Zaltetia.Xpro.ApiImpl.Recipient {

    class BatchChannelImpl : BatchChannel {

        protected readonly RecipientContextImpl recipientManager;

        protected readonly RecipientServiceSoap service;

        /// <summary>
        /// Read once from the remote property api.batchChannel.chunkSize and checked only before
        /// key commands, so a chunk can exceed it by the writes issued after its last select.
        /// </summary>
        protected readonly int chunkSize;

        protected readonly Attr selectAttribute;

        /// <summary>
        /// Frozen chunks waiting for ExecuteBatch, sent in the order they were added.
        /// </summary>
        protected readonly ArrayList packedUpds;

        /// <summary>
        /// One command code per call; attrIds gets one entry per value, and each typed list keeps
        /// its values in the order their attribute ids were added.
        /// </summary>
        protected readonly ArrayList cmds;
        protected readonly ArrayList attrIds;
        protected readonly ArrayList stringData;
        protected readonly ArrayList booleanData;
        protected readonly ArrayList integerData;
        protected readonly ArrayList doubleData;
        protected readonly ArrayList dateData;
        protected readonly ArrayList timeData;
        protected readonly ArrayList datetimeData;

        /// <summary>
        /// True after a select or create and false after a remove or reset; Write and the subscribe
        /// methods require it.
        /// </summary>
        protected bool recSelected;

        public BatchChannelImpl(RecipientContextImpl recipientManager,
            Attr selectAttribute) {
              
            this.recipientManager = recipientManager;
            this.selectAttribute = selectAttribute;

            service = (RecipientServiceSoap)recipientManager._remoteRef().getService("RecipientService");

            chunkSize = recipientManager._remoteRef().getIntProperty("api.batchChannel.chunkSize");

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

        public void RemoveRecipient(object key) {
            if(key == null) throw new System.ArgumentException("key mustn't be null");
            // Checked before the key is queued, so a chunk always starts at a key command and a
            // recipient's writes stay in the same chunk as its select. With chunkSize 2 and cmds
            // holding SELECT, WRITE, WRITE (3 > 2), this call packs those three first.
            if(cmds.Count > chunkSize) chunk();
            addValue(selectAttribute, key);
            cmds.Add(BatchChannelCmd.REMOVE);
            // A removed recipient takes no further writes until another select or create.
            recSelected = false;
        }

        public void SelectRecipient(object key) {
            if(key == null) throw new System.ArgumentException("key mustn't be null");
            if(cmds.Count > chunkSize) chunk();
            addValue(selectAttribute, key);
            cmds.Add(BatchChannelCmd.SELECT);
            recSelected = true;
        }

        public void CreateRecipient(object key, bool selectIfExistant) {
            if(key == null) throw new System.ArgumentException("key mustn't be null");
            if(cmds.Count > chunkSize) chunk();
            addValue(selectAttribute, key);
            // selectIfExistant only picks which of the two create codes is queued; both leave the
            // recipient selected.
            if (selectIfExistant)
                cmds.Add(BatchChannelCmd.CREATE_OR_SELECT);
            else
                cmds.Add(BatchChannelCmd.CREATE_AND_SELECT);
            recSelected = true;
        }

        public void Write(Attr attribute, object value) {
            if(attribute == null) throw new System.ArgumentException("attribute mustn't be null");
            if(!recSelected) throw new APIException("no recipient is selected, first call selectRecipient() or createRecipient()");
            addValue(attribute, value);
            cmds.Add(BatchChannelCmd.WRITE);
        }

        public void WriteIfNull(Attr attribute, object value) {
            if(attribute == null) throw new System.ArgumentException("attribute mustn't be null");
            if(!recSelected) throw new APIException("no recipient is selected, first call selectRecipient() or createRecipient()");
            addValue(attribute, value);
            cmds.Add(BatchChannelCmd.WRITE_IF_NULL);
        }

        public void SubscribeIfNotUnsubscribed(ListContext lc, TDatetime subscriptionDate) {
            if(subscriptionDate == null) throw new System.ArgumentException("subscriptionDate mustn't be null");
            if(lc == null) throw new System.ArgumentException("ListContext mustn't be null");
            if(!recSelected) throw new APIException("no recipient is selected, first call selectRecipient() or createRecipient()");

            // The value is the subscription date under this list's subscription attribute from the
            // recipient context.
            cmds.Add(BatchChannelCmd.SUBSCRIBE_IF_NULL);
            addValue(recipientManager.GetSubscriptionAttribute(lc), subscriptionDate);
        }

        public void Unsubscribe(ListContext lc) {
            if(lc == null) throw new System.ArgumentException("ListContext mustn't be null");
            if(!recSelected) throw new APIException("no recipient is selected, first call selectRecipient() or createRecipient()");

            cmds.Add(BatchChannelCmd.UNSUBSCRIBE);
            // The local current time is stored as the datetime value for the list's subscription
            // attribute.
            addValue(recipientManager.GetSubscriptionAttribute(lc), new TDatetime(System.DateTime.Now));
        }

        public RecipientContext GetContext() {
            return recipientManager;
        }

        public int[] ExecuteBatch() {
            // Packs leftover commands as the last chunk; an empty channel resets and returns a
            // zero-length array without calling the service.
            if(cmds.Count != 0) chunk();
            if(packedUpds.Count == 0) {
                reset();
                return new int[0];
            }

            int[] ret = null;
            RemoteRef refRef = recipientManager._remoteRef();
            try {
                while(packedUpds.Count > 0) {
                    // The oldest chunk is sent first and removed only after its call returns.
                    int[] tmp = TConvert.convertToInt(service.batch(refRef.GetSessionId(), refRef.refId(), (BatchUpdData)packedUpds[0]));
                    packedUpds.RemoveAt(0);
                    if(ret == null) {
                        ret = tmp;
                    } else {
                        // Results are joined in chunk order, e.g. [1,2] from the first chunk and
                        // [3] from the second give [1,2,3].
                        int[] newRet = new int[ret.Length + tmp.Length];
                        Array.Copy(ret, 0, newRet, 0, ret.Length);
                        Array.Copy(tmp, 0, newRet, ret.Length, tmp.Length);
                        ret = newRet;
                    }
                }
                return ret;
            } catch (System.Web.Services.Protocols.SoapException e) {
                refRef.notify(e);
                return null;
            } finally {
                reset();
            }
        }

        /// <summary>
        /// Turns each list into its typed array and clears the lists while keeping recSelected, so
        /// the channel can keep queuing after the chunk is queued.
        /// </summary>
        protected void chunk() {
            BatchUpdData updData = new BatchUpdData();
            updData.cmdData = TConvert.convert(Utils.toIntArray(cmds));
            updData.attrIdData = TConvert.convert(Utils.toIntArray(attrIds));
            updData.stringData = (TString[])stringData.ToArray(typeof(TString));
            updData.booleanData = (TBoolean[])booleanData.ToArray(typeof(TBoolean));
            updData.integerData = (TInteger[])integerData.ToArray(typeof(TInteger));
            updData.doubleData = (TDouble[])doubleData.ToArray(typeof(TDouble));
            updData.dateData = (TDate[])dateData.ToArray(typeof(TDate));
            updData.timeData = (TTime[])timeData.ToArray(typeof(TTime));
            updData.datetimeData = (TDatetime[])datetimeData.ToArray(typeof(TDatetime));
            cmds.Clear(); attrIds.Clear(); stringData.Clear(); booleanData.Clear(); integerData.Clear(); doubleData.Clear(); dateData.Clear(); timeData.Clear(); datetimeData.Clear();
            packedUpds.Add(updData);
        }
        
        /// <summary>
        /// The attribute's data type picks the value list: strings go through TConvert.convert,
        /// other values are cast, so they must already be the matching T type or the cast throws.
        /// The id is added only after the value, so an unsupported type or a failed cast leaves
        /// attrIds and the value lists matched.
        /// </summary>
        protected void addValue(Attr attribute, object value) {
            switch(attribute.GetDataType()) {
                case DataType.STRING:
                    stringData.Add(TConvert.convert((string)value));
                    break;
                case DataType.INTEGER:
                    integerData.Add((TInteger)value);
                    break;
                case DataType.BOOLEAN:
                    booleanData.Add((TBoolean)value);
                    break;
                case DataType.DOUBLE:
                    doubleData.Add((TDouble)value);
                    break;
                case DataType.DATETIME:
                    datetimeData.Add((TDatetime)value);
                    break;
                case DataType.DATE:
                    dateData.Add((TDate)value);
                    break;
                case DataType.TIME:
                    timeData.Add((TTime)value);
                    break;
                default:
                    System.String msg = "illegal attribute type";
                    throw new System.ArgumentException(msg);
            }
            attrIds.Add(attribute.GetId());
        }

        /// <summary>
        /// Empties all queued work and deselects the recipient; runs after every ExecuteBatch,
        /// whether it succeeds or fails.
        /// </summary>
        protected void reset() {
            cmds.Clear(); attrIds.Clear(); stringData.Clear(); booleanData.Clear(); integerData.Clear(); doubleData.Clear(); dateData.Clear(); timeData.Clear(); datetimeData.Clear();
            packedUpds.Clear();
            recSelected = false;
        } 
    }
}
