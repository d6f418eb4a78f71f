/*
 * Holds the metadata of one user function block instance: the POU it refers to by name, its
 * objects, its parameter lists and the function block instances local to it. The constructor fills
 * all six collection properties with empty collections, so a new instance can be enumerated or
 * added to without a null check. The setters can still replace a collection with null.
 */
using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.UserDefineFunctionBlock;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Metadatas
{
    /// <summary>
    /// The metadata of a user function block instance: its POU, objects, inputs, outputs and local instances.
    /// </summary>
    public class UserFunctionBlockMetadata
    {
        /// <summary>
        /// The collections start empty and not null. The string properties start null and the
        /// integers start at zero.
        /// </summary>
        public UserFunctionBlockMetadata()
        {
            UserFunctionObjects = new Collection<UserFunctionObject>();
            Outputs = new Collection<UserDefineFunctionBlockOutput>();
            Inputs = new Collection<UserDefineFunctionBlockInput>();
            OutputObjects = new Collection<UserFunctionWordObject>();
            InputObjects = new Collection<UserFunctionWordObject>();
            LocalFBInternalObjects = new Collection<InstanceFunctionBlock>();
        }

        public string UserDefineFunctionPouName { get; set; }

        public Collection<UserFunctionObject> UserFunctionObjects { get; set; }

        public Collection<UserDefineFunctionBlockOutput> Outputs { get; set; }

        public Collection<UserDefineFunctionBlockInput> Inputs { get; set; }

        public Collection<UserFunctionWordObject> OutputObjects { get; set; }

        public Collection<UserFunctionWordObject> InputObjects { get; set; }

        /// <summary>
        /// This collection holds the function block instances inside this instance. They are kept
        /// apart from the input and output collections above.
        /// </summary>
        public Collection<InstanceFunctionBlock> LocalFBInternalObjects { get; set; }

        /// <summary>
        /// UdfbIndex and Index are two separate integers, both zero on a new instance, and nothing
        /// in this class ties one to the other.
        /// </summary>
        public int UdfbIndex { get; set; }

        public int Index { get; set; }

        public string Address { get; set; }

        public string Symbol { get; set; }

        public string Comment { get; set; }
    }
}
