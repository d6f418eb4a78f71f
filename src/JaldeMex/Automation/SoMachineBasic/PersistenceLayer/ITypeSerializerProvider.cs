/*
 * Declares a registry of serializer adapters keyed by type and version, each registered with a
 * supported version range, plus a write-used flag.
 */
using System;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer
{
    public interface ITypeSerializerProvider
    {
        ITypeSerializerAdapter GetSerializerAdapter(Type type, Version version,bool isMetadata = false);

		void AddSerializerAdapter<T>(Type serializerType, Version minSupportedVersion, Version maxSupportedVersion) where T : class;
        void AddFallbackAdapter(Type serializerType, Version minSupportedVersion, Version maxSupportedVersion);
        /// <summary>
        /// Changed through SetWriteUsed and UnsetWriteUsed.
        /// </summary>
        bool WriteUsed { get; }
		void SetWriteUsed();
        void UnsetWriteUsed();
    }
}
