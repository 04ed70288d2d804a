using Com.Zaltetia.Xpro.Apiservice.Action;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplAction {
   /// <summary>
   /// Service implementation of the command interface Unknown
   /// </summary>
   internal class UnknownCmd : CommandImpl {
      /// <summary>
      /// Holds command data whose type has no dedicated command class, with no accessors of its
      /// own.
      /// </summary>
      public UnknownCmd(CommandData data) : base(data) {
      }
   }
}
