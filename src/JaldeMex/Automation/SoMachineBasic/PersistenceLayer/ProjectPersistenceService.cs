namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.Xml;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonHelper;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonHelper.Exceptions;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonUtility.Cryptography;
    using JaldeMex.Automation.SoMachineBasic.Entities;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities;
    using JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Entities;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
    using System.Xml;

    /// <summary>
    /// Allows to serialize/deserialize project descriptor objects.
    /// </summary>
    public class ProjectPersistenceService : IProjectPersistence
    {
        #region private fields

        /// <summary>
        /// Shared by every instance, so saves and reloads from any service instance run one at a
        /// time, each between releasing and re-reserving the project.
        /// </summary>
        private static readonly object _lockAction = new object();

        /// <summary>
        /// Character checking is off, so XML text read from decrypted or sample content can hold
        /// characters that a default reader would reject.
        /// </summary>
        private static readonly XmlReaderSettings XmlSettings = new XmlReaderSettings { CheckCharacters = false };

        /// <summary>
        /// Constant to define represents that a string is empty.
        /// </summary>
        private const string EmptyString = "";

        /// <summary>
        /// XML name of the tag that define the version of the project.
        /// </summary>
        private const string XmlTagVersion = "ProjectVersion";

        /// <summary>
        /// The version used to serialize/deserialize project files.
        /// This should be not used to create project descriptors.
        /// </summary>
        private readonly Version _maxProjectVersionSupported;

        /// <summary>
        /// Allow to serialize xml from project entities;
        /// </summary>
        private readonly ITypeSerializerProvider _serializationProvider;

        /// <summary>
        /// Service that handle version of the project.
        /// </summary>
        private readonly IManagementLevelService _managementLevelService;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectPersistenceService"/> class.
        /// </summary>
        /// <param name="provider">Serialization provider.</param>
        /// <param name="managementLevelService">Service that handle management level.</param>
        public ProjectPersistenceService(ITypeSerializerProvider provider, IManagementLevelService managementLevelService)
        {
            if (provider == null)
            {
                throw new ArgumentNullException("provider");
            }

            if (managementLevelService == null)
            {
                throw new ArgumentException("managementLevelService");
            }

            this._serializationProvider = provider;
            this._managementLevelService = managementLevelService;
            // Read once at construction. Any file whose ProjectVersion is above this is refused
            // with ProjectVersionNotSupported, and every save writes with this version.
            this._maxProjectVersionSupported = managementLevelService.GetMaxProjectVersionAvailable();
        }

        /// <summary>
        /// Loads the project descriptor from the specified file name.
        /// </summary>
        /// <param name="fullName">Full path and name of the project file.</param>
        /// <param name="oldprojectStream">The stream used for loading test to verify if old protected project.</param>
        /// <returns>The deserialized project descriptor.</returns>
        public ProjectDescriptor Load(string fullName, FileStream oldprojectStream)
        {
            this.LogInfo("Load file {0}", fullName);

            // The caller's test stream is closed first so the file is not left held open while it
            // is read again by path.
            if (oldprojectStream != null)
            {
                oldprojectStream.Close();
                oldprojectStream.Dispose();
            }

            return this.Load(fullName, (ProjectDescriptor)null);
        }

        /// <summary>
        /// Loads the project descriptor from the specified file name, by assigning properties to the project descriptor
        /// passed in parameter. This load is used when you needed an optimize load, for example to apply a sample.
        /// </summary>
        /// <param name="fullName">Full path and name of the project file.</param>
        /// <param name="projectDescriptor">The project descriptor to assign.</param>
        /// <returns>Specified project descriptor.</returns>
        public ProjectDescriptor OptimizedLoad(string fullName, ProjectDescriptor projectDescriptor)
        {
            this.LogInfo("Quick load file {0}", fullName);

            // The descriptor's hold on its file is released before it is refilled from the file,
            // because Load assigns into this same instance.
            projectDescriptor.ReleaseProject();
            return this.Load(fullName, projectDescriptor);
        }

        /// <summary>
        /// Saves the specified project descriptor.
        /// </summary>
        /// <param name="descriptor">Project that has to be saved.</param>
        /// <param name="retryNumber">Number of retry to save.</param>
        public void Save(ProjectDescriptor descriptor, int retryNumber = 0)
        {
            if (descriptor != null)
            {
                this.LogInfo("Save project {0}", descriptor.FullName);
            }

            // A null base selects a full write rather than one compared against a previous
            // descriptor.
            this.Save(descriptor, (ProjectDescriptor)null);
        }

        /// <summary>
        /// Quick save of the current project. Has to be used when saving is done just after the opening of the project.
        /// </summary>
        /// <param name="currentProject">The current project descriptor to save.</param>
        /// <param name="projectBase">The project descriptor used just before during last load or save.</param>
        public void OptimizedSave(ProjectDescriptor currentProject, ProjectDescriptor projectBase)
        {
            if (currentProject != null)
            {
                this.LogInfo("Quick save project {0}", currentProject.FullName);
            }

            this.Save(currentProject, projectBase);
        }

        /// <summary>
        /// Reload the current project. Used to verify if the save and load is still consistent with the technical entities.
        /// </summary>
        /// <param name="projectDescriptor">The project descriptor to reload. Has to be the one loaded from available project.</param>
        /// <param name="tempFilePath">The file to use to process reload of the project in temporary folder.</param>
        /// <returns>The reloaded project descriptor.</returns>
        public ProjectDescriptor Reload(ProjectDescriptor projectDescriptor, string tempFilePath)
        {
            if (projectDescriptor != null)
            {
                this.LogInfo("Reload project {0}", projectDescriptor.FullName);
            }

            return this.Reload(projectDescriptor, null, null, tempFilePath);
        }

        /// <summary>
        /// Quick reload the current project. Used to verify if the save and load is still consistent with the technical entities. Has to be used when reloading is done just after the opening of the project.
        /// </summary>
        /// <param name="projectDescriptor">The project descriptor to reload. Has to be the one loaded from available project.</param>
        /// <param name="projectBaseLoad">The project descriptor used previously during load of the project.</param>
        /// <param name="projectBaseSave">The project descriptor used previously during save of the project.</param>
        /// <param name="tempFilePath">The file to use to process reload of the project in temporary folder.</param>
        /// <returns>The reloaded project descriptor.</returns>
        public ProjectDescriptor OptimizedReload(ProjectDescriptor projectDescriptor, ProjectDescriptor projectBaseLoad, ProjectDescriptor projectBaseSave, string tempFilePath)
        {
            if (projectDescriptor != null)
            {
                this.LogInfo("Quick reload project {0}", projectDescriptor.FullName);
            }

            return this.Reload(projectDescriptor, projectBaseLoad, projectBaseSave, tempFilePath);
        }

        /// <summary>
        /// Get the information of the loading.
        /// </summary>
        /// <param name="fullName">Full name of the project to get infos from.</param>
        /// <returns>The management level and reference in project.</returns>
        public Tuple<string, ManagementLevel> GetInfosFromProjectLoading(string fullName)
        {
            // Item1 tells whether the root is a CryptedProject, and Item2 is the version read from
            // the file, or the ProjectManager default when the file has no ProjectVersion tag.
            Tuple<bool, Version> isCrypted = this.IsCryptedProject(fullName);
            bool cryted = isCrypted.Item1;
            Version version = isCrypted.Item2;
            if (cryted)
            {
                // The protected payload is decrypted and decompressed fully in memory, so nothing
                // decrypted is written to disk.
                using (MemoryStream memoryStream = new MemoryStream(this.GetBytesFromCryptedProject(fullName, version)))
                {
                    return ExtractInfosFromProjectLoading(memoryStream);
                }
            }
            else
            {
                // Ok opening is done in read only mode.
                using (MemoryStream memoryStream = this.OpenStream(fullName))
                {
                    return ExtractInfosFromProjectLoading(memoryStream);
                }
            }
        }

        /// <summary>
        /// Get the information of the project.
        /// </summary>
        /// <param name="fullName">Full name of the project to get infos from.</param>
        /// <returns>The project informations name and description.</returns>
        public ProjectInformations GetProjectInfosFromTemplates(string fullName)
        {
            Tuple<bool, Version> isCrypted = this.IsCryptedProject(fullName);
            bool cryted = isCrypted.Item1;
            Version version = isCrypted.Item2;
            if (cryted)
            {
                using (MemoryStream memoryStream = new MemoryStream(this.GetBytesFromCryptedProject(fullName, version)))
                {
                    return ExtractProjectInfosFromSamples(memoryStream);
                }
            }
            else
            {
                // Ok opening is done in read only mode.
                using (MemoryStream memoryStream = this.OpenStream(fullName))
                {
                    return ExtractProjectInfosFromSamples(memoryStream);
                }
            }
        }

        /// <summary>
        /// Get the cartridge from sample.
        /// </summary>
        /// <param name="fullName">Full name of the project to get infos from.</param>
        /// <param name="cartridgeNumber">The cartridge number to get 1 or 2 .</param>
        /// <returns>The the cartridge object.</returns>
        public CartridgeObject GetCatridgesFromTemplates(string fullName, int cartridgeNumber)
        {
            Tuple<bool, Version> isCrypted = this.IsCryptedProject(fullName);
            bool cryted = isCrypted.Item1;
            Version version = isCrypted.Item2;
            if (cryted)
            {
                using (MemoryStream memoryStream = new MemoryStream(this.GetBytesFromCryptedProject(fullName, version)))
                {
                    return ExtractCatridgesFromSamples(memoryStream, cartridgeNumber);
                }
            }
            else
            {
                // Ok opening is done in read only mode.
                using (MemoryStream memoryStream = this.OpenStream(fullName))
                {
                    return ExtractCatridgesFromSamples(memoryStream, cartridgeNumber);
                }
            }
        }

        /// <summary>
        /// Checks if project is crypted.
        /// <param name="fullName">The project file name.</param>
        /// </summary>
        public Tuple<bool, Version> IsCryptedProject(string fullName)
        {
            bool cryted = false;
            // This default version stays in place when the file has no ProjectVersion element.
            Version version = this._managementLevelService.GetProjectVersion(ManagementLevel.ProjectManager);

            using (XmlReader xmlReader = new XmlTextReaderSecure(this.GetMemoryStreamFromFile(fullName)))
            {
                // Skips the declaration, comments and any other elements until the first
                // ProjectDescriptor or CryptedProject element, or the end of the file.
                while (!xmlReader.EOF
                    && (xmlReader.NodeType != XmlNodeType.Element
                        || (xmlReader.Name != typeof(ProjectDescriptor).Name
                            && xmlReader.Name != typeof(CryptedProject).Name)))
                {
                    xmlReader.Read();
                }

                // When neither root is found the result is simply not protected; unlike the
                // private Load, nothing signals a missing root.
                if (xmlReader.Name == typeof(CryptedProject).Name)
                {
                    cryted = true;
                }

                // Extract the version from XML.
                if (xmlReader.ReadToFollowing(XmlTagVersion))
                {
                    version = ReadWriteXmlHelper.ReadProjectVersion(xmlReader, null);
                    if (version > this._maxProjectVersionSupported)
                    {
                        // Throwing here stops every caller before any serializer for an unknown
                        // version is asked for.
                        throw new ManagementLevelException(ManagementLevelErrorType.ProjectVersionNotSupported, string.Empty);
                    }
                }
            }

            return new Tuple<bool, Version>(cryted, version);
        }

        /// <summary>
        /// Get exactly crypted informations from xml.
        /// </summary>
        /// <param name="fullName">The project file name.</param>
        /// <param name="projectVersion">Current version of project.</param>
        /// <returns>Array of crypted bytes.</returns>
        public byte[] GetRawBytesFromCryptedProject(string fullName, Version projectVersion)
        {
            // The whole file is copied into memory first, so the file is closed before parsing
            // starts and other writers are not blocked.
            using (XmlReader xmlReader = new XmlTextReaderSecure(this.GetMemoryStreamFromFile(fullName)))
            {
                while (!xmlReader.EOF
                       && (xmlReader.NodeType != XmlNodeType.Element
                           || (xmlReader.Name != typeof(ProjectDescriptor).Name
                               && xmlReader.Name != typeof(CryptedProject).Name)))
                {
                    xmlReader.Read();
                }

                // The adapter is looked up by the caller's version, so a file written with a
                // different version needs that version passed in.
                var projectSerializerAdapter = this._serializationProvider.GetSerializerAdapter(typeof(CryptedProject), projectVersion);
                if (projectSerializerAdapter == null)
                {
                    // A null return means no serializer exists for that version, not that the file
                    // is unprotected.
                    return null;
                }

                projectSerializerAdapter.ReadXml(xmlReader);
                var cryptedProject = projectSerializerAdapter.Value as CryptedProject;

                // The Crypted text is Base64 of the compressed, encrypted payload built by
                // CompressAndEncryptProjectInformation.
                return Convert.FromBase64String(cryptedProject.Crypted);
            }
        }

        /// <summary>
        /// Loads the project descriptor from the specified file, optionally assigning properties to the given project descriptor.
        /// </summary>
        /// <param name="fullName">Full path and name of the project file.</param>
        /// <param name="projectDescriptor">The project descriptor to assign, or null.</param>
        /// <returns>The loaded project descriptor.</returns>
        private ProjectDescriptor Load(string fullName, ProjectDescriptor projectDescriptor)
        {
            // The file is parsed twice: a first pass reads only the root kind and the version, and
            // a second pass deserializes with the adapter for that version.
            XmlReader memoryReader;

            // Extract the version from XML.
            Version version = this._managementLevelService.GetProjectVersion(ManagementLevel.ProjectManager);
            bool cryted = false;
            using (XmlReader xmlReader = new XmlTextReaderSecure(this.GetMemoryStreamFromFile(fullName)))
            {
                while (!xmlReader.EOF
                       && (xmlReader.NodeType != XmlNodeType.Element
                           || (xmlReader.Name != typeof(ProjectDescriptor).Name
                               && xmlReader.Name != typeof(CryptedProject).Name)))
                {
                    xmlReader.Read();
                }

                if (xmlReader.Name == typeof(CryptedProject).Name)
                {
                    cryted = true;
                }
                else if (xmlReader.Name != typeof(ProjectDescriptor).Name)
                {
                    // A file whose first matching element is neither root, or that has none, loads
                    // as null instead of throwing.
                    return null;
                }

                if (xmlReader.ReadToFollowing(XmlTagVersion))
                {
                    version = ReadWriteXmlHelper.ReadProjectVersion(xmlReader, null);
                    if (version > this._maxProjectVersionSupported)
                    {
                        throw new ManagementLevelException(ManagementLevelErrorType.ProjectVersionNotSupported, string.Empty);
                    }
                }
            }

            ITypeSerializerAdapter projectSerializerAdapter;

            // Load the file with the reading version.
            using (memoryReader = new XmlTextReaderSecure(this.GetMemoryStreamFromFile(fullName)))
            {
                while (!memoryReader.EOF
                       && (memoryReader.NodeType != XmlNodeType.Element
                           || (memoryReader.Name != typeof(ProjectDescriptor).Name
                               && memoryReader.Name != typeof(CryptedProject).Name)))
                {
                    memoryReader.Read();
                }

                // The ProjectDescriptor adapter is needed for both kinds of file, because a
                // protected file decrypts to a ProjectDescriptor document.
                projectSerializerAdapter = this._serializationProvider.GetSerializerAdapter(typeof(ProjectDescriptor), version);
                if (projectSerializerAdapter == null)
                {
                    return null;
                }

                // No decrypt the normal project.
                if (!cryted)
                {
                    // When a target descriptor is given it is filled in place; otherwise the
                    // adapter builds a new one.
                    if (projectDescriptor != null)
                    {
                        projectSerializerAdapter.Value = projectDescriptor;
                    }

                    projectSerializerAdapter.ReadXml(memoryReader);
                }
                else
                {
                    // get the crypted serializer.
                    var cryptSerializerAdapter = this._serializationProvider.GetSerializerAdapter(typeof(CryptedProject), version);
                    if (cryptSerializerAdapter == null)
                    {
                        return null;
                    }

                    cryptSerializerAdapter.ReadXml(memoryReader);
                    var cryptedProject = cryptSerializerAdapter.Value as CryptedProject;
                    // Reverses Save: Base64 decode, then decrypt and decompress to get the inner
                    // XML bytes.
                    var mytab = Convert.FromBase64String(cryptedProject.Crypted);

                    // decrypting some projectinfo.
                    var tabdescriptor = EncryptionHelper.DecryptAndDecompress(mytab);
                    using (var descriptorMemoryStream = new MemoryStream(tabdescriptor))
                    {
                        using (var vreader = XmlReader.Create(descriptorMemoryStream, XmlSettings))
                        {
                            // Old project could contain ProjectDescriptor name as a roots. We search it in that case.
                            if (vreader.Name != typeof(ProjectDescriptor).Name)
                            {
                                // If the inner XML has no ProjectDescriptor element nothing is
                                // read, and the adapter's current value is returned unchanged.
                                if (vreader.ReadToFollowing(typeof(ProjectDescriptor).Name))
                                {
                                    if (projectDescriptor != null)
                                    {
                                        projectSerializerAdapter.Value = projectDescriptor;
                                    }

                                    projectSerializerAdapter.ReadXml(vreader);
                                }
                            }
                            else
                            {
                                if (projectDescriptor != null)
                                {
                                    projectSerializerAdapter.Value = projectDescriptor;
                                }

                                projectSerializerAdapter.ReadXml(vreader);
                            }
                        }
                    }
                }
            }

            this.LogInfo("End load file");
            // Returns the given descriptor when one was passed and filled, otherwise the instance
            // the adapter built.
            return projectSerializerAdapter.Value as ProjectDescriptor;
        }

        /// <summary>
        /// Save the current project.
        /// </summary>
        /// <param name="currentProject">The project to save.</param>
        /// <param name="projectBase">The base project reference comparison.</param>
        private void Save(ProjectDescriptor currentProject, ProjectDescriptor projectBase)
        {
            // The project is written to a temporary file first, so a failure while serializing
            // leaves the existing project file untouched.
            string tempFileName = Path.GetTempFileName();
            bool isSerialized = false;
            try
            {
                lock (_lockAction)
                {
                    // The file hold is released so the destination can be overwritten, then taken
                    // again once the copy is done.
                    currentProject.ReleaseProject();

                    if (currentProject.GlobalProperties.ProjectProtection.Active)
                    {
                        CryptedProject cryptedProject = new CryptedProject();
                        // Public properties are copied onto the wrapper in clear text, so details
                        // such as the version stay readable without decrypting.
                        ProjectDescriptorHelper.CopyPublicProperties(cryptedProject, currentProject);
                        // Only the inner ProjectDescriptor is compressed and encrypted; the base
                        // descriptor still allows a compared write of that inner XML.
                        cryptedProject.Crypted = CompressAndEncryptProjectInformation(currentProject, projectBase, this._maxProjectVersionSupported);

                        // The wrapper has no base to compare against, so it is always written in
                        // full.
                        isSerialized = this.SerializeProjectToFile(tempFileName, cryptedProject, null);
                        // The key is reset after every protected save, so the next protect or
                        // unprotect call starts without it.
                        EncryptionHelper.ResetKey();
                    }
                    else
                    {
                        isSerialized = this.SerializeProjectToFile(tempFileName, currentProject, projectBase);
                    }

                    if (isSerialized)
                    {
                        // Overwrites the real project file in one copy, only after the whole
                        // temporary file has been written.
                        File.Copy(tempFileName, currentProject.FullName, true);
                    }

                    // Runs only when no exception was thrown above; on failure the project stays
                    // released and the exception is rethrown.
                    currentProject.ReserveProject(currentProject.FullName);
                }
            }
            catch (IOException ioException)
            {
                this.LogWarnWithDump("Issue on saving the project. Exception {0}\nProject {1}", ioException, tempFileName);
                throw;
            }
            catch (Exception exception)
            {
                this.LogWarnWithDump("Issue on saving the project. Exception {0}\nProject {1}", exception, tempFileName);
                throw;
            }
            finally
            {
                // The temporary file is removed on success and on failure alike.
                File.Delete(tempFileName);
            }

            this.LogInfo("End save file");
        }

        /// <summary>
        /// Reload the current project. Used to verify if the save and load is still consistent with the technical entities.
        /// </summary>
        /// <param name="projectDescriptor">The project descriptor to reload. Has to be the one loaded from available project.</param>
        /// <param name="projectBaseLoad">The project descriptor used previously during load of the project.</param>
        /// <param name="projectBaseSave">The project descriptor used previously during save of the project.</param>
        /// <param name="tempFilePath">The file to use to process reload of the project in temporary folder.</param>
        /// <returns>The reloaded project descriptor.</returns>
        private ProjectDescriptor Reload(ProjectDescriptor projectDescriptor, ProjectDescriptor projectBaseLoad, ProjectDescriptor projectBaseSave, string tempFilePath)
        {
            try
            {
                if (projectDescriptor != null)
                {
                    lock (_lockAction)
                    {
                        projectDescriptor.ReleaseProject();
                        // The descriptor is written to the caller's temporary path and read back,
                        // so a descriptor that does not survive a round trip shows up here rather
                        // than in the user's file.
                        if (this.SerializeProjectToFile(tempFilePath, projectDescriptor, projectBaseSave))
                        {
                            // Loading into projectBaseLoad refills that instance in place when it
                            // is given; with null a new descriptor is built.
                            return this.Load(tempFilePath, projectBaseLoad);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogWarnWithDump("Issue on saving the project. Exception {0}\nProject {1}", exception, projectDescriptor);
                throw;
            }

            // Returns null when no descriptor was given or nothing was written.
            return null;
        }

        /// <summary>
        /// Saves the project descriptor to the specified XML file.
        /// </summary>
        /// <typeparam name="T">Generic type argument constraint to ProjectDescriptor or CryptedProject.</typeparam>
        /// <param name="path">Path of the folder that contains the project descriptor.</param>
        /// <param name="currentProject">The project descriptor instance to save.</param>
        /// <param name="baseProject">The project descriptor used just before during last load or save.</param>
        /// <returns>True if serialization done.</returns>
        private bool SerializeProjectToFile<T>(string path, T currentProject, T baseProject) where T: class
        {
            // Opening the writer creates or truncates the file at path before anything is written.
            using (XmlTextWriter xmlWriter = new XmlTextWriter(path, System.Text.Encoding.UTF8))
            {
                xmlWriter.Formatting = Formatting.Indented;
                xmlWriter.WriteStartDocument();

                // With a base, the custom writer is given both objects; without one, the whole
                // object is written with namespace attributes.
                if (baseProject != null)
                {
                    // The element name is the type name, ProjectDescriptor or CryptedProject,
                    // which is what the load paths look for as the root.
                    ReadWriteXmlHelper.WriteObjectCustom(xmlWriter, this._serializationProvider, this._maxProjectVersionSupported, false, typeof(T).Name, currentProject, baseProject);
                }
                else
                {
                    ReadWriteXmlHelper.WriteObjectWithNamespaceAttributes(xmlWriter, this._serializationProvider, this._maxProjectVersionSupported, false, typeof(T).Name, currentProject);
                }
            }

            // The result is always true when no exception is thrown.
            return true;
        }

        /// <summary>
        /// Encrypt current project information.
        /// </summary>
        /// <param name="descriptor">The project descriptor.</param>
        /// <param name="projectDescriptorBase">The project descriptor base.</param>
        /// <param name="version">The version used for serialization.</param>
        /// <returns>String that contains serialized encrypted project informations..</returns>
        private static string CompressAndEncryptProjectInformation(ProjectDescriptor descriptor, ProjectDescriptor projectDescriptorBase, Version version)
        {
            byte[] projectDescriptorBytes = ProjectDescriptorHelper.ProjectDescriptorToBytes(descriptor, projectDescriptorBase, version);
            // The compressed, encrypted bytes are stored as Base64 so they fit in an XML text
            // element.
            var cryptedBytes = EncryptionHelper.CompressAndEcrypt(projectDescriptorBytes);
            return Convert.ToBase64String(cryptedBytes);
        }

        /// <summary>
        /// Get memory stream used to handle decrypted project.
        /// </summary>
        /// <param name="fullName">The project file name.</param>
        /// <returns>The memory stream hold in memory.</returns>
        private MemoryStream GetMemoryStreamFromFile(string fullName)
        {
            var myReader = new MemoryStream();

            // This action load the project in memory. So the stream can close.
            using (FileStream fileStream = File.Open(fullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                fileStream.CopyTo(myReader);
            }

            // Rewound so readers start at the first byte; CopyTo leaves the position at the end.
            myReader.Position = 0;
            return myReader;
        }

        /// <summary>
        /// Open the stream to read informations from project file.
        /// </summary>
        /// <param name="fullName">The project file name to open.</param>
        /// <returns>The open stream to read.</returns>
        private MemoryStream OpenStream(string fullName)
        {
            var memoryStream = this.GetMemoryStreamFromFile(fullName);

            bool cryted = false;
            Version version = this._managementLevelService.GetProjectVersion(ManagementLevel.ProjectManager);
            memoryStream.Position = 0;
            // This reader uses default settings, unlike the XmlSettings readers used when
            // extracting details.
            using (XmlReader xmlReader = XmlReader.Create(memoryStream))
            {
                while (!xmlReader.EOF
                       && (xmlReader.NodeType != XmlNodeType.Element
                           || (xmlReader.Name != typeof(ProjectDescriptor).Name
                               && xmlReader.Name != typeof(CryptedProject).Name)))
                {
                    xmlReader.Read();
                }

                if (xmlReader.Name == typeof(CryptedProject).Name)
                {
                    cryted = true;
                }
                else if (xmlReader.Name != typeof(ProjectDescriptor).Name)
                {
                    // A file with no project root gives null, which ExtractInfosFromProjectLoading
                    // turns into InvalidOperationException.
                    return null;
                }

                // Only protected files need their version here, since only they are deserialized
                // in this method.
                if (cryted && xmlReader.ReadToFollowing(XmlTagVersion))
                {
                    version = ReadWriteXmlHelper.ReadProjectVersion(xmlReader, null);
                    if (version > this._maxProjectVersionSupported)
                    {
                        throw new ManagementLevelException(ManagementLevelErrorType.ProjectVersionNotSupported, string.Empty);
                    }
                }
            }

            if (cryted)
            {
                // Rewound so the CryptedProject adapter reads from the root again.
                memoryStream.Position = 0;
                using (XmlReader xmlReader = XmlReader.Create(memoryStream))
                {
                    var cryptSerializerAdapter = this._serializationProvider.GetSerializerAdapter(typeof(CryptedProject), version);
                    if (cryptSerializerAdapter == null)
                    {
                        return null;
                    }

                    cryptSerializerAdapter.ReadXml(xmlReader);
                    var cryptedProject = cryptSerializerAdapter.Value as CryptedProject;
                    if (cryptedProject != null)
                    {
                        var mytab = Convert.FromBase64String(cryptedProject.Crypted);

                        // decrypting some projectinfo.
                        var tabdescriptor = EncryptionHelper.DecryptAndDecompress(mytab);
                        using (var descriptorMemoryStream = new MemoryStream(tabdescriptor))
                        {
                            return descriptorMemoryStream;
                        }
                    }
                }
            }

            // An unprotected file is returned as its own in-memory copy, rewound to the start
            // before parsing.
            return memoryStream;
        }

        /// <summary>
        /// Get the bytes from a decrypted project.
        /// </summary>
        /// <param name="fullName">The project file name.</param>
        /// <param name="projectVersion">Current version of project.</param>
        /// <returns>The array of byte descrypted.</returns>
        private byte[] GetBytesFromCryptedProject(string fullName, Version projectVersion)
        {
            // A null from GetRawBytesFromCryptedProject, when no serializer matches the version,
            // is passed straight on to the decrypt step.
            return EncryptionHelper.DecryptAndDecompress(this.GetRawBytesFromCryptedProject(fullName, projectVersion));
        }

        /// <summary>
        /// Extract infos from stream.
        /// </summary>
        /// <param name="memoryStream">The input stream to handle.</param>
        /// <returns>The management level and reference in project.</returns>
        private static Tuple<string, ManagementLevel> ExtractInfosFromProjectLoading(MemoryStream memoryStream)
        {
            if (memoryStream == null)
            {
                throw new InvalidOperationException();
            }

            // ProjectManager and an empty reference are the results when the matching elements are
            // missing.
            ManagementLevel managementLevel = ManagementLevel.ProjectManager;
            string projectReference = EmptyString;
            memoryStream.Position = 0;
            using (XmlReader xmlReader = XmlReader.Create(memoryStream, XmlSettings))
            {
                // The depth check keeps only a ManagementLevel near the root, so an element with
                // the same name deeper in the tree is ignored.
                if (xmlReader.ReadToFollowing("ManagementLevel") && xmlReader.Depth < 2)
                {
                    managementLevel = ReadWriteXmlHelper.ReadStructObject(xmlReader, managementLevel);
                }
            }

            // Start to read from the begining
            memoryStream.Position = 0;
            using (XmlReader xmlReader = XmlReader.Create(memoryStream, XmlSettings))
            {
                // The chain follows document order: the first Reference after the first Cpu, after
                // the first Plc, after the first HardwareConfiguration.
                if (xmlReader.ReadToFollowing("HardwareConfiguration") && xmlReader.ReadToFollowing("Plc") && xmlReader.ReadToFollowing("Cpu") && xmlReader.ReadToFollowing("Reference"))
                {
                    projectReference = ReadWriteXmlHelper.ReadString(xmlReader);
                }
            }

            return new Tuple<string, ManagementLevel>(projectReference, managementLevel);
        }

        /// <summary>
        /// Extract project information from a memory stream.
        /// </summary>
        /// <param name="memoryStream">The memory stream to search in.</param>
        /// <returns>The project information corresponding.</returns>
        private static ProjectInformations ExtractProjectInfosFromSamples(MemoryStream memoryStream)
        {
            string projectName = string.Empty;
            string projecDescription = string.Empty;
            memoryStream.Position = 0;
            using (XmlReader xmlReader = XmlReader.Create(memoryStream, XmlSettings))
            {
                // Missing elements leave the name empty rather than failing.
                if (xmlReader.ReadToFollowing("GlobalProperties")
                    && xmlReader.ReadToFollowing(typeof(ProjectInformations).Name)
                    && xmlReader.ReadToFollowing("Name"))
                {
                    projectName = ReadWriteXmlHelper.ReadString(xmlReader);
                }
            }

            // Start to read from the begining
            memoryStream.Position = 0;
            using (XmlReader xmlReader = XmlReader.Create(memoryStream, XmlSettings))
            {
                if (xmlReader.ReadToFollowing("GlobalProperties")
                    && xmlReader.ReadToFollowing(typeof(ProjectInformations).Name)
                    && xmlReader.ReadToFollowing("Description"))
                {
                    projecDescription = ReadWriteXmlHelper.ReadString(xmlReader);
                }
            }

            // The false argument is passed through to the ProjectInformations constructor as
            // given.
            return new ProjectInformations(false) {
                Name = projectName,
                Description = projecDescription,
            };
        }

        /// <summary>
        /// Extract the cartridge from a project sample memory stream.
        /// </summary>
        /// <param name="memoryStream">The memory stream to search in.</param>
        /// <param name="cartridgeNumber">The cartridge number to search for. Has to be 1 or 2.</param>
        /// <returns>The cartridge corresponding. Returns null in case of problem.</returns>
        private static CartridgeObject ExtractCatridgesFromSamples(MemoryStream memoryStream, int cartridgeNumber)
        {
            CartridgeObject cartridge = null;
            memoryStream.Position = 0;
            using (XmlReader xmlReader = XmlReader.Create(memoryStream, XmlSettings))
            {
                if (xmlReader.ReadToFollowing("HardwareConfiguration") && xmlReader.ReadToFollowing("Plc"))
                {
                    // Any other number returns null without searching, for example 3 or 0.
                    if (cartridgeNumber == 1 || cartridgeNumber == 2)
                    {
                        // Builds the element name, for example Cartridge2 when 2 is passed.
                        if (xmlReader.ReadToFollowing("Cartridge" + cartridgeNumber))
                        {
                            // A cartridge with no Reference after it is still returned, with its
                            // Reference left unset.
                            cartridge = new CartridgeObject();
                            // The search is not confined to the cartridge element, so a later
                            // Reference elsewhere can be read when the cartridge has none.
                            if (xmlReader.ReadToFollowing("Reference"))
                            {
                                cartridge.Reference = ReadWriteXmlHelper.ReadString(xmlReader);
                            }
                        }
                    }
                }
            }

            return cartridge;
        }
    }
}
