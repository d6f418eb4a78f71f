/*
 * Converts a ScreenFile, a collection of ScreenSummary entries, to and from XML. ReadXml loads
 * every entry under Screens into the new file's collection. WriteXml writes only a filtered copy,
 * chosen by a number embedded in each screen name, so a read followed by a write can drop screens.
 * The filter builds a separate ObservableCollection and leaves Value.Screens unchanged.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    /// <summary>
    /// Class ScreenFileAdapter.
    /// </summary>
    internal class ScreenFileAdapter : SerializerAdapterBase<ScreenFile>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ScreenFileAdapter"/> class.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <param name="managementLevelService">The management level service.</param>
        /// <param name="version">The version.</param>
        /// <param name="isMetadata">if set to <c>true</c> [is metadata].</param>
        public ScreenFileAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Reads the XML.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            ScreenFile screenFile = new ScreenFile();
            if (!reader.IsEmptyElement)
            {
                var startElementName = reader.Name;
                // Reads until the closing tag of the starting element and leaves the reader on it.
                while (reader.Name != startElementName || reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Screens":
                                {
                                    // Entries go into the Screens collection the new ScreenFile
                                    // already holds, and no screen is filtered on read.
                                    ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, screenFile.Screens, typeof(ScreenSummary));
                                    break;
                                }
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
                // A self-closing element gives a ScreenFile with its constructor-made,
                // empty-or-default Screens collection.
                reader.Read();
            }

            Value = screenFile;
        }

        /// <summary>
        /// Writes the XML.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // A new collection gathers the screens to write, so filtering never removes
                // entries from Value.Screens.
                ObservableCollection<ScreenSummary> screenSummaryCollection = new ObservableCollection<ScreenSummary>();

                foreach (var screenSummary in Value.Screens)
                {
                    int val;
                    // Takes the three characters at zero-based positions 4 to 6 of ScreenName and
                    // keeps the screen only if they parse as an integer below 8, above 40, or
                    // exactly 22. For example, digits 005 give 5 and are kept, 015 gives 15 and is
                    // left out, and 022 and 041 are kept. Non-numeric characters drop the screen.
                    // A name shorter than seven characters makes Substring throw
                    // ArgumentOutOfRangeException.
                    if (int.TryParse(screenSummary.ScreenName.Substring(4, 3), out val) && (val < 8 || val > 40 || val == 22))
                        screenSummaryCollection.Add(screenSummary);
                }

                // The filtered collection is written under the Screens name that ReadXml
                // recognises.
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Screens", screenSummaryCollection);
            }
        }
    }
}
