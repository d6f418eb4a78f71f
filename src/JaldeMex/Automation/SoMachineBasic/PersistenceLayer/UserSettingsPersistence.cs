namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer
{
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.Xml;
    using JaldeMex.Automation.SoMachineBasic.Entities;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
    using System;
    using System.Xml;

    /// <summary>
    /// User settings persistence.
    /// </summary>
    public class UserSettingsPersistence : IUserSettingsPersistence
    {
        #region Private Fields

        /// <summary>
        /// Allow to serialize xml from project entities;
        /// </summary>
        private readonly ITypeSerializerProvider _serializationProvider;

        /// <summary>
        /// The version of the object to handle.
        /// </summary>
        private readonly Version _version;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UserSettingsPersistence"/> class.
        /// </summary>
        /// <param name="provider">The provider used to serialize and deserialize elements.</param>
        /// <param name="managementLevelService">Service that handle management level.</param>
        public UserSettingsPersistence(ITypeSerializerProvider provider, IManagementLevelService managementLevelService)
        {
            this._serializationProvider = provider;
            // Settings use the UserSettingsManager version, which is separate from the project
            // version.
            this._version = managementLevelService.GetProjectVersion(ManagementLevel.UserSettingsManager);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Loads the user settings.
        /// </summary>
        /// <param name="fullName">The full name of the user settings xml file.</param>
        /// <returns>A boolean indicating whether the user settings is loaded correctly.</returns>
        public bool LoadUserSettings(string fullName)
        {
            // The list is cleared before reading, so after a failed load it stays empty.
            UserSettings.Instance.AlreadySavedList.Clear();
            try
            {
                using (XmlReader xmlReader = new XmlTextReaderSecure(fullName))
                {
                    // Skips to the first UserSettings element; the serializer then reads from
                    // there.
                    while (!xmlReader.EOF
                        && (xmlReader.NodeType != XmlNodeType.Element
                            || xmlReader.Name != typeof(UserSettings).Name))
                    {
                        xmlReader.Read();
                    }

                    var serializer = this._serializationProvider.GetSerializerAdapter(typeof(UserSettings), this._version);
                    if (serializer != null)
                    {
                        // Filling the shared instance in place keeps every existing reference to
                        // UserSettings.Instance current.
                        serializer.Value = UserSettings.Instance;
                        serializer.ReadXml(xmlReader);
                        // Returns false when no serializer exists for the version or when reading
                        // throws; values read before a throw stay applied.
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Saves the user settings.
        /// </summary>
        /// <param name="fullName">full name of xml file saving the user settings.</param>
        /// <param name="propertyToSave">The property to save of UserSettings.</param>
        public void SaveUserSettings(string fullName, string propertyToSave)
        {
            // Each property name is recorded once; null or empty names are not added, but the
            // whole file is still written.
            if (!string.IsNullOrEmpty(propertyToSave) && !UserSettings.Instance.AlreadySavedList.Contains(propertyToSave))
            {
                UserSettings.Instance.AlreadySavedList.Add(propertyToSave);
            }

            try
            {
                // The whole settings instance is rewritten each time, not only the named property;
                // any write error is ignored and the caller is not told.
                using (XmlTextWriter xmlWriter = new XmlTextWriter(fullName, System.Text.Encoding.UTF8))
                {
                    xmlWriter.Formatting = Formatting.Indented;
                    xmlWriter.WriteStartDocument();

                    ReadWriteXmlHelper.WriteObjectWithNamespaceAttributes(xmlWriter, this._serializationProvider, this._version, false, typeof(UserSettings).Name, UserSettings.Instance);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
