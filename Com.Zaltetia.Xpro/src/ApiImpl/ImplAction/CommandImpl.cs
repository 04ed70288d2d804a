/*
 * Base for commands held as CommandData: a type code plus parallel key and value arrays.
 * Parameters are read lazily. The first getParameter call builds a hashtable from the arrays, and
 * later reads use it. The static convert methods wrap service data in the subclass that matches
 * the type code and unwrap commands back into their data.
 */
using System.Collections;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Action;
using Com.Zaltetia.Xpro.Apiservice.Action;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplAction
{
	internal abstract class CommandImpl : Command
	{
		/// <summary>
		/// The type codes that convert reads and that each subclass constructor sets.
		/// </summary>
		protected const int SET_VALUE_CMD_TYPE = 1;

		protected const int CHANGE_SUBSCRIPTION_CMD_TYPE = 2;

		protected const int SEND_MAIL_CMD_TYPE = 3;

		protected const int DELETE_MEMBER_CMD_TYPE = 4;

		protected const int SUBSCRIBE_MEMBER_CMD_TYPE = 5;

		protected const int UNSUBSCRIBE_MEMBER_CMD_TYPE = 6;

		protected const int ONE = 1;

		protected const int TWO = 2;

		protected const int THREE = 3;

		protected readonly CommandData data;

		/// <summary>
		/// The map is built once, so changes to data's keys or values after the first read are not
		/// seen.
		/// </summary>
		protected Hashtable paramsMap;


		public CommandImpl(CommandData data)
		{
			this.data = data;
		}


		public int getCmdType()
		{
			return data.type;
		}


		protected TInteger getInteger(int parameterKey)
		{
			string parameter = getParameter(parameterKey);
			// A missing or empty value gives null. Text that is not a number makes int.Parse throw
			// FormatException.
			if (parameter == null || parameter.Length == 0)
			{
				return null;
			}
			return new TInteger(int.Parse(parameter));
		}


		protected string getParameter(int parameterKey)
		{
			if (paramsMap == null)
			{
				paramsMap = new Hashtable();
				TInteger[] keys = data.keys;
				string[] values = TConvert.convertArray(data.values);
				// values[i] belongs to keys[i], and values must have at least as many entries as
				// keys.
				for (int i = 0; i < keys.Length; i++)
				{
					paramsMap.Add(keys[i], values[i]);
				}
			}
			return (string) paramsMap[parameterKey];
		}


		protected CommandData getCommandData()
		{
			return data;
		}


		public static Command[] convert(CommandData[] datas)
		{
			// Null or empty input gives an empty array, while the reverse convert returns null for
			// null.
			if (datas == null || datas.Length == 0)
			{
				return new Command[0];
			}
			Command[] array = new Command[datas.Length];
			for (int i = 0; i < array.Length; i++)
			{
				switch (datas[i].type)
				{
				case SET_VALUE_CMD_TYPE:
					array[i] = new SetValueCmd(datas[i]);
					break;
				case CHANGE_SUBSCRIPTION_CMD_TYPE:
					array[i] = new SubUnsubscriptionCmd(datas[i]);
					break;
				case SEND_MAIL_CMD_TYPE:
					array[i] = new SendMailCmd(datas[i]);
					break;
				case DELETE_MEMBER_CMD_TYPE:
					array[i] = new DeleteRecipientCmd(datas[i]);
					break;
				case SUBSCRIBE_MEMBER_CMD_TYPE:
					array[i] = new SubscriptionCmd(datas[i]);
					break;
				case UNSUBSCRIBE_MEMBER_CMD_TYPE:
					array[i] = new UnsubscriptionCmd(datas[i]);
					break;
				default:
					// Unrecognised type codes are kept as UnknownCmd, so the data can still be
					// sent back.
					array[i] = new UnknownCmd(datas[i]);
					break;
				}
			}
			return array;
		}


		public static CommandData[] convert(Command[] cmds)
		{
			if (cmds == null)
			{
				return null;
			}
			CommandData[] array = new CommandData[cmds.Length];
			for (int i = 0; i < array.Length; i++)
			{
				// Every element must be a CommandImpl, or the cast throws. The element's own data
				// object is returned, not a copy.
				array[i] = ((CommandImpl) cmds[i]).getCommandData();
			}
			return array;
		}
	}
}
