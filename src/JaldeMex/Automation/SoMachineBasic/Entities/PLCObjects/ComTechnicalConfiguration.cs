namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects
{
    /// <summary>
    /// Maximum number of each communication function block a controller supports.
    /// </summary>
    public class ComTechnicalConfiguration : IComTechnicalConfiguration
    {
        public int ReadVarBasicMax { get; set; }

        public int WriteVarBasicMax { get; set; }

        public int WriteReadVarBasicMax { get; set; }

        public int SendRecvMsgBasicMax { get; set; }

        public int SendRecvSmsMax { get; set; }
    }
}
