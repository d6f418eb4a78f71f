/*
 * Configuration of one Ethernet port. The parameterless constructor leaves ModbusTcpSlave and
 * EthernetIpEntity null, while the bool constructor can create both. The enabled flags here are
 * separate booleans, apart from the protocol objects and from ModbusEntity's own
 * ModbusServerEnabled.
 */
namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.Network
{
    /// <summary>
    /// Configuration of an Ethernet port: addressing and the protocols it runs.
    /// </summary>
    public class EthernetEntity
    {
        /// <summary>
        /// Leaves both protocol objects null, so code reading ModbusTcpSlave or EthernetIpEntity
        /// after this constructor must check them or assign them first.
        /// </summary>
        public EthernetEntity()
        {
        }

        /// <summary>
        /// With createProtocolEntities, starts with empty Modbus TCP and EtherNet/IP settings.
        /// </summary>
        public EthernetEntity(bool createProtocolEntities)
        {
            // With false, the result is the same as the parameterless constructor. With true, both
            // objects start with their own defaults, and the Modbus object starts with an empty
            // device list.
            if (createProtocolEntities)
            {
                ModbusTcpSlave = new ModbusEntity();
                EthernetIpEntity = new EthernetIpEntity();
            }
        }

        public string InterfaceName { get; set; }

        public string NetworkName { get; set; }

        /// <summary>
        /// A new port starts with FixedAddress, the first member of IpAllocationModes.
        /// </summary>
        public IpAllocationModes IpAllocationMode { get; set; }

        public string IpAddress { get; set; }

        public string SubnetMask { get; set; }

        public string GatewayAddress { get; set; }

        public TransfertRates TransfertRate { get; set; }

        public EthernetProtocols EthernetProtocol { get; set; }

        public ModbusEntity ModbusTcpSlave { get; set; }

        public EthernetIpEntity EthernetIpEntity { get; set; }

        public bool ProgrammingProtocolEnabled { get; set; }

        public bool EthernetIpAdapterEnabled { get; set; }

        public bool ModbusServerEnabled { get; set; }

        public bool AutoDiscoveryProtocolEnabled { get; set; }
    }
}
