/*
 * Holds the state shared by every XML adapter: the serializer provider, the management-level
 * service, the target project version and the metadata flag. It also exposes the value to be
 * written and the value produced by reading. Derived classes supply ReadXml and WriteXml. ReadXml
 * assigns Value once reading is finished, and WriteXml reads Value. The non-generic
 * ITypeSerializerAdapter members expose the same two values as object, casting on assignment.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal abstract class SerializerAdapterBase<T> : ITypeSerializerAdapter<T>
    {
        #region Properties

        protected ITypeSerializerProvider SerializerProvider { get; private set; }

        protected IManagementLevelService ManagementLevelService { get; private set; }

        /// <summary>
        /// The derived adapters compare this version with the project versions from
        /// ManagementLevelService to decide which elements they write.
        /// </summary>
        protected Version CurrentVersion { get; private set; }

        public T Value { get; set; }

        public T ValueBase { get; set; }

        protected bool IsMetadata { get; private set; }

        /// <summary>
        /// True whenever ValueBase is not null. If T were a non-nullable value type, this
        /// comparison would always be true.
        /// </summary>
        protected bool IsQuickSave { get { return ValueBase != null; } }

        /// <summary>
        /// True whenever Value is not null, which includes the state after any derived ReadXml,
        /// since ReadXml always assigns Value.
        /// </summary>
        protected bool IsQuickLoad { get { return Value != null; } }

        #endregion

        #region Constructor

        protected SerializerAdapterBase(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
        {
            // The provider and the version are required, because the derived adapters use both on
            // every read or write.
            if (provider == null)
                throw new ArgumentNullException("provider");
            if (version == null)
                throw new ArgumentNullException("version");

            SerializerProvider = provider;
            // The management-level service is stored without a null check.
            // AnalogIOAdapter.WriteXml calls it, so that adapter needs a non-null service.
            ManagementLevelService = managementLevelService;
            CurrentVersion = version;
            IsMetadata = isMetadata;
        }

        #endregion

        #region IXmlSerializable Membres

        /// <summary>
        /// IXmlSerializable callers accept null here, meaning no schema is provided.
        /// </summary>
        public XmlSchema GetSchema()
        {
            // Retourne null
            return null;
        }

        public abstract void ReadXml(XmlReader reader);

        public abstract void WriteXml(XmlWriter writer);

        #endregion

        #region ITypeSerializerAdapter Members

        /// <summary>
        /// Assigning through the interface casts to T. An object of another type throws
        /// InvalidCastException, and null is accepted when T is a reference type.
        /// </summary>
        object ITypeSerializerAdapter.Value { get { return Value; } set { Value = (T)value; } }
        object ITypeSerializerAdapter.ValueBase { get { return ValueBase; } set { ValueBase = (T)value; } }

        public string XmlNodeName { get; set; }

        #endregion
    }
}
