namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers
{
    using JaldeMex.Automation.SoMachineBasic.Entities;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Xml;

    /// <summary>
    /// Project descriptor helper service
    /// </summary>
    public static class ProjectDescriptorHelper
    {
        /// <summary>
        /// Convert a ProjectDescriptor to a MemoryStream
        /// </summary>
        /// <param name="descriptor">the descriptor</param>
        /// <param name="projectDescriptorBase">project descriptor base</param>
        /// <param name="version">the project version</param>
        /// <returns>a MemoryStream</returns>
        [SuppressMessage("Microsoft.Usage", "CA2202", Justification = "StreamWriter don't Dispose the Stream")]
        public static System.IO.MemoryStream ProjectDescriptorToMemoryStream(ProjectDescriptor descriptor, ProjectDescriptor projectDescriptorBase, Version version)
        {
            // GetInstance throws an ActivationException when no ITypeSerializerProvider is
            // registered, so the null check only covers a locator that returns null.
            var provider = CommonServiceLocator.ServiceLocator.Current.GetInstance<ITypeSerializerProvider>();
            if (provider != null)
            {
                ITypeSerializerAdapter serializer = null;
                serializer = provider.GetSerializerAdapter(typeof(ProjectDescriptor), version, false);
                serializer.Value = descriptor;

                using (MemoryStream result = new MemoryStream())
                {
                    // Both writers are disposed before the return, which flushes the XML into
                    // result. Returning from inside these blocks would hand back an incomplete
                    // stream.
                    using (var sw = new StreamWriter(result))
                    using (var xw = XmlWriter.Create(sw))
                    {
                        // With a base descriptor, only the properties that differ from it are
                        // written. Without one, the whole descriptor is written with namespace
                        // attributes.
                        if (projectDescriptorBase != null)
                        {
                            // Custom Serialization: only serialize the modified properties of ProjectDescriptor
                            ReadWriteXmlHelper.WriteObjectCustom(xw, provider, version, false, typeof(ProjectDescriptor).Name, descriptor, projectDescriptorBase, true);
                        }
                        else
                        {
                            // Serialization of ProjectDescriptor as reference
                            ReadWriteXmlHelper.WriteObjectWithNamespaceAttributes(xw, provider, version, false, typeof(ProjectDescriptor).Name, descriptor);
                        }
                    }

                    // The stream is closed when this block exits, so callers cannot read or seek
                    // it. MemoryStream.ToArray still returns the written bytes after closing, and
                    // that is how ProjectDescriptorToBytes uses it.
                    return result;
                }
            }

            // Callers get null when the provider resolves to null.
            return null;
        }

        /// <summary>
        /// Convert a ProjectDescriptor to an array of bytes
        /// </summary>
        /// <param name="descriptor">the descriptor</param>
        /// <param name="projectDescriptorBase">project descriptor base</param>
        /// <param name="version">the project version</param>
        /// <returns>an array of bytes</returns>
        public static byte[] ProjectDescriptorToBytes(ProjectDescriptor descriptor, ProjectDescriptor projectDescriptorBase, Version version)
        {
            // Requires a non-null stream from ProjectDescriptorToMemoryStream; a null result
            // throws a NullReferenceException here.
            return ProjectDescriptorToMemoryStream(descriptor, projectDescriptorBase, version).ToArray();
        }

        /// <summary>
        /// Copies the public properties from the project descriptor to a crypted project
        /// </summary>
        /// <param name="cryptedProject">the crypted project</param>
        /// <param name="projectDescriptor">the project descriptor</param>
        public static void CopyPublicProperties(JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Entities.CryptedProject cryptedProject, ProjectDescriptor projectDescriptor)
        {
            // Only company, project and user information are copied into the public part.
            // projectDescriptor.GlobalProperties and cryptedProject.PublicProperties must be
            // non-null.
            cryptedProject.PublicProperties.CompanyInformations = projectDescriptor.GlobalProperties.CompanyInformations;
            cryptedProject.PublicProperties.ProjectInformations = projectDescriptor.GlobalProperties.ProjectInformations;
            cryptedProject.PublicProperties.UserInformations = projectDescriptor.GlobalProperties.UserInformations;
        }
    }
}
