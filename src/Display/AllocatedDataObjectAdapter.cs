/*
 * Maps an AllocatedDataObject to and from XML as two child elements: the TypeDataObject enum and a
 * Size element that carries the Length property. ReadXml accepts them in any order and skips
 * anything else. WriteXml always writes both, type first.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    /// <summary>
    /// Serializer adapter for AllocatedDataObject class.
    /// </summary>
    internal class AllocatedDataObjectAdapter : SerializerAdapterBase<AllocatedDataObject>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the AllocatedDataObjectAdapter class.
        /// </summary>
        /// <param name="provider">Serializer provider.</param>
        /// <param name="managementLevelService">ManagementLevelService.</param>
        /// <param name="version">Version to be managed.</param>
        /// <param name="isMetadata">Flag to indicate if the serializer applies to metadata or not.</param>
        public AllocatedDataObjectAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region ReadXml

        /// <summary>
        /// Reading of AllocatedDataObject XML node.
        /// </summary>
        /// <param name="reader">Xml Reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            var value = new AllocatedDataObject();

            if (!reader.IsEmptyElement)
            {
                var nodeName = reader.Name;
                // The loop ends only at the end tag bearing the captured name, so each branch has
                // to advance the reader.
                while (!(reader.Name == nodeName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Size":
                                // The XML name Size maps to the Length property; an absent element
                                // leaves the constructor's Length.
                                value.Length = ReadWriteXmlHelper.ReadUnsignedInteger32(reader, 0);
                                break;
                            case "TypeDataObject":
                                value.TypeDataObject = ReadWriteXmlHelper.ReadEnum(reader, DataObjectType.None);
                                break;
                            default:                                
                                // Skipping moves one node only, so children of an unknown element
                                // are visited by this same loop and matched by name like direct
                                // children.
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
                // A self-closing element is stepped past, and a fresh AllocatedDataObject is kept.
                reader.Read();
            }

            // Value is set only after the loop completes, so a failed read leaves the previous
            // Value.
            Value = value;
        }
        #endregion

        #region WriteXml

        /// <summary>
        /// Writing of AllocatedDataObject XML node.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // Both elements are written even at zero or None, so reading back never relies on
                // constructor values for them.
                ReadWriteXmlHelper.WriteEnum(writer, "TypeDataObject", Value.TypeDataObject);
                ReadWriteXmlHelper.WriteUnsignedInteger32(writer, "Size", Value.Length);                
            }
        }
        #endregion
    }
}
