/*
 * Holds command data whose type code convert does not recognise, keeping it so it can be returned.
 */
using Com.Zaltetia.Xpro.Apiservice.Action;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplAction
{
	internal class UnknownCmd : CommandImpl
	{
		public UnknownCmd(CommandData data) :
			base(data)
		{
		}
	}
}
