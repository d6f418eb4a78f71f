/*
 * Maps an Ethernet network entity to and from XML child elements, one element per property.
 * ReadXml builds a fresh entity, walks the children of the current wrapper element up to that
 * wrapper's end tag, and fills properties by element name. WriteXml emits the same element names
 * from Value. Strings and booleans go through the shared helper, while enums are written as their
 * member names and read back by type. The Modbus TCP slave and EtherNet/IP sub-objects are
 * delegated to the serializer provider, together with the current version and the metadata flag
 * held by the base class.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System;
    using System.Xml;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.Network;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
    
    /// <summary>
    /// Type adapter for EthernetEntity
    /// </summary>
    internal class EthernetEntityAdapter : SerializerAdapterBase<EthernetEntity>
    {
        /// <summary> Initializes a new instance of the <see cref="EthernetEntityAdapter" /> class.</summary>
        /// <param name="provider">Serializer provider</param>
        /// <param name="managementLevelService">Management level service</param>
        /// <param name="version">The current version</param>
        /// <param name="isMetadata">Value mentioning if metadata should be serialized or not</param>
        public EthernetEntityAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Reads the specified XML and generates a <see cref="EthernetEntity"/> object for the stream.
        /// </summary>
        /// <param name="reader">The System.Xml.XmlReader stream from which the System.Xml.Serialization.XmlSerializer containing the object is deserialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            // Starts from a new entity on every read, so any property whose element is absent from
            // the XML keeps what the constructor set, and Value is replaced rather than merged
            // into.
            EthernetEntity item = new EthernetEntity(true);

            // An empty wrapper such as <X/> has no children and no separate end tag, so one Read
            // steps past it and Value becomes the freshly constructed entity.
            if (!reader.IsEmptyElement)
            {
                // Remembers the wrapper's name so the loop can recognise the wrapper's own closing
                // tag.
                string endNode = reader.Name; 
                // Stops on the wrapper's end element or at end of input, and leaves that end
                // element as the current node for the caller to consume.
                while (!reader.EOF && !(reader.Name == endNode && reader.NodeType == XmlNodeType.EndElement))
                {
                    // Text, whitespace and end-tag nodes take the else branch and are passed over
                    // one at a time; for a handled element the loop itself never calls Read, so
                    // progress past it rests on the helper call in its case.
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // Children are matched by name, so they may appear in any order; the order
                        // used in WriteXml is not needed when reading.
                        switch (reader.Name)
                        {
                           case "InterfaceName":
                                item.InterfaceName = ReadWriteXmlHelper.ReadString(reader);
                                break;
                           case "NetworkName":
                                item.NetworkName = ReadWriteXmlHelper.ReadString(reader);
                                break;
                           case "IpAllocationMode":
                                // The enum is read by its type, with the value the constructor
                                // left in the property passed alongside; WriteXml stores it with
                                // ToString, which gives the member name.
                                item.IpAllocationMode = Helpers.ReadWriteXmlHelper.ReadStructObject<IpAllocationModes>(reader, item.IpAllocationMode, null);
                                break;
                           case "IpAddress":
                                item.IpAddress = ReadWriteXmlHelper.ReadString(reader);
                                break;
                           case "SubnetMask":
                                item.SubnetMask = ReadWriteXmlHelper.ReadString(reader);
                                break;
                           case "GatewayAddress":
                                item.GatewayAddress = ReadWriteXmlHelper.ReadString(reader);
                                break;
                           case "TransfertRate":
                                item.TransfertRate = Helpers.ReadWriteXmlHelper.ReadStructObject<TransfertRates>(reader, item.TransfertRate, null);
                                break;
                           case "EthernetProtocol":
                                item.EthernetProtocol = Helpers.ReadWriteXmlHelper.ReadStructObject<EthernetProtocols>(reader, item.EthernetProtocol, null);
                                break;
                           case "ModbusTcpSlave":
                                // Nested objects are read with this adapter's provider, version
                                // and metadata flag, so they follow the same rules; the as cast
                                // leaves the property null if the helper returns some other type.
                                item.ModbusTcpSlave = Helpers.ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, CurrentVersion, IsMetadata, item.ModbusTcpSlave, typeof(ModbusEntity)) as ModbusEntity;
                                break;
                           case "EthernetIpEntity":
                                item.EthernetIpEntity = Helpers.ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, CurrentVersion, IsMetadata, item.EthernetIpEntity, typeof(EthernetIpEntity)) as EthernetIpEntity;
                                break;
                           case "ProgrammingProtocolEnabled":
                                item.ProgrammingProtocolEnabled = Helpers.ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                           case "EthernetIpAdapterEnabled":
                                item.EthernetIpAdapterEnabled = Helpers.ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                           case "ModbusServerEnabled":
                                item.ModbusServerEnabled = Helpers.ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                           case "AutoDiscoveryProtocolEnabled":
                                item.AutoDiscoveryProtocolEnabled = Helpers.ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            default:  
                                // An unrecognised element is advanced by a single node, so the
                                // scan keeps moving instead of revisiting the same node forever.
                                reader.Read();
                                break;
                        }
                    }
                    else
                    {
                        reader.Read();
                    }
                }
            }
            else
            {
                reader.Read(); 
            }

            // Assigned after both branches, so Value always receives an entity, even for an empty
            // wrapper.
            this.Value = item;
        }

        /// <summary>
        /// Writes the specified XML.
        /// </summary>
        /// <param name="writer">The System.Xml.XmlWriter stream to which the System.Xml.Serialization.XmlSerializer serializes the object instance.</param>
        public override void WriteXml(XmlWriter writer)
        {
            // Write property[s]
            if (this.Value != null)
            {
                // Once Value is non-null, every property is written with no version or metadata
                // check, so each element name that ReadXml recognises is emitted.
                ReadWriteXmlHelper.WriteString(writer, "InterfaceName", this.Value.InterfaceName);
                ReadWriteXmlHelper.WriteString(writer, "NetworkName", this.Value.NetworkName);
                // Enum properties are written as their ToString text, which is the form the enum
                // cases in ReadXml read back.
                Helpers.ReadWriteXmlHelper.WriteString(writer, "IpAllocationMode", this.Value.IpAllocationMode.ToString());
                ReadWriteXmlHelper.WriteString(writer, "IpAddress", this.Value.IpAddress);
                ReadWriteXmlHelper.WriteString(writer, "SubnetMask", this.Value.SubnetMask);
                ReadWriteXmlHelper.WriteString(writer, "GatewayAddress", this.Value.GatewayAddress);
                Helpers.ReadWriteXmlHelper.WriteString(writer, "TransfertRate", this.Value.TransfertRate.ToString());
                Helpers.ReadWriteXmlHelper.WriteString(writer, "EthernetProtocol", this.Value.EthernetProtocol.ToString());
                // Sub-objects go through the provider with the same version and metadata flag, so
                // their own adapters apply whatever rules they have for that version.
                Helpers.ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, CurrentVersion, IsMetadata, "ModbusTcpSlave", this.Value.ModbusTcpSlave);
                Helpers.ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, CurrentVersion, IsMetadata, "EthernetIpEntity", this.Value.EthernetIpEntity);
                ReadWriteXmlHelper.WriteBoolean(writer, "ProgrammingProtocolEnabled", this.Value.ProgrammingProtocolEnabled);
                ReadWriteXmlHelper.WriteBoolean(writer, "EthernetIpAdapterEnabled", this.Value.EthernetIpAdapterEnabled);
                ReadWriteXmlHelper.WriteBoolean(writer, "ModbusServerEnabled", this.Value.ModbusServerEnabled);
                ReadWriteXmlHelper.WriteBoolean(writer, "AutoDiscoveryProtocolEnabled", this.Value.AutoDiscoveryProtocolEnabled);
            }
        }
    }
}
