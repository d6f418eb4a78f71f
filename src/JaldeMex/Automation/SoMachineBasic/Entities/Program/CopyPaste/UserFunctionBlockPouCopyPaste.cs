/*
 * Copy/paste payload of user function block POUs, whose collection starts empty so items can be
 * added right after construction.
 */
using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.CopyPaste
{
    /// <summary>
    /// Copy/paste payload holding user function block POUs.
    /// </summary>
    public class UserFunctionBlockPouCopyPaste : ProgramCopyPaste
    {
        public UserFunctionBlockPouCopyPaste()
        {
            UserFunctionBlockPous = new Collection<UserFunctionBlockPou>();
        }

        /// <summary>
        /// Public setter lets a reader replace the whole collection.
        /// </summary>
        public Collection<UserFunctionBlockPou> UserFunctionBlockPous { get; set; }
    }
}
