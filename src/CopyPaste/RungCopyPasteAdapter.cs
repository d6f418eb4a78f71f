using System;
using System.Xml;

using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.CopyPaste;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.CopyPaste
{
    /// <summary>
    /// Adapter to serialize/deserialize copy paste rung
    /// </summary>
    internal class RungCopyPasteAdapter : SerializerAdapterBase<RungCopyPaste>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RungCopyPasteAdapter"/> class.
        /// </summary>
        /// <param name="provider">Type Serializer Provider</param>
        /// <param name="managementLevelService">Management Level Service</param>
        /// <param name="version">Serialized Object Version</param>
        /// <param name="isMetadata">A boolean indicating whether the serialization concerns metadata or payload.</param>
        public RungCopyPasteAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }
        #endregion

        #region ISerializerAdapter Members

        /// <summary>
        /// Method allowing deserialization of copy paste rung type
        /// </summary>
        /// <param name="reader">The reader giving the copy paste rung Object Xml content.</param>
        public override void ReadXml(XmlReader reader)
        {
            // A fresh instance is built on every read, so the Rungs collection is filled in place
            // rather than assigned.
            var value = new RungCopyPaste();

            // A self-closing element has no children and no end tag, so one Read consumes it and
            // the result has no rungs.
            if (!reader.IsEmptyElement)
            {
                string rootNodeName = reader.Name;
                // The loop stops at the matching end tag of the starting element or at EOF,
                // whichever comes first.
                while (!reader.EOF && (reader.Name != rootNodeName || (reader.NodeType != XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Rungs":
                                // Items are added to the existing value.Rungs collection, and each
                                // one is read as a RungEntity.
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, value.Rungs, typeof(RungEntity));
                                break;
                            default:
                                // Elements other than Rungs go to the shared copy-paste reader,
                                // which must advance the reader for the loop to progress.
                                MotherClassAdapterServices.ProgramCopyPasteXmlReader(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value);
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

            Value = value;
        }

        /// <summary>
        /// Method allowing serialization of copy paste rung type
        /// </summary>
        /// <param name="writer">The writer which will receive the copy paste rung Object Xml content.</param>
        public override void WriteXml(XmlWriter writer)
        {
            // ReSharper disable once InvertIf
            if (this.Value != null)
            {
                // The shared copy-paste fields are written first and the Rungs collection after
                // them.
                MotherClassAdapterServices.ProgramCopyPasteXmlWriter(writer, this.SerializerProvider, this.ManagementLevelService, this.CurrentVersion, this.IsMetadata, this.Value);
                
                ReadWriteXmlHelper.WriteObjectCollection(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Rungs", this.Value.Rungs);
            }
        }
        #endregion  // ISerializerAdapter Members
    }
}
