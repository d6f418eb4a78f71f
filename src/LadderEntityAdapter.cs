/*
 * Maps a single ladder element to and from XML: its type, several texts and expressions, grid
 * position and chosen connection. ReadXml fills a new element from children matched by name. When
 * no explicit ElementName precedes ElementType, it derives the name as the type's member name in
 * upper case. WriteXml mirrors this by omitting ElementName when it equals that derived value, and
 * it omits ElementName and ForExpression altogether below the catalog version that the management
 * level service gives for MLv2109. Together these keep default names out of the output while still
 * restoring them on load, because ElementType is always written.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System;
    using System.Xml;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.Program;
    using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
    
    /// <summary>
    /// Type adapter for LadderEntity
    /// </summary>
    internal class LadderEntityAdapter : SerializerAdapterBase<LadderEntity>
    {
        /// <summary> Initializes a new instance of the <see cref="LadderEntityAdapter" /> class.</summary>
        /// <param name="provider">Serializer provider</param>
        /// <param name="managementLevelService">Management level service</param>
        /// <param name="version">The current version</param>
        /// <param name="isMetadata">Value mentioning if metadata should be serialized or not</param>
        public LadderEntityAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Reads the specified XML and generates a <see cref="LadderEntity"/> object for the stream.
        /// </summary>
        /// <param name="reader">The System.Xml.XmlReader stream from which the System.Xml.Serialization.XmlSerializer containing the object is deserialized.</param>
        public override void ReadXml(XmlReader reader)
        {   
            // Fresh element per read, so any child that is absent keeps the constructor's value.
            LadderEntity item = new LadderEntity();
            // Records whether ElementName has already been read, so that the name derived from
            // ElementType never overwrites an explicit one.
            bool isElementNameSet = false;
            if (!reader.IsEmptyElement)
            {
                string endNode = reader.Name;
                
                // Scans until the wrapper's own end tag or end of input, leaving that end tag for
                // the caller.
                while (!reader.EOF && !(reader.Name == endNode && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "ElementName":
                                item.ElementName = ReadWriteXmlHelper.ReadString(reader);
                                // Set together with the name so that a later ElementType case
                                // keeps this explicit value.
                                isElementNameSet = true;
                                break;
                           case "ElementType":
                                item.ElementType = Helpers.ReadWriteXmlHelper.ReadStructObject<ProgramElementTypes>(reader, item.ElementType, null);
                                // When ElementName came first it is kept. When it comes after
                                // ElementType, its case simply overwrites the derived value, so
                                // either order ends with the explicit name. Example: for a type
                                // member named Ab with no ElementName element, the name becomes
                                // "AB".
                                if (!isElementNameSet)
                                {
                                    // ToUpperInvariant is culture-independent, so the value
                                    // matches the comparison in WriteXml on any system locale.
                                    item.ElementName = item.ElementType.ToString().ToUpperInvariant();
                                }

                                break;
                           case "Descriptor":
                                item.Descriptor = ReadWriteXmlHelper.ReadString(reader);
                                break;
                           case "Comment":
                                item.Comment = ReadWriteXmlHelper.ReadString(reader);
                                break;
                           case "Symbol":
                                item.Symbol = ReadWriteXmlHelper.ReadString(reader);
                                break;
                           case "ComparisonExpression":
                                item.ComparisonExpression = ReadWriteXmlHelper.ReadString(reader);
                                break;
                           case "OperationExpression":
                                item.OperationExpression = ReadWriteXmlHelper.ReadString(reader);
                                break;
                           case "ForExpression":
                                // Accepted at any version, although WriteXml only emits it from
                                // the MLv2109 catalog version upward.
                                item.ForExpression = ReadWriteXmlHelper.ReadString(reader);
                                break;
                           case "Row":
                                item.Row = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                           case "Column":
                                item.Column = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                           case "ChosenConnection":
                                // Read by enum type; WriteXml stores it as the member name via
                                // ToString.
                                item.ChosenConnection = Helpers.ReadWriteXmlHelper.ReadStructObject<Connections>(reader, item.ChosenConnection, null);
                                break;
                            default:  
                                // An unrecognised element is advanced by one node so the loop does
                                // not stall.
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

            // Assigned after both branches, so even an empty wrapper yields a LadderEntity.
            this.Value = item;
        }

        /// <summary>
        /// Writes the specified XML.
        /// </summary>
        /// <param name="writer">The System.Xml.XmlWriter stream to which the System.Xml.Serialization.XmlSerializer serializes the object instance.</param>
        public override void WriteXml(XmlWriter writer)
        {
            // Nothing is written for a null Value.
            if (this.Value != null)
            {
              // Both tests must pass. Example: a type Ab with name "AB" is skipped, and the reader
              // derives "AB" again; a name "Start1" is written. Below the MLv2109 catalog version
              // the name is never written, so reading such output always gives the derived
              // default.
              if ((CurrentVersion >= this.ManagementLevelService.GetCatalogVersionFromMntLevel(ManagementLevel.MLv2109)) && (this.Value.ElementName != this.Value.ElementType.ToString().ToUpperInvariant()))
              {
                  ReadWriteXmlHelper.WriteString(writer, "ElementName", this.Value.ElementName);
              }

              // Always written, which is what lets ReadXml rebuild an omitted ElementName.
              Helpers.ReadWriteXmlHelper.WriteString(writer, "ElementType", this.Value.ElementType.ToString());
              ReadWriteXmlHelper.WriteString(writer, "Descriptor", this.Value.Descriptor);
              ReadWriteXmlHelper.WriteString(writer, "Comment", this.Value.Comment);
              ReadWriteXmlHelper.WriteString(writer, "Symbol", this.Value.Symbol);
              ReadWriteXmlHelper.WriteString(writer, "ComparisonExpression", this.Value.ComparisonExpression);
              ReadWriteXmlHelper.WriteString(writer, "OperationExpression", this.Value.OperationExpression);

              // Same version gate as ElementName; output below it has no ForExpression, so a read
              // keeps the constructor's value.
              if (CurrentVersion >= this.ManagementLevelService.GetCatalogVersionFromMntLevel(ManagementLevel.MLv2109))
              {
                  ReadWriteXmlHelper.WriteString(writer, "ForExpression", this.Value.ForExpression);
              }

              ReadWriteXmlHelper.WriteInteger(writer, "Row", this.Value.Row);
              ReadWriteXmlHelper.WriteInteger(writer, "Column", this.Value.Column);
              // Written as the enum member name, which the ChosenConnection case reads back by
              // type.
              Helpers.ReadWriteXmlHelper.WriteString(writer, "ChosenConnection", this.Value.ChosenConnection.ToString());
            }
        }
    }
}
