/*
 * Provides a client for the organization service contract. It exposes the eight service operations
 * in two forms: public Begin/End pairs that forward straight to the channel, and event-based
 * XxxAsync methods. Open and close are also offered in the event-based form. Each XxxAsync call
 * hands ClientBase.InvokeAsync three cached delegates: OnBeginXxx unpacks an object array into
 * typed arguments, OnEndXxx packs the typed result back into an array, and OnXxxCompleted raises
 * the matching event. The channel behind every call is the nested
 * OrganizationServiceClientChannel, which turns each typed call into a named BeginInvoke/EndInvoke
 * on ChannelBase. A Begin call must be finished with the End of the same operation, using the
 * IAsyncResult it returned.
 */
namespace zenlaFen.Xrm.Sdk.Silverlight
{
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Net;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Threading;


    /// <summary>
    /// DebuggerStepThrough makes the debugger step over the members of this class, so stopping
    /// inside one needs a breakpoint placed in it. The class both derives from ClientBase and
    /// implements IOrganizationService itself, so it can be passed wherever the contract interface
    /// is expected.
    /// </summary>
    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class OrganizationServiceClient : ClientBase<IOrganizationService>, IOrganizationService
    {
        /// <summary>
        /// Each operation owns three delegate fields. They start null, are created on first use by
        /// that operation's XxxAsync method and are reused on later calls. The begin delegate
        /// unpacks arguments, the end delegate packs results and the completion callback raises the
        /// event. None of them holds per-call data, because arguments travel in the object array
        /// and the user state.
        /// </summary>
        private BeginOperationDelegate onBeginCreateDelegate;
        private EndOperationDelegate onEndCreateDelegate;
        /// <summary>
        /// The completion callback is a SendOrPostCallback because ClientBase.InvokeAsync posts it
        /// through an AsyncOperation created when the call starts. Handlers therefore run on the
        /// synchronization context that was current when XxxAsync was called, such as a UI thread.
        /// </summary>
        private SendOrPostCallback onCreateCompletedDelegate;
        private BeginOperationDelegate onBeginRetrieveDelegate;
        private EndOperationDelegate onEndRetrieveDelegate;
        private SendOrPostCallback onRetrieveCompletedDelegate;
        private BeginOperationDelegate onBeginUpdateDelegate;
        private EndOperationDelegate onEndUpdateDelegate;
        private SendOrPostCallback onUpdateCompletedDelegate;
        private BeginOperationDelegate onBeginDeleteDelegate;
        private EndOperationDelegate onEndDeleteDelegate;
        private SendOrPostCallback onDeleteCompletedDelegate;
        private BeginOperationDelegate onBeginExecuteDelegate;
        private EndOperationDelegate onEndExecuteDelegate;
        private SendOrPostCallback onExecuteCompletedDelegate;
        private BeginOperationDelegate onBeginAssociateDelegate;
        private EndOperationDelegate onEndAssociateDelegate;
        private SendOrPostCallback onAssociateCompletedDelegate;
        private BeginOperationDelegate onBeginDisassociateDelegate;
        private EndOperationDelegate onEndDisassociateDelegate;
        private SendOrPostCallback onDisassociateCompletedDelegate;
        private BeginOperationDelegate onBeginRetrieveMultipleDelegate;
        private EndOperationDelegate onEndRetrieveMultipleDelegate;
        private SendOrPostCallback onRetrieveMultipleCompletedDelegate;
        /// <summary>
        /// Open and close use the same three-delegate scheme even though they carry no arguments.
        /// Their XxxAsync methods pass a null input array, and their begin delegates never read it.
        /// </summary>
        private BeginOperationDelegate onBeginOpenDelegate;
        private EndOperationDelegate onEndOpenDelegate;
        private SendOrPostCallback onOpenCompletedDelegate;
        private BeginOperationDelegate onBeginCloseDelegate;
        private EndOperationDelegate onEndCloseDelegate;
        private SendOrPostCallback onCloseCompletedDelegate;
        /// <summary>
        /// Backing fields for the ten completion events. Each holds a multicast delegate that
        /// changes only through the synchronized add and remove accessors below and is read by the
        /// matching OnXxxCompleted method. A null field means no handler is attached, and a
        /// completion that arrives then is dropped without notice.
        /// </summary>
        private EventHandler<CreateCompletedEventArgs> CreateCompletedEvent;
        private EventHandler<RetrieveCompletedEventArgs> RetrieveCompletedEvent;
        /// <summary>
        /// Update, Delete, Associate, Disassociate, Open and Close produce no value, so their
        /// events use plain AsyncCompletedEventArgs and never look at a results array.
        /// </summary>
        private EventHandler<AsyncCompletedEventArgs> UpdateCompletedEvent;
        private EventHandler<AsyncCompletedEventArgs> DeleteCompletedEvent;
        private EventHandler<ExecuteCompletedEventArgs> ExecuteCompletedEvent;
        private EventHandler<AsyncCompletedEventArgs> AssociateCompletedEvent;
        private EventHandler<AsyncCompletedEventArgs> DisassociateCompletedEvent;
        private EventHandler<RetrieveMultipleCompletedEventArgs> RetrieveMultipleCompletedEvent;
        private EventHandler<AsyncCompletedEventArgs> OpenCompletedEvent;
        private EventHandler<AsyncCompletedEventArgs> CloseCompletedEvent;

        /// <summary>
        /// Create alias for Orgnanization Service
        /// </summary>
        public OrganizationServiceClient()
        {
        }

        /// <summary>
        /// Create alias for Orgnanization Service.
        /// </summary>
        /// <param name="endpointConfigurationName">an endpoint to communicate within service.</param>
        public OrganizationServiceClient(string endpointConfigurationName) :
            base(endpointConfigurationName)
        {
        }


        /// <summary>
        /// Create alias for Orgnanization Service.
        /// </summary>
        /// <param name="endpointConfigurationName">an endpoint to communicate within service.</param>
        /// <param name="remoteAddress">Called service address.</param>
        public OrganizationServiceClient(string endpointConfigurationName, string remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// Create alias for Orgnanization Service.
        /// </summary>
        /// <param name="endpointConfigurationName">an endpoint to communicate within service.</param>
        /// <param name="remoteAddress">Called service address.</param>
        public OrganizationServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// Create alias for Orgnanization Service.
        /// </summary>
        /// <param name="binding">Binding type for communication within service.</param>
        /// <param name="remoteAddress">Called service address.</param>
        public OrganizationServiceClient(Binding binding, EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// Cookie container of the underlying HTTP channel.
        /// </summary>
        /// <value>HttpCookieManager</value>
        public CookieContainer CookieContainer
        {
            // Looks the cookie manager up on the inner channel on every access instead of caching
            // it. The property is only found when the binding stack supplies an
            // IHttpCookieContainerManager.
            get
            {
                IHttpCookieContainerManager property = this.InnerChannel.GetProperty<IHttpCookieContainerManager>();
                if (property != null)
                {
                    return property.CookieContainer;
                }
                // Null here means the binding offers no cookie manager, not that the container is
                // empty. Callers must check for null before adding cookies to the result.
                return null;
            }
            // Unlike the getter, the setter does not quietly ignore a binding without a cookie
            // manager. It throws, so a caller cannot believe cookies were attached when they would
            // never be sent. A null value is handed to the manager as it is.
            set
            {
                IHttpCookieContainerManager property = this.InnerChannel.GetProperty<IHttpCookieContainerManager>();
                if (property != null)
                {
                    property.CookieContainer = value;
                }
                else
                {
                    // InvalidOperationException is thrown before anything is changed, so the
                    // channel keeps whatever cookie state it had.
                    throw new InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpCookieContainerBindingElement.");
                }
            }
        }

        /// <summary>
        /// Create completed event.
        /// </summary>
        public event EventHandler<CreateCompletedEventArgs> CreateCompleted
        {
            // Synchronized locks this client instance for the whole accessor. Without it, two
            // threads could both read the old delegate and one subscription could be lost.
            // Delegate.Combine with a null value returns the existing list unchanged.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.CreateCompletedEvent = (EventHandler<CreateCompletedEventArgs>)System.Delegate.Combine(this.CreateCompletedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Delegate.Remove drops the last matching occurrence of value. Removing a handler
                // that was never added leaves the list as it was, and removing the only handler
                // sets the field back to null, which turns off raising.
                this.CreateCompletedEvent = (EventHandler<CreateCompletedEventArgs>)System.Delegate.Remove(this.CreateCompletedEvent, value);
            }
        }

        /// <summary>
        /// retrieve completed event.
        /// </summary>
        public event EventHandler<RetrieveCompletedEventArgs> RetrieveCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Retrieve handlers receive RetrieveCompletedEventArgs, which is built from the
                // one-element array produced by OnEndRetrieve.
                this.RetrieveCompletedEvent = (EventHandler<RetrieveCompletedEventArgs>)System.Delegate.Combine(this.RetrieveCompletedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.RetrieveCompletedEvent = (EventHandler<RetrieveCompletedEventArgs>)System.Delegate.Remove(this.RetrieveCompletedEvent, value);
            }
        }

        /// <summary>
        /// Update completed event.
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> UpdateCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Update handlers only learn success or failure through Error, along with
                // cancellation and the user state. There is no result to read.
                this.UpdateCompletedEvent = (EventHandler<AsyncCompletedEventArgs>)System.Delegate.Combine(this.UpdateCompletedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.UpdateCompletedEvent = (EventHandler<AsyncCompletedEventArgs>)System.Delegate.Remove(this.UpdateCompletedEvent, value);
            }
        }

        /// <summary>
        /// Delete completed event.
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> DeleteCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Delete completes like Update: an Error value of null means the service accepted
                // the delete.
                this.DeleteCompletedEvent = (EventHandler<AsyncCompletedEventArgs>)System.Delegate.Combine(this.DeleteCompletedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.DeleteCompletedEvent = (EventHandler<AsyncCompletedEventArgs>)System.Delegate.Remove(this.DeleteCompletedEvent, value);
            }
        }

        /// <summary>
        /// Execute completed event.
        /// </summary>
        public event EventHandler<ExecuteCompletedEventArgs> ExecuteCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Execute handlers receive ExecuteCompletedEventArgs, which is built from the
                // one-element array holding the OrganizationResponse.
                this.ExecuteCompletedEvent = (EventHandler<ExecuteCompletedEventArgs>)System.Delegate.Combine(this.ExecuteCompletedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.ExecuteCompletedEvent = (EventHandler<ExecuteCompletedEventArgs>)System.Delegate.Remove(this.ExecuteCompletedEvent, value);
            }
        }

        /// <summary>
        /// Associate completed event.
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> AssociateCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Associate and Disassociate complete with only error, cancellation and user
                // state, in the same way as Update.
                this.AssociateCompletedEvent = (EventHandler<AsyncCompletedEventArgs>)System.Delegate.Combine(this.AssociateCompletedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.AssociateCompletedEvent = (EventHandler<AsyncCompletedEventArgs>)System.Delegate.Remove(this.AssociateCompletedEvent, value);
            }
        }

        /// <summary>
        /// Disassociate completed event.
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> DisassociateCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.DisassociateCompletedEvent = (EventHandler<AsyncCompletedEventArgs>)System.Delegate.Combine(this.DisassociateCompletedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.DisassociateCompletedEvent = (EventHandler<AsyncCompletedEventArgs>)System.Delegate.Remove(this.DisassociateCompletedEvent, value);
            }
        }

        /// <summary>
        /// RetrieveMultiple completed event.
        /// </summary>
        public event EventHandler<RetrieveMultipleCompletedEventArgs> RetrieveMultipleCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // RetrieveMultiple handlers receive RetrieveMultipleCompletedEventArgs, which is
                // built from the one-element array holding the EntityCollection.
                this.RetrieveMultipleCompletedEvent = (EventHandler<RetrieveMultipleCompletedEventArgs>)System.Delegate.Combine(this.RetrieveMultipleCompletedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.RetrieveMultipleCompletedEvent = (EventHandler<RetrieveMultipleCompletedEventArgs>)System.Delegate.Remove(this.RetrieveMultipleCompletedEvent, value);
            }
        }

        /// <summary>
        /// Open completed event.
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> OpenCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Attach this handler before calling OpenAsync. A completion that finds the field
                // null raises nothing, so a failed open would go unseen.
                this.OpenCompletedEvent = (EventHandler<AsyncCompletedEventArgs>)System.Delegate.Combine(this.OpenCompletedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.OpenCompletedEvent = (EventHandler<AsyncCompletedEventArgs>)System.Delegate.Remove(this.OpenCompletedEvent, value);
            }
        }

        /// <summary>
        /// Close completed event.
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> CloseCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // The same rule applies to closing: a handler attached after the close completes
                // never hears about it.
                this.CloseCompletedEvent = (EventHandler<AsyncCompletedEventArgs>)System.Delegate.Combine(this.CloseCompletedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.CloseCompletedEvent = (EventHandler<AsyncCompletedEventArgs>)System.Delegate.Remove(this.CloseCompletedEvent, value);
            }
        }

        /// <summary>
        /// EditorBrowsable Advanced hides this member from default completion lists in editors that
        /// honour the attribute. The callback runs on the thread that completes the channel
        /// operation. Unlike CreateAsync, nothing is posted back to the caller's context.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginCreate(Entity entity, AsyncCallback callback, object asyncState)
        {
            // RuntimeHelpers.GetObjectValue returns reference types unchanged and returns a copy
            // of a boxed value type, so a boxed struct used as state is not shared with the
            // caller. The same call is used on every state and user-state argument in this class.
            return base.Channel.BeginCreate(entity, callback, RuntimeHelpers.GetObjectValue(asyncState));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Guid EndCreate(IAsyncResult result)
        {
            // Must receive the IAsyncResult returned by BeginCreate on this client. Errors from
            // the call are thrown from this End call, not passed to the callback.
            return base.Channel.EndCreate(result);
        }

        /// <summary>
        /// Adapter used by InvokeAsync. inValues is the array built in CreateAsync, so slot 0 holds
        /// the entity. callback and asyncState belong to InvokeAsync and must be forwarded
        /// unchanged, because InvokeAsync relies on them to call OnEndCreate and post the
        /// completion afterwards.
        /// </summary>
        private IAsyncResult OnBeginCreate(object[] inValues, AsyncCallback callback, object asyncState)
        {
            // A direct cast: a null slot passes through as a null entity, and any other type
            // throws InvalidCastException.
            Entity entity = (Entity)inValues[0];
            return this.BeginCreate(entity, callback, RuntimeHelpers.GetObjectValue(asyncState));
        }

        /// <summary>
        /// Packs the Guid into a one-element array because InvokeAsync carries results as object[].
        /// CreateCompletedEventArgs receives this same array, so position 0 must stay the Guid. If
        /// EndCreate throws, InvokeAsync catches the exception and reports it through the event's
        /// Error instead of a result.
        /// </summary>
        private object[] OnEndCreate(IAsyncResult result)
        {
            Guid guid = this.EndCreate(result);
            object[] objArray = new object[1];
            objArray[0] = guid;
            return objArray;
        }

        /// <summary>
        /// Runs as the posted completion callback. state is the InvokeAsyncCompletedEventArgs that
        /// InvokeAsync built, carrying Results, Error, Cancelled and UserState.
        /// </summary>
        private void OnCreateCompleted(object state)
        {
            // The outer test skips the cast when nobody listens. The handler is then copied to a
            // local and tested again, so a handler removed on another thread between the test and
            // the call cannot lead to invoking null.
            if (this.CreateCompletedEvent != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                EventHandler<CreateCompletedEventArgs> createCompletedEvent = this.CreateCompletedEvent;
                if (createCompletedEvent != null)
                {
                    // The cast to object[] matches what OnEndCreate returns. The user state given
                    // to CreateAsync comes back here unchanged, which is how overlapping calls can
                    // be told apart.
                    createCompletedEvent(this, new CreateCompletedEventArgs((object[])e.Results, e.Error, e.Cancelled, RuntimeHelpers.GetObjectValue(e.UserState)));
                }
            }
        }

        /// <summary>
        /// Passes a null user state, so handlers cannot tell overlapping Create calls made through
        /// this overload apart.
        /// </summary>
        public void CreateAsync(Entity entity)
        {
            this.CreateAsync(entity, null);
        }

        /// <summary>
        /// First creates any missing delegates, then starts the call. InvokeAsync calls
        /// OnBeginCreate with the one-element array, calls OnEndCreate when the channel completes,
        /// and then posts OnCreateCompleted with the packed result or the caught error.
        /// </summary>
        public void CreateAsync(Entity entity, object userState)
        {
            // Lazy creation keeps one delegate instance per role for this client, and a second
            // CreateAsync call reuses them.
            if (this.onBeginCreateDelegate == null)
            {
                this.onBeginCreateDelegate = new BeginOperationDelegate(this.OnBeginCreate);
            }
            if (this.onEndCreateDelegate == null)
            {
                this.onEndCreateDelegate = new EndOperationDelegate(this.OnEndCreate);
            }
            if (this.onCreateCompletedDelegate == null)
            {
                this.onCreateCompletedDelegate = new SendOrPostCallback(this.OnCreateCompleted);
            }
            // The array written here fixes the slot layout that OnBeginCreate reads: slot 0 is the
            // entity.
            base.InvokeAsync(this.onBeginCreateDelegate, new object[] { entity }, this.onEndCreateDelegate, this.onCreateCompletedDelegate, RuntimeHelpers.GetObjectValue(userState));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginRetrieve(string entityName, Guid id, ColumnSet columnSet, AsyncCallback callback, object asyncState)
        {
            // Forwards to the nested channel, which sends the name, id and column set to the
            // service in that order.
            return base.Channel.BeginRetrieve(entityName, id, columnSet, callback, RuntimeHelpers.GetObjectValue(asyncState));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Entity EndRetrieve(IAsyncResult result)
        {
            // Returns the entity cast from the reply. A null reply comes back as null rather than
            // throwing.
            return base.Channel.EndRetrieve(result);
        }

        /// <summary>
        /// Reads the three slots in the order RetrieveAsync wrote them: name, id, column set.
        /// Changing the order on either side breaks the other.
        /// </summary>
        private IAsyncResult OnBeginRetrieve(object[] inValues, AsyncCallback callback, object asyncState)
        {
            // Conversions.ToString from the Visual Basic runtime converts the slot to a string
            // instead of casting it.
            string entityName = Conversions.ToString(inValues[0]);
            object objA = inValues[1];
            // Unboxing null to Guid would throw NullReferenceException, so a null slot becomes
            // default(Guid) instead.
            Guid id = ((objA == null) ? new Guid() : ((Guid)objA));
            // The column set is cast directly, so a null column set is passed on to the channel
            // unchanged.
            ColumnSet columnSet = (ColumnSet)inValues[2];
            return this.BeginRetrieve(entityName, id, columnSet, callback, RuntimeHelpers.GetObjectValue(asyncState));
        }

        /// <summary>
        /// Wraps the entity in a one-element array for RetrieveCompletedEventArgs. The entity may
        /// be null if the reply carried none.
        /// </summary>
        private object[] OnEndRetrieve(IAsyncResult result)
        {
            Entity entity = this.EndRetrieve(result);
            object[] objArray = new object[1];
            objArray[0] = entity;
            return objArray;
        }

        private void OnRetrieveCompleted(object state)
        {
            // Same test-copy-test pattern as OnCreateCompleted, so a handler removed concurrently
            // cannot cause a null invocation.
            if (this.RetrieveCompletedEvent != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                EventHandler<RetrieveCompletedEventArgs> retrieveCompletedEvent = this.RetrieveCompletedEvent;
                if (retrieveCompletedEvent != null)
                {
                    // Results is cast to object[] to match OnEndRetrieve's output.
                    retrieveCompletedEvent(this, new RetrieveCompletedEventArgs((object[])e.Results, e.Error, e.Cancelled, RuntimeHelpers.GetObjectValue(e.UserState)));
                }
            }
        }

        public void RetrieveAsync(string entityName, Guid id, ColumnSet columnSet)
        {
            this.RetrieveAsync(entityName, id, columnSet, null);
        }

        /// <summary>
        /// The Guid is boxed into the argument array here and unboxed again in OnBeginRetrieve.
        /// </summary>
        public void RetrieveAsync(string entityName, Guid id, ColumnSet columnSet, object userState)
        {
            if (this.onBeginRetrieveDelegate == null)
            {
                this.onBeginRetrieveDelegate = new BeginOperationDelegate(this.OnBeginRetrieve);
            }
            if (this.onEndRetrieveDelegate == null)
            {
                this.onEndRetrieveDelegate = new EndOperationDelegate(this.OnEndRetrieve);
            }
            if (this.onRetrieveCompletedDelegate == null)
            {
                this.onRetrieveCompletedDelegate = new SendOrPostCallback(this.OnRetrieveCompleted);
            }
            // Slot order for OnBeginRetrieve: 0 name, 1 id, 2 column set.
            base.InvokeAsync(this.onBeginRetrieveDelegate, new object[] { entityName, id, columnSet }, this.onEndRetrieveDelegate, this.onRetrieveCompletedDelegate, RuntimeHelpers.GetObjectValue(userState));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginUpdate(Entity entity, AsyncCallback callback, object asyncState)
        {
            // Forwards the entity to the channel's Update operation. The completion carries no
            // value.
            return base.Channel.BeginUpdate(entity, callback, RuntimeHelpers.GetObjectValue(asyncState));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void EndUpdate(IAsyncResult result)
        {
            // Even without a result, this must be called to finish the operation and to have any
            // error from the update thrown.
            base.Channel.EndUpdate(result);
        }

        private IAsyncResult OnBeginUpdate(object[] inValues, AsyncCallback callback, object asyncState)
        {
            Entity entity = (Entity)inValues[0];
            return this.BeginUpdate(entity, callback, RuntimeHelpers.GetObjectValue(asyncState));
        }

        /// <summary>
        /// Returns null because there is no result. OnUpdateCompleted never reads Results, so null
        /// is enough for it.
        /// </summary>
        private object[] OnEndUpdate(IAsyncResult result)
        {
            this.EndUpdate(result);
            return null;
        }

        private void OnUpdateCompleted(object state)
        {
            if (this.UpdateCompletedEvent != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                EventHandler<AsyncCompletedEventArgs> updateCompletedEvent = this.UpdateCompletedEvent;
                if (updateCompletedEvent != null)
                {
                    // Only error, cancellation and user state are passed on. A successful update
                    // shows as Error being null.
                    updateCompletedEvent(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, RuntimeHelpers.GetObjectValue(e.UserState)));
                }
            }
        }

        public void UpdateAsync(Entity entity)
        {
            this.UpdateAsync(entity, null);
        }

        /// <summary>
        /// Follows the same lazy-delegate and InvokeAsync sequence as CreateAsync, with the entity
        /// in slot 0.
        /// </summary>
        public void UpdateAsync(Entity entity, object userState)
        {
            if (this.onBeginUpdateDelegate == null)
            {
                this.onBeginUpdateDelegate = new BeginOperationDelegate(this.OnBeginUpdate);
            }
            if (this.onEndUpdateDelegate == null)
            {
                this.onEndUpdateDelegate = new EndOperationDelegate(this.OnEndUpdate);
            }
            if (this.onUpdateCompletedDelegate == null)
            {
                this.onUpdateCompletedDelegate = new SendOrPostCallback(this.OnUpdateCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateDelegate, new object[] { entity }, this.onEndUpdateDelegate, this.onUpdateCompletedDelegate, RuntimeHelpers.GetObjectValue(userState));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginDelete(string entityName, Guid id, AsyncCallback callback, object asyncState)
        {
            // Sends the name and id to the channel's Delete operation.
            return base.Channel.BeginDelete(entityName, id, callback, RuntimeHelpers.GetObjectValue(asyncState));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void EndDelete(IAsyncResult result)
        {
            // Throws any error from the delete. There is nothing to return.
            base.Channel.EndDelete(result);
        }

        /// <summary>
        /// Reads the slots that DeleteAsync wrote: 0 name, 1 id.
        /// </summary>
        private IAsyncResult OnBeginDelete(object[] inValues, AsyncCallback callback, object asyncState)
        {
            string entityName = Conversions.ToString(inValues[0]);
            object objA = inValues[1];
            // A null id slot becomes default(Guid) rather than throwing on unboxing, as in
            // OnBeginRetrieve.
            return this.BeginDelete(entityName, objA == null ? new Guid() : ((Guid)objA), callback, RuntimeHelpers.GetObjectValue(asyncState));
        }

        private object[] OnEndDelete(IAsyncResult result)
        {
            // The delete has no result, so null goes back to InvokeAsync after EndDelete has
            // finished the call or thrown.
            this.EndDelete(result);
            return null;
        }

        private void OnDeleteCompleted(object state)
        {
            if (this.DeleteCompletedEvent != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                EventHandler<AsyncCompletedEventArgs> deleteCompletedEvent = this.DeleteCompletedEvent;
                if (deleteCompletedEvent != null)
                {
                    // Only error, cancellation and user state are passed on for a delete.
                    deleteCompletedEvent(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, RuntimeHelpers.GetObjectValue(e.UserState)));
                }
            }
        }

        public void DeleteAsync(string entityName, Guid id)
        {
            this.DeleteAsync(entityName, id, null);
        }

        public void DeleteAsync(string entityName, Guid id, object userState)
        {
            if (this.onBeginDeleteDelegate == null)
            {
                this.onBeginDeleteDelegate = new BeginOperationDelegate(this.OnBeginDelete);
            }
            if (this.onEndDeleteDelegate == null)
            {
                this.onEndDeleteDelegate = new EndOperationDelegate(this.OnEndDelete);
            }
            if (this.onDeleteCompletedDelegate == null)
            {
                this.onDeleteCompletedDelegate = new SendOrPostCallback(this.OnDeleteCompleted);
            }
            // Slot order for OnBeginDelete: 0 name, 1 id.
            base.InvokeAsync(this.onBeginDeleteDelegate, new object[] { entityName, id }, this.onEndDeleteDelegate, this.onDeleteCompletedDelegate, RuntimeHelpers.GetObjectValue(userState));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginExecute(OrganizationRequest request, AsyncCallback callback, object asyncState)
        {
            // Execute takes any OrganizationRequest and sends it as the single argument of the
            // Execute operation.
            return base.Channel.BeginExecute(request, callback, RuntimeHelpers.GetObjectValue(asyncState));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public OrganizationResponse EndExecute(IAsyncResult result)
        {
            // Returns the reply typed only as the base OrganizationResponse. Nothing in this class
            // narrows it.
            return base.Channel.EndExecute(result);
        }

        private IAsyncResult OnBeginExecute(object[] inValues, AsyncCallback callback, object asyncState)
        {
            // Slot 0 holds the request that ExecuteAsync stored, and it is cast directly.
            OrganizationRequest request = (OrganizationRequest)inValues[0];
            return this.BeginExecute(request, callback, RuntimeHelpers.GetObjectValue(asyncState));
        }

        private object[] OnEndExecute(IAsyncResult result)
        {
            // Wraps the response in a one-element array that ExecuteCompletedEventArgs receives.
            // An exception from EndExecute becomes the event's Error instead.
            OrganizationResponse response = this.EndExecute(result);
            object[] objArray = new object[1];
            objArray[0] = response;
            return objArray;
        }

        private void OnExecuteCompleted(object state)
        {
            if (this.ExecuteCompletedEvent != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                EventHandler<ExecuteCompletedEventArgs> executeCompletedEvent = this.ExecuteCompletedEvent;
                if (executeCompletedEvent != null)
                {
                    // Results is cast to object[] to match OnEndExecute's output.
                    executeCompletedEvent(this, new ExecuteCompletedEventArgs((object[])e.Results, e.Error, e.Cancelled, RuntimeHelpers.GetObjectValue(e.UserState)));
                }
            }
        }

        public void ExecuteAsync(OrganizationRequest request)
        {
            this.ExecuteAsync(request, null);
        }

        public void ExecuteAsync(OrganizationRequest request, object userState)
        {
            if (this.onBeginExecuteDelegate == null)
            {
                this.onBeginExecuteDelegate = new BeginOperationDelegate(this.OnBeginExecute);
            }
            if (this.onEndExecuteDelegate == null)
            {
                this.onEndExecuteDelegate = new EndOperationDelegate(this.OnEndExecute);
            }
            if (this.onExecuteCompletedDelegate == null)
            {
                this.onExecuteCompletedDelegate = new SendOrPostCallback(this.OnExecuteCompleted);
            }
            // Slot 0 holds the request, matching OnBeginExecute.
            base.InvokeAsync(this.onBeginExecuteDelegate, new object[] { request }, this.onEndExecuteDelegate, this.onExecuteCompletedDelegate, RuntimeHelpers.GetObjectValue(userState));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginAssociate(string entityName, Guid entityId, Relationship relationship, EntityReferenceCollection relatedEntities, AsyncCallback callback, object asyncState)
        {
            // Forwards the four arguments to the channel's Associate operation in contract order.
            return base.Channel.BeginAssociate(entityName, entityId, relationship, relatedEntities, callback, RuntimeHelpers.GetObjectValue(asyncState));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void EndAssociate(IAsyncResult result)
        {
            // Throws any error from the association. There is no result.
            base.Channel.EndAssociate(result);
        }

        /// <summary>
        /// Reads four slots in the order AssociateAsync wrote them: name, id, relationship, related
        /// entities.
        /// </summary>
        private IAsyncResult OnBeginAssociate(object[] inValues, AsyncCallback callback, object asyncState)
        {
            string entityName = Conversions.ToString(inValues[0]);
            object objA = inValues[1];
            // A null id slot becomes default(Guid), the same rule as in OnBeginRetrieve.
            Guid entityId = (objA == null) ? new Guid() : ((Guid)objA);
            Relationship relationship = (Relationship)inValues[2];
            // The relationship and the collection are cast directly, so nulls reach the channel
            // unchanged.
            EntityReferenceCollection relatedEntities = (EntityReferenceCollection)inValues[3];
            return this.BeginAssociate(entityName, entityId, relationship, relatedEntities, callback, RuntimeHelpers.GetObjectValue(asyncState));
        }

        private object[] OnEndAssociate(IAsyncResult result)
        {
            // Returns null after finishing the call, because OnAssociateCompleted ignores Results.
            this.EndAssociate(result);
            return null;
        }

        private void OnAssociateCompleted(object state)
        {
            if (this.AssociateCompletedEvent != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                EventHandler<AsyncCompletedEventArgs> associateCompletedEvent = this.AssociateCompletedEvent;
                if (associateCompletedEvent != null)
                {
                    associateCompletedEvent(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, RuntimeHelpers.GetObjectValue(e.UserState)));
                }
            }
        }

        public void AssociateAsync(string entityName, Guid entityId, Relationship relationship, EntityReferenceCollection relatedEntities)
        {
            this.AssociateAsync(entityName, entityId, relationship, relatedEntities, null);
        }

        public void AssociateAsync(string entityName, Guid entityId, Relationship relationship, EntityReferenceCollection relatedEntities, object userState)
        {
            if (this.onBeginAssociateDelegate == null)
            {
                this.onBeginAssociateDelegate = new BeginOperationDelegate(this.OnBeginAssociate);
            }
            if (this.onEndAssociateDelegate == null)
            {
                this.onEndAssociateDelegate = new EndOperationDelegate(this.OnEndAssociate);
            }
            if (this.onAssociateCompletedDelegate == null)
            {
                this.onAssociateCompletedDelegate = new SendOrPostCallback(this.OnAssociateCompleted);
            }
            // The array layout must stay in step with OnBeginAssociate's slot indices 0 to 3.
            base.InvokeAsync(this.onBeginAssociateDelegate, new object[] { entityName, entityId, relationship, relatedEntities }, this.onEndAssociateDelegate, this.onAssociateCompletedDelegate, RuntimeHelpers.GetObjectValue(userState));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginDisassociate(string entityName, Guid entityId, Relationship relationship, EntityReferenceCollection relatedEntities, AsyncCallback callback, object asyncState)
        {
            // Same four arguments as BeginAssociate, but sent to the Disassociate operation.
            return base.Channel.BeginDisassociate(entityName, entityId, relationship, relatedEntities, callback, RuntimeHelpers.GetObjectValue(asyncState));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void EndDisassociate(IAsyncResult result)
        {
            base.Channel.EndDisassociate(result);
        }

        /// <summary>
        /// Uses the same slot layout as OnBeginAssociate; only the channel method called differs.
        /// </summary>
        private IAsyncResult OnBeginDisassociate(object[] inValues, AsyncCallback callback, object asyncState)
        {
            string entityName = Conversions.ToString(inValues[0]);
            object objA = inValues[1];
            Guid entityId = (objA == null) ? new Guid() : ((Guid)objA);
            Relationship relationship = (Relationship)inValues[2];
            EntityReferenceCollection relatedEntities = (EntityReferenceCollection)inValues[3];
            return this.BeginDisassociate(entityName, entityId, relationship, relatedEntities, callback, RuntimeHelpers.GetObjectValue(asyncState));
        }

        private object[] OnEndDisassociate(IAsyncResult result)
        {
            // Finishes the call, or throws for InvokeAsync to catch, and returns null because
            // there is no result.
            this.EndDisassociate(result);
            return null;
        }

        private void OnDisassociateCompleted(object state)
        {
            if (this.DisassociateCompletedEvent != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                EventHandler<AsyncCompletedEventArgs> disassociateCompletedEvent = this.DisassociateCompletedEvent;
                if (disassociateCompletedEvent != null)
                {
                    disassociateCompletedEvent(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, RuntimeHelpers.GetObjectValue(e.UserState)));
                }
            }
        }

        public void DisassociateAsync(string entityName, Guid entityId, Relationship relationship, EntityReferenceCollection relatedEntities)
        {
            this.DisassociateAsync(entityName, entityId, relationship, relatedEntities, null);
        }

        public void DisassociateAsync(string entityName, Guid entityId, Relationship relationship, EntityReferenceCollection relatedEntities, object userState)
        {
            if (this.onBeginDisassociateDelegate == null)
            {
                this.onBeginDisassociateDelegate = new BeginOperationDelegate(this.OnBeginDisassociate);
            }
            if (this.onEndDisassociateDelegate == null)
            {
                this.onEndDisassociateDelegate = new EndOperationDelegate(this.OnEndDisassociate);
            }
            if (this.onDisassociateCompletedDelegate == null)
            {
                this.onDisassociateCompletedDelegate = new SendOrPostCallback(this.OnDisassociateCompleted);
            }
            // The slot order must match OnBeginDisassociate: name, id, relationship, related
            // entities.
            base.InvokeAsync(this.onBeginDisassociateDelegate, new object[] { entityName, entityId, relationship, relatedEntities }, this.onEndDisassociateDelegate, this.onDisassociateCompletedDelegate, RuntimeHelpers.GetObjectValue(userState));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginRetrieveMultiple(QueryBase query, AsyncCallback callback, object asyncState)
        {
            // Sends the query as the single argument of the RetrieveMultiple operation.
            return base.Channel.BeginRetrieveMultiple(query, callback, RuntimeHelpers.GetObjectValue(asyncState));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public EntityCollection EndRetrieveMultiple(IAsyncResult result)
        {
            // Returns the collection cast from the reply. A null reply gives a null collection.
            return base.Channel.EndRetrieveMultiple(result);
        }

        private IAsyncResult OnBeginRetrieveMultiple(object[] inValues, AsyncCallback callback, object asyncState)
        {
            // Slot 0 holds the query stored by RetrieveMultipleAsync, and it is cast directly.
            QueryBase query = (QueryBase)inValues[0];
            return this.BeginRetrieveMultiple(query, callback, RuntimeHelpers.GetObjectValue(asyncState));
        }

        private object[] OnEndRetrieveMultiple(IAsyncResult result)
        {
            // Wraps the collection in a one-element array that RetrieveMultipleCompletedEventArgs
            // receives.
            EntityCollection coll = this.EndRetrieveMultiple(result);
            object[] objArray = new object[1];
            objArray[0] = coll;
            return objArray;
        }

        private void OnRetrieveMultipleCompleted(object state)
        {
            if (this.RetrieveMultipleCompletedEvent != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                EventHandler<RetrieveMultipleCompletedEventArgs> retrieveMultipleCompletedEvent = this.RetrieveMultipleCompletedEvent;
                if (retrieveMultipleCompletedEvent != null)
                {
                    // Results is cast to object[] to match OnEndRetrieveMultiple's output.
                    retrieveMultipleCompletedEvent(this, new RetrieveMultipleCompletedEventArgs((object[])e.Results, e.Error, e.Cancelled, RuntimeHelpers.GetObjectValue(e.UserState)));
                }
            }
        }

        public void RetrieveMultipleAsync(QueryBase query)
        {
            this.RetrieveMultipleAsync(query, null);
        }

        public void RetrieveMultipleAsync(QueryBase query, object userState)
        {
            if (this.onBeginRetrieveMultipleDelegate == null)
            {
                this.onBeginRetrieveMultipleDelegate = new BeginOperationDelegate(this.OnBeginRetrieveMultiple);
            }
            if (this.onEndRetrieveMultipleDelegate == null)
            {
                this.onEndRetrieveMultipleDelegate = new EndOperationDelegate(this.OnEndRetrieveMultiple);
            }
            if (this.onRetrieveMultipleCompletedDelegate == null)
            {
                this.onRetrieveMultipleCompletedDelegate = new SendOrPostCallback(this.OnRetrieveMultipleCompleted);
            }
            // Slot 0 holds the query, matching OnBeginRetrieveMultiple.
            base.InvokeAsync(this.onBeginRetrieveMultipleDelegate, new object[] { query }, this.onEndRetrieveMultipleDelegate, this.onRetrieveMultipleCompletedDelegate, RuntimeHelpers.GetObjectValue(userState));
        }

        /// <summary>
        /// Calls BeginOpen through the ICommunicationObject interface because ClientBase implements
        /// it explicitly. This opens the client itself rather than calling a service operation.
        /// </summary>
        private IAsyncResult OnBeginOpen(object[] inValues, AsyncCallback callback, object asyncState)
        {
            return ((ICommunicationObject)this).BeginOpen(callback, RuntimeHelpers.GetObjectValue(asyncState));
        }

        /// <summary>
        /// EndOpen throws if opening failed. InvokeAsync catches that exception and reports it
        /// through OpenCompleted's Error.
        /// </summary>
        private object[] OnEndOpen(IAsyncResult result)
        {
            ((ICommunicationObject)this).EndOpen(result);
            return null;
        }

        private void OnOpenCompleted(object state)
        {
            if (this.OpenCompletedEvent != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                EventHandler<AsyncCompletedEventArgs> openCompletedEvent = this.OpenCompletedEvent;
                if (openCompletedEvent != null)
                {
                    // Only error, cancellation and user state are reported. A successful open
                    // shows as Error being null.
                    openCompletedEvent(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, RuntimeHelpers.GetObjectValue(e.UserState)));
                }
            }
        }

        public void OpenAsync()
        {
            this.OpenAsync(null);
        }

        public void OpenAsync(object userState)
        {
            if (this.onBeginOpenDelegate == null)
            {
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if (this.onEndOpenDelegate == null)
            {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
            }
            if (this.onOpenCompletedDelegate == null)
            {
                this.onOpenCompletedDelegate = new SendOrPostCallback(this.OnOpenCompleted);
            }
            // The null input array matches OnBeginOpen, which never reads it.
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, RuntimeHelpers.GetObjectValue(userState));
        }

        private IAsyncResult OnBeginClose(object[] inValues, AsyncCallback callback, object asyncState)
        {
            // Closes the client through the explicit ICommunicationObject implementation in the
            // same way as opening.
            return ((ICommunicationObject)this).BeginClose(callback, RuntimeHelpers.GetObjectValue(asyncState));
        }

        private object[] OnEndClose(IAsyncResult result)
        {
            ((ICommunicationObject)this).EndClose(result);
            return null;
        }

        private void OnCloseCompleted(object state)
        {
            if (this.CloseCompletedEvent != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                EventHandler<AsyncCompletedEventArgs> closeCompletedEvent = this.CloseCompletedEvent;
                if (closeCompletedEvent != null)
                {
                    closeCompletedEvent(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, RuntimeHelpers.GetObjectValue(e.UserState)));
                }
            }
        }

        public void CloseAsync()
        {
            this.CloseAsync(null);
        }

        public void CloseAsync(object userState)
        {
            if (this.onBeginCloseDelegate == null)
            {
                this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if (this.onEndCloseDelegate == null)
            {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if (this.onCloseCompletedDelegate == null)
            {
                this.onCloseCompletedDelegate = new SendOrPostCallback(this.OnCloseCompleted);
            }
            // The null input array matches OnBeginClose, which never reads it.
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, RuntimeHelpers.GetObjectValue(userState));
        }

        /// <summary>
        /// ClientBase calls this when it needs a channel. Returning the nested class means every
        /// base.Channel call in this file goes through its named BeginInvoke/EndInvoke instead of
        /// the default factory channel.
        /// </summary>
        protected override IOrganizationService CreateChannel()
        {
            return new OrganizationServiceClientChannel(this);
        }

        /// <summary>
        /// Typed facade over ChannelBase. Each Begin method copies its arguments into an object
        /// array in the contract's parameter order and calls BeginInvoke with the operation name.
        /// Each End method calls EndInvoke with an empty out-argument array and converts the return
        /// value. ChannelBase uses the name string to find the operation, so the strings must match
        /// the contract's operation names exactly.
        /// </summary>
        private class OrganizationServiceClientChannel : ChannelBase<IOrganizationService>, IOrganizationService
        {
            public OrganizationServiceClientChannel(ClientBase<IOrganizationService> client) :
                base(client)
            {
            }

            public IAsyncResult BeginCreate(Entity entity, AsyncCallback callback, object asyncState)
            {
                // The array length and order mirror the Create parameters. BeginInvoke takes the
                // arguments by position.
                object[] objArray = new object[1];
                objArray[0] = entity;
                IAsyncResult result = base.BeginInvoke("Create", objArray, callback, RuntimeHelpers.GetObjectValue(asyncState));
                return result;
            }

            public Guid EndCreate(IAsyncResult result)
            {
                // The array is empty because Create has no out or ref parameters for EndInvoke to
                // fill.
                object[] objArray = new object[0];
                object obj2 = base.EndInvoke("Create", objArray, result);
                // A null return becomes default(Guid) rather than throwing on unboxing.
                return ((obj2 == null) ? new Guid() : ((Guid)obj2));
            }

            public IAsyncResult BeginRetrieve(string entityName, Guid id, ColumnSet columnSet, AsyncCallback callback, object asyncState)
            {
                // Three slots in contract order: name, id, column set. The id is boxed here.
                object[] objArray = new object[3];
                objArray[0] = entityName;
                objArray[1] = id;
                objArray[2] = columnSet;
                IAsyncResult result = base.BeginInvoke("Retrieve", objArray, callback, RuntimeHelpers.GetObjectValue(asyncState));
                return result;
            }

            public Entity EndRetrieve(IAsyncResult result)
            {
                object[] objArray = new object[0];
                // A reference cast rather than an unbox, so a null reply yields a null Entity.
                Entity entity = (Entity)base.EndInvoke("Retrieve", objArray, result);
                return entity;
            }

            public IAsyncResult BeginUpdate(Entity entity, AsyncCallback callback, object asyncState)
            {
                object[] objArray = new object[1];
                objArray[0] = entity;
                IAsyncResult result = base.BeginInvoke("Update", objArray, callback, RuntimeHelpers.GetObjectValue(asyncState));
                return result;
            }

            public void EndUpdate(IAsyncResult result)
            {
                object[] objArray = new object[0];
                // The return value is discarded, but the call is still needed to complete the
                // request and throw any error.
                base.EndInvoke("Update", objArray, result);
            }

            public IAsyncResult BeginDelete(string entityName, Guid id, AsyncCallback callback, object asyncState)
            {
                // Two slots in contract order: name, id.
                object[] objArray = new object[2];
                objArray[0] = entityName;
                objArray[1] = id;
                IAsyncResult result = base.BeginInvoke("Delete", objArray, callback, RuntimeHelpers.GetObjectValue(asyncState));
                return result;
            }

            public void EndDelete(IAsyncResult result)
            {
                object[] objArray = new object[0];
                // As with Update, EndInvoke is called only to complete the request and throw any
                // error.
                base.EndInvoke("Delete", objArray, result);
            }

            public IAsyncResult BeginExecute(OrganizationRequest request, AsyncCallback callback, object asyncState)
            {
                object[] objArray = new object[1];
                objArray[0] = request;
                // The single request slot is sent under the operation name Execute.
                IAsyncResult result = base.BeginInvoke("Execute", objArray, callback, RuntimeHelpers.GetObjectValue(asyncState));
                return result;
            }

            public OrganizationResponse EndExecute(IAsyncResult result)
            {
                object[] objArray = new object[0];
                // A reference cast, so a null reply gives a null response and a reply of an
                // unrelated type throws InvalidCastException.
                OrganizationResponse response = (OrganizationResponse)base.EndInvoke("Execute", objArray, result);
                return response;
            }

            public IAsyncResult BeginAssociate(string entityName, Guid entityId, Relationship relationship, EntityReferenceCollection relatedEntities, AsyncCallback callback, object asyncState)
            {
                // Four slots in contract order: name, id, relationship, related entities.
                object[] objArray = new object[4];
                objArray[0] = entityName;
                objArray[1] = entityId;
                objArray[2] = relationship;
                objArray[3] = relatedEntities;
                IAsyncResult result = base.BeginInvoke("Associate", objArray, callback, RuntimeHelpers.GetObjectValue(asyncState));
                return result;
            }

            public void EndAssociate(IAsyncResult result)
            {
                object[] objArray = new object[0];
                // Completes the Associate call, and any error is thrown here.
                base.EndInvoke("Associate", objArray, result);
            }

            public IAsyncResult BeginDisassociate(string entityName, Guid entityId, Relationship relationship, EntityReferenceCollection relatedEntities, AsyncCallback callback, object asyncState)
            {
                // Same four-slot layout as BeginAssociate, sent under the Disassociate name.
                object[] objArray = new object[4];
                objArray[0] = entityName;
                objArray[1] = entityId;
                objArray[2] = relationship;
                objArray[3] = relatedEntities;
                IAsyncResult result = base.BeginInvoke("Disassociate", objArray, callback, RuntimeHelpers.GetObjectValue(asyncState));
                return result;
            }

            public void EndDisassociate(IAsyncResult result)
            {
                object[] objArray = new object[0];
                // Completes the Disassociate call, and any error is thrown here.
                base.EndInvoke("Disassociate", objArray, result);
            }

            public IAsyncResult BeginRetrieveMultiple(QueryBase query, AsyncCallback callback, object asyncState)
            {
                object[] objArray = new object[1];
                objArray[0] = query;
                // The query is the only slot, sent under the operation name RetrieveMultiple.
                IAsyncResult result = base.BeginInvoke("RetrieveMultiple", objArray, callback, RuntimeHelpers.GetObjectValue(asyncState));
                return result;
            }

            public EntityCollection EndRetrieveMultiple(IAsyncResult result)
            {
                object[] objArray = new object[0];
                // A reference cast, so a null reply yields a null collection instead of an empty
                // one.
                EntityCollection collection = (EntityCollection)base.EndInvoke("RetrieveMultiple", objArray, result);
                return collection;
            }
        }
    }
}
