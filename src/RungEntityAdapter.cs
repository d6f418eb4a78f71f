/*
 * Reads and writes a RungEntity as XML. ReadXml walks the children of the current element, reading
 * ladder elements and instruction lines through ReadWriteXmlHelper.ReadObjectCollection and the
 * simple fields directly. It also accepts an older layout in which instructions and their comments
 * are two parallel string lists. After the loop, those lists are paired by index into
 * InstructionLineEntity objects added to InstructionLines. WriteXml writes only the newer layout,
 * so a rung read from the older layout is saved back with InstructionLines.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    /// <summary>
    /// RungEntityAdapter override Adapter
    /// </summary>
    internal class RungEntityAdapter : SerializerAdapterBase<RungEntity>
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="provider">provider</param>
        /// <param name="managementLevelService">management service</param>
        /// <param name="version">version</param>
        /// <param name="isMetadata">flg ismetadata</param>
        public RungEntityAdapter(ITypeSerializerProvider provider, 
            IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Reads Rungs
        /// </summary>
        /// <param name="reader">reader</param>
        #region XmlSamples
        ////<Rungs xsi:type="ArrayOfDatas">
        ////  <Data>
        ////	<SerializeState>
        ////	  <Version>0.0.000.00000</Version>
        ////	</SerializeState>
        ////	<LadderElements xsi:type="ArrayOfDatas" />
        ////	<CommentIndex>0</CommentIndex>
        ////	<Comments xsi:type="ArrayOfDatas" />
        ////	<InstructionList />
        ////	<Name>First Rung</Name>
        ////	<MainComment xsi:type="StringIntl" />
        ////  </Data>
        ////</Rungs>
        #endregion
        public override void ReadXml(XmlReader reader)
        {
            var rung = new RungEntity();
            // These are temporary holders for the older layout, where InstructionList and Comments
            // are separate string lists matched by position rather than stored on the rung.
            var rungInstructions = new ObservableCollection<string>();
            var rungComments = new ObservableCollection<string>();
            if (!reader.IsEmptyElement)
            {
                // The wrapper's name is remembered so the loop stops on its own closing tag, or at
                // end of file.
                var origName = reader.Name;
                while (!(reader.EOF || (reader.Name == origName && reader.NodeType == XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "LadderElements":
                                    ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, rung.LadderElements, typeof(LadderEntity));
                                break;
                            case "InstructionList":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, rungInstructions, typeof(string));
                                break;
                            case "Name":
                                rung.Name = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "MainComment":
                                rung.MainComment = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "Label":
                                rung.Label = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "Comments":
                                // Comments pairs with InstructionList by index. It is only used
                                // when InstructionList produced at least one item, and on its own
                                // it is discarded.
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, rungComments, typeof(string));
                                break;
                            case "IsLadderSelected":
                                rung.IsLadderSelected = ReadWriteXmlHelper.ReadBoolean(reader);
                                break;
                            case "InstructionLines":
                                // Lines from the newer layout are added here during the loop, and
                                // any lines built from the older lists afterwards are appended
                                // after them.
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, rung.InstructionLines, typeof(InstructionLineEntity));
                                break;
                            // Unknown elements lose only their start tag. Their content is then
                            // walked by the loop, so nested elements with known names still match
                            // a case.
                            default:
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

            if (rungInstructions.Any())
            {
                for (int i = 0; i < rungInstructions.Count; i++)
                {
                    string comment = string.Empty;
                    if (i < rungComments.Count) // The rung has comment. empty string otherwise.
                    {
                       comment = rungComments[i];
                    }

                    var instructionLine = new InstructionLineEntity
                    {
                        InstructionLine = rungInstructions[i],
                        Comment = comment
                    };

                    rung.InstructionLines.Add(instructionLine);
                }
            }

            // The rung is published only after the legacy lines have been merged, so Value never
            // holds a partly built rung.
            Value = rung;
        }

        /// <summary>
        /// WriteXml
        /// </summary>
        /// <param name="writer">writer</param>
        public override void WriteXml(XmlWriter writer)
        {
            // Nothing is written when Value is null.
            if (this.Value != null)
            {
                // Both collections are always written, even when empty. InstructionList and
                // Comments are never written, so the older layout exists only on the read side.
                ReadWriteXmlHelper.WriteObjectCollection(
                    writer, SerializerProvider, CurrentVersion, IsMetadata, "LadderElements", Value.LadderElements);

                ReadWriteXmlHelper.WriteObjectCollection(
                    writer, SerializerProvider, CurrentVersion, IsMetadata, "InstructionLines", Value.InstructionLines);

                ReadWriteXmlHelper.WriteString(writer, "Name", Value.Name);
                ReadWriteXmlHelper.WriteString(writer, "MainComment", Value.MainComment);
                ReadWriteXmlHelper.WriteString(writer, "Label", Value.Label);
                ReadWriteXmlHelper.WriteBoolean(writer, "IsLadderSelected", Value.IsLadderSelected);
            }
        }
        #endregion
    }
}
