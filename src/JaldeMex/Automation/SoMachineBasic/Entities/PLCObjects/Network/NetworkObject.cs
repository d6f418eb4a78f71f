namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.Network
{
    /// <summary>
    /// A word exchanged over the network (EtherNet/IP assembly or Modbus TCP register).
    /// </summary>
    public class NetworkObject : BasePlcObject
    {
        public short FallbackValue { get; set; }
    }
}
