/*
 * Describes the combined write/read block, adding an object type and two groups of three word
 * parameters to the inherited link, remote device and timeout. The write group is FirstWriteObj,
 * WriteQuantity and IndexDataOut, and the read group is FirstReadObj, ReadQuantity and
 * IndexDataIn.
 */
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Com
{
    /// <summary>
    /// Communication block that writes then reads objects of a remote device in one exchange.
    /// </summary>
    public class WriteReadVarBasic : ComFunctionBlockBase
    {
        public WriteReadVarBasic()
        {
            // A single ObjType parameter covers both the write side and the read side.
            ObjType = FbParameterFactory.Enum<FBComObjTypeParameterEnums>("ObjType");
            FirstWriteObj = FbParameterFactory.Word("FirstWriteObj");
            WriteQuantity = FbParameterFactory.Word("WriteQuantity");
            IndexDataOut = FbParameterFactory.Word("IndexDataOut");
            FirstReadObj = FbParameterFactory.Word("FirstReadObj");
            ReadQuantity = FbParameterFactory.Word("ReadQuantity");
            IndexDataIn = FbParameterFactory.Word("IndexDataIn");
            // This is called after all seven parameters of this class have been created.
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "WRITE_READ_VAR"; }
        }

        public FbParameterElementBase<FBComObjTypeParameterEnums> ObjType { get; set; }

        public FbParameterElementBase<int> FirstWriteObj { get; set; }

        public FbParameterElementBase<int> WriteQuantity { get; set; }

        public FbParameterElementBase<int> IndexDataOut { get; set; }

        public FbParameterElementBase<int> FirstReadObj { get; set; }

        public FbParameterElementBase<int> ReadQuantity { get; set; }

        public FbParameterElementBase<int> IndexDataIn { get; set; }
    }
}
