using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    /// <summary>
    /// Adapter to serialize/deserialize Fast Pou.
    /// </summary>
    internal class FastPouAdapter : SerializerAdapterBase<PeriodicPou>
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="FastPouAdapter"/> class.
        /// </summary>
        /// <param name="provider">Serializer Object Provider</param>
        /// <param name="managementLevelService">Management Level Service</param>
        /// <param name="version">Version of the serialized PLC application</param>
        /// <param name="isMetadata">A boolean indicating whether the serialization concerns metadata or payload.</param>
        public FastPouAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion Constructor

        #region ISerializerAdapter implementation methods

        /// <summary>
        /// Method allowing deserialization of Fast Pou type
        /// </summary>
        /// <param name="reader">The reader giving the Fast Pou Object Xml content.</param>
        public override void ReadXml(XmlReader reader)
        {
            // The fast unit is modelled as a PeriodicPou, and Number is set through its Subroutine
            // view.
            var fastPou = new PeriodicPou();
            if (!reader.IsEmptyElement)
            {
                string rootNodeName = reader.Name;
                while (!reader.EOF && (reader.Name != rootNodeName || (reader.NodeType != XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            // A missing or unparsable Number defaults to 0.
                            case "Number":
                                ((Subroutine)fastPou).Number = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            default:
                                // Every other element goes to the program organization unit
                                // reader, not the subroutine reader.
                                MotherClassAdapterServices.ProgramOrganizationUnitsXmlReader(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, fastPou);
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

            Value = fastPou;
        }
        /// <summary>
        /// Method allowing serialization of Fast Pou type
        /// </summary>
        /// <param name="writer">The writer which will receive the Fast Pou Object Xml content.</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (this.Value != null)
            {
                // Only the shared unit fields and Number are written, so the subroutine-specific
                // fields are left out.
                MotherClassAdapterServices.ProgramOrganizationUnitsXmlWriter(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, this.Value);

                ReadWriteXmlHelper.WriteInteger(writer, "Number", ((Subroutine)this.Value).Number);
            }
        }
        #endregion     // ISerializerAdapter implementation methods
    }
}
