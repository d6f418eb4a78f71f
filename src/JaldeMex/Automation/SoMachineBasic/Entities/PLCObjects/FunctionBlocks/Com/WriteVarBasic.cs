/*
 * Describes the write-variable block. On top of the inherited link, remote device and timeout, it
 * creates an object type and three word parameters, then subscribes element events. AddressId
 * always returns WRITE_VAR.
 */
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Com
{
    /// <summary>
    /// Communication block that writes Quantity objects of a type to a remote device from the table at IndexData.
    /// </summary>
    public class WriteVarBasic : ComFunctionBlockBase
    {
        public WriteVarBasic()
        {
            ObjType = FbParameterFactory.Enum<FBComObjTypeParameterEnums>("ObjType");
            // Each word parameter is created by the same factory call and labelled with the name
            // of its own property.
            FirstObj = FbParameterFactory.Word("FirstObj");
            Quantity = FbParameterFactory.Word("Quantity");
            IndexData = FbParameterFactory.Word("IndexData");
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "WRITE_VAR"; }
        }

        public FbParameterElementBase<FBComObjTypeParameterEnums> ObjType { get; set; }

        public FbParameterElementBase<int> FirstObj { get; set; }

        public FbParameterElementBase<int> Quantity { get; set; }

        public FbParameterElementBase<int> IndexData { get; set; }
    }
}
