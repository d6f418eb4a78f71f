/*
 * Reads and writes a list of remote IP addresses as XML, held in a single IpAddresses collection
 * of strings. ReadXml fills the collection of a new RemoteAddresses in place through
 * ReadWriteXmlHelper.ReadObjectCollection. WriteXml emits the same collection through
 * WriteObjectCollection under the IpAddresses element name.
 */
using System;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class RemoteAddressesAdapter : SerializerAdapterBase<RemoteAddresses>
    {
        #region Constructor

        public RemoteAddressesAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region Methods

        public override void ReadXml(XmlReader reader)
        {
            // Any element other than IpAddresses leaves this object unchanged, so the collection
            // is all this adapter loads.
            var value = new RemoteAddresses();

            if (!reader.IsEmptyElement)
            {
                string currentName = reader.Name;

                while (!reader.EOF && (reader.Name != currentName || reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "IpAddresses":
                                {
                                    // The existing value.IpAddresses collection is filled rather
                                    // than replaced, so the RemoteAddresses constructor must
                                    // create it; string is passed as the item type.
                                    ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, value.IpAddresses, typeof(string));
                                    break;
                                }

                            default:
                                {
                                    // Other elements advance the reader one node at a time, so the
                                    // loop also walks into their children.
                                    reader.Read();
                                    break;
                                }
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
                // An empty element yields a RemoteAddresses whose collection holds only what its
                // constructor put there.
                reader.Read();
            }

            Value = value;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // A null Value writes nothing, and the resulting empty element reads back as a new
            // RemoteAddresses.
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "IpAddresses", Value.IpAddresses);
            }
        }

        #endregion
    }
}
