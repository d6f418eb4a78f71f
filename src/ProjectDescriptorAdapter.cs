/*
 * Converts a ProjectDescriptor to and from XML. ReadXml walks the child elements of the current
 * element, sends each known name to a typed reader, then links each user-defined function block to
 * its POU before publishing the result in Value. The quick-load and quick-save flags from the base
 * class switch SoftwareConfiguration (and, on read, HardwareConfiguration) to the custom readers
 * and writers. WriteXml emits the version and ManagementLevel only for full saves, or for metadata
 * newer than the core default level.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Xml;

    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonHelper.Exceptions;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonResources;
    using JaldeMex.Automation.SoMachineBasic.Entities;
    using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile;
    using JaldeMex.Automation.SoMachineBasic.Entities.Display.UserLabels;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

    /// <summary>
    /// A class encapsulating the XML serialization methods for the ProjectDescriptor instance
    /// </summary>
    internal class ProjectDescriptorAdapter : SerializerAdapterBase<ProjectDescriptor>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ProjectDescriptorAdapter class.
        /// </summary>
        /// <param name="provider">The serializer provider instance.</param>
        /// <param name="managementLevelService">The management level service instance</param>
        /// <param name="version">The project version to deserialize with the instance</param>
        /// <param name="isMetadata">Flag indicating whether or not to serialize/deserialize the metadata</param>
        public ProjectDescriptorAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the XML and deserialize it into an instance of T
        /// </summary>
        /// <param name="reader">Reference containing the XML to decode</param>
        public override void ReadXml(XmlReader reader)
        {
            // In quick-load mode the descriptor already held in Value is filled in place, so
            // sections missing from the XML keep their current content; otherwise reading starts
            // from a new ProjectDescriptor(false).
            ProjectDescriptor projectDescriptorInstance = IsQuickLoad ? Value : new ProjectDescriptor(false);

            // A self-closing element has no children and no end tag, so only Read is called; the
            // function block linking below still runs on the descriptor.
            if (!reader.IsEmptyElement)
            {
                // The start tag's name is kept so the loop can stop on the matching end element.
                var elementName = reader.Name;

                // Every branch must move the reader forward, or this loop never ends; the typed
                // readers consume their element, and the other branches call Read.
                while (!reader.EOF && (reader.Name != elementName || reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "ManagementLevel":
                                {
                                    try
                                    {
                                        // The current ManagementLevel is passed in, so in
                                        // quick-load mode it is the value already on the
                                        // descriptor.
                                        projectDescriptorInstance.ManagementLevel = reader.ReadStructObject<ManagementLevel>(projectDescriptorInstance.ManagementLevel, null);
                                    }
                                    catch (ArgumentException pargEx)
                                    {
                                        // Only an ArgumentException tagged with
                                        // enumTypeNotExisting becomes a ManagementLevelException;
                                        // any other ArgumentException is swallowed and
                                        // ManagementLevel keeps its previous value.
                                        if (pargEx.ParamName.Equals(NonLocalized.enumTypeNotExisting))
                                        {
                                            throw new ManagementLevelException(ManagementLevelErrorType.ManagementLevelIsNull, pargEx.Message);
                                        }
                                    }
                                }

                                break;
                            case "Name":
                                projectDescriptorInstance.Name = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "FullName":
                                projectDescriptorInstance.FullName = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "SoftwareConfiguration":
                                // Quick-load uses ReadObjectCustom on the existing
                                // SoftwareConfiguration, and a full load uses ReadObject; the 'as'
                                // cast stores null if a different type comes back.
                                projectDescriptorInstance.SoftwareConfiguration = (IsQuickLoad ? reader.ReadObjectCustom(SerializerProvider, CurrentVersion, IsMetadata, projectDescriptorInstance.SoftwareConfiguration, typeof(SoftwareConfiguration)) : reader.ReadObject(SerializerProvider, CurrentVersion, IsMetadata, projectDescriptorInstance.SoftwareConfiguration, typeof(SoftwareConfiguration))) as SoftwareConfiguration;
                                break;
                            case "HardwareConfiguration":
                                projectDescriptorInstance.HardwareConfiguration = (IsQuickLoad ? reader.ReadObjectCustom(SerializerProvider, CurrentVersion, IsMetadata, projectDescriptorInstance.HardwareConfiguration, typeof(HardwareConfiguration)) : reader.ReadObject(SerializerProvider, CurrentVersion, IsMetadata, projectDescriptorInstance.HardwareConfiguration, typeof(HardwareConfiguration))) as HardwareConfiguration;
                                break;
                            case "DisplayUserLabelsConfiguration":
                                projectDescriptorInstance.DisplayUserLabelsConfiguration = reader.ReadObject(SerializerProvider, CurrentVersion, IsMetadata, projectDescriptorInstance.DisplayUserLabelsConfiguration, typeof(DisplayUserLabelsConfiguration)) as DisplayUserLabelsConfiguration; 
                                break;
                            case "DisplayConfiguration":
                                // This check uses the ManagementLevel read so far, so
                                // ManagementLevel must come before DisplayConfiguration in the
                                // XML; otherwise the level of the new or reused descriptor
                                // decides.
                                if (Supports.SupportsDisplayStep1(projectDescriptorInstance.ManagementLevel))
                                {
                                    projectDescriptorInstance.DisplayConfiguration = reader.ReadObject(SerializerProvider, CurrentVersion, IsMetadata, projectDescriptorInstance.DisplayConfiguration, typeof(KP_Application)) as KP_Application;
                                }
                                else
                                {
                                    // With display support off, any display data is dropped, and
                                    // Read only steps off the start tag; the loop then goes on
                                    // with the nodes that follow.
                                    projectDescriptorInstance.DisplayConfiguration = null;
                                    reader.Read();
                                }

                                break;
                            case "GlobalProperties":
                                projectDescriptorInstance.GlobalProperties = reader.ReadObject(SerializerProvider, CurrentVersion, IsMetadata, projectDescriptorInstance.GlobalProperties, typeof(JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties.GlobalProperties)) as JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties.GlobalProperties;
                                break;
                            case "ReportConfiguration":
                                projectDescriptorInstance.ReportConfiguration = reader.ReadObject(SerializerProvider, CurrentVersion, IsMetadata, projectDescriptorInstance.ReportConfiguration, typeof(ReportConfiguration)) as ReportConfiguration;
                                break;
                            default:
                                // Elements with no case, such as the CurrentCultureName written by
                                // WriteXml, are passed over one node at a time, so the loop walks
                                // into their content rather than skipping it whole.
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

            // Synchronize UserDefineFunctionBlocks collection with UserDefineFunctionPous collection.
            PlcObjects.UpdateUdfbCollection(projectDescriptorInstance, false);

            // Set the UserDefineFunctionBlocks 's app id value for UserDefineFunctionBlocks
            foreach (JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.UserDefineFunctionBlock.UserDefineFunctionBlock userFunctionBlock in projectDescriptorInstance.SoftwareConfiguration.UserDefineFunctionBlocks)
            {
                // Single throws unless exactly one POU in UserFunctionBlockPous has this block's
                // POU name, so a missing or duplicated name aborts the whole read before Value is
                // set.
                userFunctionBlock.UserDefineFunctionPouId = projectDescriptorInstance.SoftwareConfiguration.UserFunctionBlockPous.Single(udfp => udfp.Name == userFunctionBlock.UserDefineFunctionPouName).Id;
            }

            // Value is set only after linking succeeds; in quick-load mode, though, the reused
            // instance has already been changed by then.
            Value = projectDescriptorInstance;
        }

        /// <summary>
        /// Serializes an instance of T into XML
        /// </summary>
        /// <param name="writer">Reference containing the serialized XML</param>
        public override void WriteXml(XmlWriter writer)
        {
            // A null Value writes no elements at all.
            if (Value != null)
            {
                // Only write the version if not metadata or if metadata and the version > project version of the core project descriptor default management level
                if (!IsMetadata || (IsMetadata && (this.CurrentVersion > ManagementLevelService.GetProjectVersion(ManagementLevel.CoreProjectDescriptorDefault))))
                {
                    // The version and ManagementLevel go out together; ManagementLevel is written
                    // as its enum name, which the ManagementLevel case parses back. For metadata
                    // whose CurrentVersion equals the core default project version, both are
                    // omitted.
                    writer.WriteProjectVersion(CurrentVersion);
                    writer.WriteString("ManagementLevel", Value.ManagementLevel.ToString());
                }

                writer.WriteString("Name", Value.Name);
                writer.WriteString("FullName", Value.FullName);

                if (!IsMetadata)
                {
                    // The writing thread's culture name is recorded only for full saves, never in
                    // metadata.
                    writer.WriteString("CurrentCultureName", Thread.CurrentThread.CurrentCulture.Name);
                }

                if (IsQuickSave)
                {
                    // Quick-save hands the writer both the current SoftwareConfiguration and the
                    // one from ValueBase.
                    writer.WriteObjectCustom(SerializerProvider, CurrentVersion, IsMetadata, "SoftwareConfiguration", Value.SoftwareConfiguration, ValueBase.SoftwareConfiguration, false);
                }
                else
                {
                    writer.WriteObject(SerializerProvider, CurrentVersion, IsMetadata, "SoftwareConfiguration", Value.SoftwareConfiguration);
                }

                // Reading matches sections by name, so their order here only matters for
                // ManagementLevel, which must be written before DisplayConfiguration.
                writer.WriteObject(SerializerProvider, CurrentVersion, IsMetadata, "HardwareConfiguration", Value.HardwareConfiguration);
                writer.WriteObject(SerializerProvider, CurrentVersion, IsMetadata, "DisplayUserLabelsConfiguration", Value.DisplayUserLabelsConfiguration);

                // Uses the same support check as reading, and also skips a null
                // DisplayConfiguration.
                if (Supports.SupportsDisplayStep1(Value.ManagementLevel) && (Value.DisplayConfiguration != null))
                {
                    writer.WriteObject(SerializerProvider, CurrentVersion, IsMetadata, "DisplayConfiguration", Value.DisplayConfiguration);
                }

                writer.WriteObject(SerializerProvider, CurrentVersion, IsMetadata, "GlobalProperties", Value.GlobalProperties);
                writer.WriteObject(SerializerProvider, CurrentVersion, IsMetadata, "ReportConfiguration", Value.ReportConfiguration);
            }
        }

        #endregion
    }
}
