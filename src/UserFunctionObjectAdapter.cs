using System;
using System.Xml;

using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    /// <summary>
    /// XmlAdapter for UserFunctionObject.
    /// </summary>
    internal class UserFunctionObjectAdapter : SerializerAdapterBase<UserFunctionObject>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the UserFunctionObjectAdapter type.
        /// </summary>
        /// <param name="provider"> Type serializer provider </param>
        /// <param name="managementLevelService"> Management Level service </param>
        /// <param name="version"> Current project version </param>
        /// <param name="isMetadata"> Indicates if metadata must be generated </param>
        public UserFunctionObjectAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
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
            // Stays null until a CompiledType element is read, because the concrete subclass
            // depends on that element's value.
            UserFunctionObject value = null;

            // An empty element carries no children, so only the reader is advanced past it and
            // Value ends up null.
            if (!reader.IsEmptyElement)
            {
                // The element name is kept so the loop can stop at this element's own closing tag,
                // not at a nested one.
                string parentNodeName = reader.Name;

                // Loop until the closing tag of the parent node appears.
                while (!reader.EOF && !(reader.Name == parentNodeName && reader.NodeType == XmlNodeType.EndElement))
                {
                    // Each case is expected to consume its element; non-element nodes such as
                    // whitespace and end tags are skipped one at a time below.
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "CompiledType":
                                // When the stored kind cannot be read, the word kind is used as
                                // the fallback.
                                UserFunctionObjectCompiledType compiledType = ReadWriteXmlHelper.ReadEnum(reader, UserFunctionObjectCompiledType.UserFunctionWordObject);

                                // An enum value matching none of these cases leaves value null, so
                                // any later field in this element would fail on a null reference.
                                switch (compiledType)
                                {
                                    case UserFunctionObjectCompiledType.UserFunctionDoubleObject:
                                        value = new UserFunctionDoubleObject();
                                        break;
                                    case UserFunctionObjectCompiledType.UserFunctionFloatObject:
                                        value = new UserFunctionFloatObject();
                                        break;
                                    case UserFunctionObjectCompiledType.UserFunctionWordObject:
                                        value = new UserFunctionWordObject();
                                        break;
                                }

                                break;
                            // This and the following cases write into value, so CompiledType has
                            // to come before them in the XML; the writer emits it first for that
                            // reason.
                            case "Type":
                                value.Type = ReadWriteXmlHelper.ReadEnum(reader, UserFunctionObjectType.VarInput);
                                break;
                            case "DisplayedAddress":
                                value.DisplayedAddress = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "CompiledAddress":
                                value.CompiledAddress = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            default:
                                // Elements shared by all PLC objects are handled by the common
                                // reader, and value must already exist when they appear.
                                MotherClassAdapterServices.BasePlcObjectXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, value);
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

            // Assigned only after the whole element is consumed, so Value holds either a complete
            // object or null.
            this.Value = value;
        }

        /// <summary>
        /// This method is invoked by the XmlSerializer serializers which provided by SerializerProvider. 
        /// </summary>
        /// <param name="writer">XmlWriter.</param>
        public override void WriteXml(XmlWriter writer)
        {
            // A null Value writes no child elements at all.
            if (this.Value != null)
            {
                // Written first because the reader creates the concrete object from this element
                // before it can fill any other field.
                ReadWriteXmlHelper.WriteEnum(writer, "CompiledType", this.Value.CompiledType);

                // The shared base fields come between CompiledType and Type; the reader accepts
                // them in any order after CompiledType.
                MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, this.Value, false);

                ReadWriteXmlHelper.WriteEnum(writer, "Type", this.Value.Type);

                // With metadata output on, DisplayedAddress is written only from project version
                // V23 onward. Without metadata it is always written.
                if (!IsMetadata || CurrentVersion >= ManagementLevelService.GetProjectVersion(ManagementLevel.V23))
                {
                    // Write displayed name only not in metadata or ProjectVersion >= V23 (because it is not useful to software compilation)
                    ReadWriteXmlHelper.WriteString(writer, "DisplayedAddress", this.Value.DisplayedAddress);
                }
                
                ReadWriteXmlHelper.WriteString(writer, "CompiledAddress", this.Value.CompiledAddress);
            }
        }

        #endregion
    }

    /// <summary>
    /// XmlAdapter for UserFunctionObject.
    /// </summary>
    internal class UserFunctionFloatObjectAdapter : UserFunctionObjectAdapter
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the UserFunctionFloatObjectAdapter type.
        /// </summary>
        /// <param name="provider"> Type serializer provider </param>
        /// <param name="managementLevelService"> Management Level service </param>
        /// <param name="version"> Current project version </param>
        /// <param name="isMetadata"> Indicates if metadata must be generated </param>
        public UserFunctionFloatObjectAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion
    }

    /// <summary>
    /// XmlAdapter for UserFunctionObject.
    /// </summary>
    internal class UserFunctionDoubleObjectAdapter : UserFunctionObjectAdapter
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the UserFunctionDoubleObjectAdapter type.
        /// </summary>
        /// <param name="provider"> Type serializer provider </param>
        /// <param name="managementLevelService"> Management Level service </param>
        /// <param name="version"> Current project version </param>
        /// <param name="isMetadata"> Indicates if metadata must be generated </param>
        public UserFunctionDoubleObjectAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion
    }

    /// <summary>
    /// XmlAdapter for UserFunctionObject.
    /// </summary>
    internal class UserFunctionWordObjectAdapter : UserFunctionObjectAdapter
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the UserFunctionWordObjectAdapter type.
        /// </summary>
        /// <param name="provider"> Type serializer provider </param>
        /// <param name="managementLevelService"> Management Level service </param>
        /// <param name="version"> Current project version </param>
        /// <param name="isMetadata"> Indicates if metadata must be generated </param>
        public UserFunctionWordObjectAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion
    }
}
