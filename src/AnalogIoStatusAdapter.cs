/*
 * Serializes an analog I/O status object that has no elements of its own. Every child element,
 * including the wrapper start tag seen on the first pass, goes to the shared base-object reader.
 * On writing, only the base-object elements are emitted.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class AnalogIoStatusAdapter : SerializerAdapterBase<AnalogIoStatus>
    {
        #region Constructor

        public AnalogIoStatusAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata) { }

        #endregion

        #region IXmlSerializable Membres

        public override void ReadXml(XmlReader reader)
        {
            AnalogIoStatus analogIoStatus = new AnalogIoStatus();
            if (reader.IsEmptyElement == false)
            {
                string name = reader.Name;
                while ((reader.EOF == false) && ((reader.Name != name) || (reader.NodeType != XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            // The switch has only a default branch, so every element reaches the
                            // base-object reader. It must advance the reader, or the surrounding
                            // loop never ends.
                            default: // "BasePlcObject"
                                MotherClassAdapterServices.BasePlcObjectXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, analogIoStatus);
                                break;
                        }
                    }
                    else
                        reader.Read();
                }
            }
            else
                reader.Read();

            // An empty wrapper element still produces a new, default-constructed AnalogIoStatus.
            Value = analogIoStatus;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // Nothing is written when Value is null.
            if (Value != null)
                MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value, true);
        }

        #endregion
    }
}
