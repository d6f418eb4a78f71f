/*
 * Describes a user function block POU, adding a description, a password, objects, template blocks
 * and parameter lists to the name, comment, section and rungs of PouMetadata. The base constructor
 * runs first and creates Rungs. This constructor then creates the six collections declared here,
 * so all seven start empty.
 */
using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Metadatas
{
    /// <summary>
    /// The metadata of a user function block POU: description, password, objects, inputs and outputs.
    /// </summary>
    public class UserFunctionBlockPouMetadata : PouMetadata
    {
        public UserFunctionBlockPouMetadata()
        {
            UserFunctionObjects = new Collection<UserFunctionObject>();
            TemplateFunctionBlocks = new Collection<TemplateFunctionBlock>();
            Outputs = new Collection<UserDefineFunctionBlockOutput>();
            Inputs = new Collection<UserDefineFunctionBlockInput>();
            OutputObjects = new Collection<UserFunctionWordObject>();
            InputObjects = new Collection<UserFunctionWordObject>();
        }

        public string Description { get; set; }

        public string Password { get; set; }

        public Collection<UserFunctionObject> UserFunctionObjects { get; set; }

        public Collection<TemplateFunctionBlock> TemplateFunctionBlocks { get; set; }

        public Collection<UserDefineFunctionBlockOutput> Outputs { get; set; }

        public Collection<UserDefineFunctionBlockInput> Inputs { get; set; }

        public Collection<UserFunctionWordObject> OutputObjects { get; set; }

        public Collection<UserFunctionWordObject> InputObjects { get; set; }

        /// <summary>
        /// UdfbPouIndex is separate from the inherited SectionNumber and SrNumber, and all three
        /// start at zero.
        /// </summary>
        public int UdfbPouIndex { get; set; }

        /// <summary>
        /// Depth is a plain integer with no range check here, and it starts at zero.
        /// </summary>
        public int Depth { get; set; }
    }
}
