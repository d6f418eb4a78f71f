/*
 * Copy/paste payload of user function POUs; the collection starts empty, so it is non-null until
 * something assigns over it.
 */
using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.CopyPaste
{
    /// <summary>
    /// Copy/paste payload holding user function POUs.
    /// </summary>
    public class UserFunctionPouCopyPaste : ProgramCopyPaste
    {
        public UserFunctionPouCopyPaste()
        {
            // Callers can add items without checking for null first.
            UserFunctionPous = new Collection<UserFunctionPou>();
        }

        public Collection<UserFunctionPou> UserFunctionPous { get; set; }
    }
}
