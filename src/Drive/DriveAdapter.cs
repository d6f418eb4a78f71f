using System;
using System.Xml;

using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Drive
{
    /// <summary>
    /// XmlAdapter for Drive.
    /// </summary>
    internal class DriveAdapter : SerializerAdapterBase<JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive.Drive>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the DriveAdapter type.
        /// </summary>
        /// <param name="provider"> Type serializer provider </param>
        /// <param name="managementLevelService"> Management Level service </param>
        /// <param name="version"> Current project version </param>
        /// <param name="isMetadata"> Indicates if metadata must be generated </param>
        public DriveAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method is invoked by the XmlSerializer serializers which provided by SerializerProvider. 
        /// </summary>
        /// <param name="reader">XmlReader.</param>
        public override void ReadXml(XmlReader reader)
        {
            // The fully qualified name is needed because the enclosing namespace also ends in
            // Drive.
            JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive.Drive value = new JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive.Drive();

            // A self-closing element yields a default drive, never null.
            if (!reader.IsEmptyElement)
            {
                string parentNodeName = reader.Name;

                // Loop until the closing tag of the parent node appears.
                while (!reader.EOF && !(reader.Name == parentNodeName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // Every child element goes to the shared PLC object reader; a drive has no
                        // fields of its own here.
                        MotherClassAdapterServices.BasePlcObjectXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, value);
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

            this.Value = value;
        }

        /// <summary>
        /// This method is invoked by the XmlSerializer serializers which provided by SerializerProvider. 
        /// </summary>
        /// <param name="writer">XmlWriter.</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (this.Value != null)
            {
                // Only the shared base fields are written, matching the reader, which accepts
                // nothing else.
                MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, this.Value, false);
            }
        }

        #endregion
    }
}
