/*
 * Wraps one action record received from the SOAP service as the public Action API object. Getters
 * read the wire record directly, and each Update method edits it in place while marking its
 * attribute in a change mask. CommitUpdate sends the record and the mask to the service and swaps
 * in the record it returns. Reload replaces the record with a fresh copy fetched by id. Both clear
 * the mask. The static convert methods build wrappers from wire data, all sharing one session
 * context.
 */
namespace Com.Zaltetia.Xpro.ApiImpl.ImplAction {
    internal class ActionImpl : Api.Action.Action, Api.BusinessObject {
        /// <summary>
        /// Length of the change mask. Every ActionAttribute value passed to writeAccess is used as
        /// an index into it, so each must be below 4 or the write throws IndexOutOfRangeException.
        /// </summary>
        private const int MAX_ATTRIBUTES = 4;

        /// <summary>
        /// Session context used to look up the ActionService client by name and to build the call
        /// context sent with every request.
        /// </summary>
        private SessionContext sc;
        /// <summary>
        /// Wire record that getters read and Update methods change in place. CommitUpdate and
        /// Reload replace it with the record the service returns.
        /// </summary>
        protected Apiservice.Action.ActionData data;
        /// <summary>
        /// Null means no pending edits. Otherwise it holds one flag per attribute index set since
        /// the last commit or reload, and it is sent along with the record so the service knows
        /// which fields changed.
        /// </summary>
        protected bool[] changedAttrs;
        /// <summary>
        /// Cache of the converted command list. It is filled on the first GetCommands and dropped
        /// by Reload, so the next read converts the reloaded data.
        /// </summary>
        protected Api.Action.Command[] cmds;

        public ActionImpl(SessionContext scc, Apiservice.Action.ActionData data) {
            sc = scc;
            this.data = data;
        }

        public int GetId() {
            return (data.id);
        }

        public string GetName() {
            return (TConvert.convert(data.name));
        }
        
        public void UpdateName(string name) {
            writeAccess(Api.Action.ActionAttribute.NAME);
            data.name = TConvert.convert(name);
        }

        public int GetListContextId() {
            return (data.listContextId);
        }
        
        public void UpdateListContextId(int listContextId) {
            writeAccess(Api.Action.ActionAttribute.LIST_CONTEXT_ID);
            data.listContextId = listContextId;
        }

        public Api.Action.EventType GetEventType() {
            return ((Api.Action.EventType) data.eventType);
        }

        public void UpdateEventType(Api.Action.EventType eventType) {
            writeAccess(Api.Action.ActionAttribute.EVENT_TYPE);
            data.eventType = ((int) eventType);
        }

        public Api.Action.Command[] GetCommands() {
            if (cmds == null) {
                cmds = CommandImpl.convert(data.cmds);
            }
            return (cmds);
        }

        public void UpdateCommands(Api.Action.Command[] cmds) {
            // Keeps the caller's own array as the cache, so a later GetCommands returns this same
            // instance rather than a conversion of data.cmds.
            this.cmds = cmds;
            writeAccess(Api.Action.ActionAttribute.COMMANDS);
            data.cmds = CommandImpl.convert(cmds);
        }

        public void CommitUpdate() {
            try {
                Apiservice.Action.ActionServiceSoap acs =
                    (Apiservice.Action.ActionServiceSoap) sc.getService("ActionService");
                Apiservice.Action.ActionDataHolder value = acs.update(sc.createCxt(), data,
                                                                      TConvert.convertArray(changedAttrs));
                // A reported error throws before data and the mask are touched, so the edits stay
                // pending and a later CommitUpdate resends them.
                if(value.excDesc != null) {
                    throw new Api.UpdateException(value.excDesc.type, value.excDesc.source, value.excDesc.msg);
                }
                // The returned record replaces the local one and the mask is cleared before the
                // null check. A null result therefore leaves this object holding no data.
                data = value.value;
                changedAttrs = null;
                if(data == null) {
                    throw new Api.DataException("action is deleted");
                }
            } catch(System.Web.Services.Protocols.SoapException exception) {
                sc.notify(exception);
            }
        }

        public void Reload() {
            try {
                Apiservice.Action.ActionServiceSoap sce =
                    (Apiservice.Action.ActionServiceSoap) sc.getService("ActionService");
                // Fetches by the current id and discards any uncommitted edits, together with the
                // mask and the command cache.
                data = sce.get(sc.createCxt(), data.id);
                changedAttrs = null;
                cmds = null;
                if(data == null) {
                    throw new Api.DataException("action is deleted");
                }
            } catch(System.Web.Services.Protocols.SoapException exception) {
                sc.notify(exception);
            }
        }

        protected void writeAccess(Api.Action.ActionAttribute attrIndex) {
            if(changedAttrs == null) {
                changedAttrs = new bool[MAX_ATTRIBUTES];
            }
            // Marks the attribute and leaves earlier flags as they are. Updating NAME and then
            // EVENT_TYPE leaves both indices true until the next commit or reload.
            changedAttrs[(int) attrIndex] = true;
        }

        public static Api.Action.Action convert(SessionContext sc, Apiservice.Action.ActionData data) {
            // A null record gives a null wrapper rather than an empty object.
            if(data == null) {
                return (null);
            }
            return (new ActionImpl(sc, data));
        }

        public static Api.Action.Action[] convert(SessionContext sc, Apiservice.Action.ActionData[] data) {
            // Null and empty input both give an empty array, never null. Null entries stay null at
            // their index, so [a, null, b] gives [wrapper of a, null, wrapper of b] with the same
            // length.
            if(data == null || data.Length == 0) {
                return (new Api.Action.Action[0]);
            }
            Api.Action.Action[] obj = new Api.Action.Action[data.Length];
            for(int i = 0; i < obj.Length; i++) {
                if(data[i] != null) {
                    obj[i] = new ActionImpl(sc, data[i]);
                }
            }
            return (obj);
        }
    }
}
