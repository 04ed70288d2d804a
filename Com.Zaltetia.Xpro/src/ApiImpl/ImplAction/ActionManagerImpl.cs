/*
 * Gives a session access to actions held by a remote action service. Single actions are fetched or
 * removed by id, and selections come back as result sets that call back into this manager to load
 * more rows or remove ranges. Get, Remove and select pass SOAP faults to the session's notify and
 * then return null or false.
 */
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Action;
using Com.Zaltetia.Xpro.Api.List;
using Com.Zaltetia.Xpro.ApiImpl.Core;
using Com.Zaltetia.Xpro.Apiservice.Action;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplAction
{
	internal class ActionManagerImpl : ActionManager, BOManager, BOResultSetDelegate
	{
		private SessionContext sc;


		protected ActionServiceSoap service;


		protected CommandFactory cmdFactory;


		public ActionManagerImpl(SessionContext sc)
		{
			this.sc = sc;
			// The cast throws at construction if the object registered under this name is not an
			// ActionServiceSoap.
			service = (ActionServiceSoap) sc.getService("ActionService");
		}


		public Action CreateAction(ListContext listContext)
		{
			// The action is built from empty data and only linked to the list context's id.
			// Nothing is sent to the service here.
			ActionImpl actionImpl = new ActionImpl(sc, new ActionData());
			actionImpl.UpdateListContextId(listContext.GetId());
			return actionImpl;
		}


		public BusinessObject Get(int id)
		{
			try
			{
				Action action = ActionImpl.convert(sc, service.get(sc.createCxt(), id));
				// A null result is turned into a DataException. The catch below handles only
				// SoapException, so this exception reaches the caller.
				if (action == null)
				{
					throw new DataException("action is deleted");
				}
				return action;
			}
			catch (System.Web.Services.Protocols.SoapException ex)
			{
				sc.notify(ex);
			}
			return null;
		}


		public bool Remove(int id)
		{
			try
			{
				return service.remove(sc.createCxt(), id);
			}
			catch (System.Web.Services.Protocols.SoapException ex)
			{
				sc.notify(ex);
			}
			return false;
		}


		public BOResultSet SelectAll()
		{
			return select(0, -1, -1);
		}


		public BOResultSet Select(ListContext listContext)
		{
			return select(listContext.GetId(), -1, -1);
		}


		public BOResultSet Select(ListContext listContext, int orderAttribute, int orderType)
		{
			return select(listContext.GetId(), orderAttribute, orderType);
		}


		protected BOResultSet select(int listContextId, int orderAttribute, int orderType)
		{
			try
			{
				ResultSetData resultSetData = service.select(sc.createCxt(), listContextId, orderAttribute, orderType);
				// The result set keeps the remote reference id, the total size and the first
				// converted batch. It uses this manager as its delegate for the calls below.
				return new DelegateBOResultSet(sc, this, resultSetData.remoteRefId, resultSetData.size, ActionImpl.convert(sc, resultSetData.data));
			}
			catch (System.Web.Services.Protocols.SoapException ex)
			{
				sc.notify(ex);
			}
			return null;
		}


		public int removeBOs(RemoteRef resultSetRef, TInteger[] indexRanges)
		{
			// These delegate callbacks don't catch SOAP faults, so they reach the result set.
			return service.removeSelection(resultSetRef.createCxt(), resultSetRef.refId(), indexRanges);
		}


		public BusinessObject[] fetchBOs(RemoteRef resultSetRef, int index, int direction)
		{
			ActionData[] data = service.fetch(resultSetRef.createCxt(), resultSetRef.refId(), index, direction);
			// The reference passed in must also be a SessionContext, or this cast throws.
			return ActionImpl.convert((SessionContext) resultSetRef, data);
		}


		public CommandFactory GetCommandFactory()
		{
			if (cmdFactory == null)
			{
				cmdFactory = new CommandFactoryImpl();
			}
			return cmdFactory;
		}
	}
}
