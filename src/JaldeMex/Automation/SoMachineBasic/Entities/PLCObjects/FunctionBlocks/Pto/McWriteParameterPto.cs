/*
 * Pairs an enum that chooses which axis parameter to write (MaxVelocity, MaxAcceleration or
 * MaxDeceleration) with a double-word value. Axis comes from the base, and SubscribeElementEvents
 * runs after both parameters exist.
 */
namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// Motion block that writes one parameter of a PTO axis.
    /// </summary>
    public class McWriteParameterPto : PtoFunctionBlockBase
    {
        public McWriteParameterPto()
        {
            ParameterNumber = FbParameterFactory.Enum<PtoParameter>("ParameterNumber");
            ParameterValue = FbParameterFactory.DoubleWord("ParameterValue");
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "MC_WritePar_PTO"; }
        }

        public FbParameterElementBase<PtoParameter> ParameterNumber { get; set; }

        public FbParameterElementBase<int> ParameterValue { get; set; }
    }
}
