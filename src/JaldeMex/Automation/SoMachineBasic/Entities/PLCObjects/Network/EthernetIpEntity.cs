namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.Network
{
    /// <summary>
    /// EtherNet/IP adapter settings: its input and output assemblies.
    /// </summary>
    public class EthernetIpEntity
    {
        public bool EthernetIpEnabled { get; set; }

        public int OutputAssemblyInstance { get; set; }

        public int OutputAssemblySize { get; set; }

        public int InputAssemblySize { get; set; }

        public int InputAssemblyInstance { get; set; }
    }
}
