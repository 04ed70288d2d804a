using System;

using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Action;
using Com.Zaltetia.Xpro.Apiservice.Action;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplAction {
   /// <summary>
   /// Service implementation of the command interface SetValue
   /// </summary>
   internal class SetValueCmd : CommandImpl, SetValueCommand {

      /// <summary>
      /// Wraps existing command data as is, without setting type or keys.
      /// </summary>
      public SetValueCmd(CommandData data) : base(data) {
      }

      /// <summary>
      /// constructor to set a certain value. the command specific data is converted into a 
      /// string array and used as a bean data source to initialize the command data.
      /// </summary>
      /// <param name="attributeId">=> attribute id</param>
      /// <param name="type">=> attribute value set type</param>
      /// <param name="expr">=> the attribute value</param>
      public SetValueCmd(
         int attributeId,
         SetValueCmdType type,
         String expr)
         : base(new CommandData()) {
         data.type = (int)CommandType.SET_VALUE;
         // Key 1 is the attribute id, key 2 the set type as an integer and key 3 the expression;
         // the getters rely on this order.
         data.keys = TConvert.convert(new int[] {1, 2, 3});
         data.values =
            TConvert.convert(new string[] { attributeId.ToString(), ((int)type) + "", expr });
      }

      [ComVisible(true)]
      public TInteger GetAttributeId() {
         return getInteger(1);
      }

      [ComVisible(true)]
      public SetValueCmdType GetCmdType() {
         // When key 2 is absent the value is taken as absolute.
         TInteger cmdTypeInt = getInteger(2);
         if (cmdTypeInt == null) {
            return SetValueCmdType.ABSOLUTE;
         }
         return (SetValueCmdType) cmdTypeInt.value;
      }

      [ComVisible(true)]
      public String GetExpression() {
         // The expression is kept as a string and read back unchanged through getParameter.
         return getParameter(3);
      }

      [ComVisible(true)]
      public override string ToString() {
         return
            "SetValueCommand" +
            " - attributeId: " + getInteger(1) +
            ", cmdType: " + getInteger(2) +
            ", expression: " + getParameter(3);
      }
   }
}
