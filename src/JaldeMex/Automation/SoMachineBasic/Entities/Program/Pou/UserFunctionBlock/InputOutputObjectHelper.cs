using System.Collections.Generic;
using System.Linq;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock
{
    /// <summary>
    /// Finds the object backing the input or output at a given position of a user function block.
    /// </summary>
    public static class InputOutputObjectHelper
    {
        /// <summary>
        /// The input object at position index, or null when there is none.
        /// </summary>
        public static UserFunctionObject GetInputObjectFromIndex(IEnumerable<UserFunctionObject> inputObjects, int index)
        {
            return GetObjectFromIndex(inputObjects, index);
        }

        /// <summary>
        /// The output object at position index, or null when there is none.
        /// </summary>
        public static UserFunctionObject GetOutputObjectFromIndex(IEnumerable<UserFunctionObject> outputObjects, int index)
        {
            return GetObjectFromIndex(outputObjects, index);
        }

        private static UserFunctionObject GetObjectFromIndex(IEnumerable<UserFunctionObject> objects, int index)
        {
            return objects == null || index < 0 ? null : objects.ElementAtOrDefault(index);
        }
    }
}
