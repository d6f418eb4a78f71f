/*
 * Local function block template held by a user function block: two addresses, the element kind,
 * the wrapped PLC object, an indexed word object and four string lists. The constructor creates
 * all four lists empty, so each can take entries without a null check. The address and object
 * properties stay null until something sets them.
 */
using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock
{
    /// <summary>
    /// Local function block template of a user function block: the block it wraps, its IO and extension words.
    /// </summary>
    public class TemplateFunctionBlock : BasePlcObject
    {
        public TemplateFunctionBlock()
        {
            Inputs = new Collection<string>();
            Outputs = new Collection<string>();
            ExtensionsWord = new Collection<string>();
            ExtensionsDoubleWord = new Collection<string>();
        }

        public string RootAddress { get; set; }

        public string TemplateAddress { get; set; }

        public ProgramElementTypes Type { get; set; }

        /// <summary>
        /// Typed as the base PLC object, so it can hold any derived object kind.
        /// </summary>
        public BasePlcObject InternalFunctionBlock { get; set; }

        public UserFunctionWordObject IndexedUserFunctionObject { get; set; }

        public Collection<string> Inputs { get; set; }

        public Collection<string> Outputs { get; set; }

        public Collection<string> ExtensionsWord { get; set; }

        public Collection<string> ExtensionsDoubleWord { get; set; }
    }
}
