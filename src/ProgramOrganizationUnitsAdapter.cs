/*
 * Reads and writes a program organization unit as XML, leaving all per-element parsing and all
 * output to MotherClassAdapterServices. ReadXml always builds an IlLadderPou and passes each child
 * element to the shared reader until the matching end tag. WriteXml passes the whole Value to the
 * shared writer.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class ProgramOrganizationUnitsAdapter : SerializerAdapterBase<ProgramOrganizationUnits>
    {
        #region Constructor

        public ProgramOrganizationUnitsAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region Methods

        public override void ReadXml(XmlReader reader)
        {
            // This concrete IlLadderPou is what ends up in Value, so every unit loaded through
            // this adapter has that type, whatever the file contains.
            var value = new IlLadderPou();

            if (!reader.IsEmptyElement)
            {
                string currentName = reader.Name;

                while (!reader.EOF && (reader.Name != currentName || reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // The shared reader must move the reader past the element it handles; if
                        // it left the position unchanged, this loop would not terminate.
                        MotherClassAdapterServices.ProgramOrganizationUnitsXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, value);
                    }
                    else
                    {
                        reader.Read();
                    }
                }
            }
            else
            {
                // An empty element is stepped over, and Value becomes an IlLadderPou with only its
                // constructor state.
                reader.Read();
            }

            Value = value;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                MotherClassAdapterServices.ProgramOrganizationUnitsXmlWriter(writer, SerializerProvider, CurrentVersion, IsMetadata, Value);
            }
        }

        #endregion
    }
}
