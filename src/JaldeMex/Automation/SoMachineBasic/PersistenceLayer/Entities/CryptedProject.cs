/*
 * Holds a stored project as an opaque Crypted string next to a PublicProperties object that groups
 * user, company and project information, both types marked Serializable so a serializer can
 * persist them as a pair.
 */
using System;
using JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Entities
{
    [Serializable]
    public sealed class CryptedProject
    {
        private string _crypted;
        private PublicProperties _publicProperties;
        
        public string Crypted
        {
            get { return _crypted; }
            set { _crypted = value; }
        }

        public PublicProperties PublicProperties
        {
            get { return _publicProperties; }
            set { _publicProperties = value; }
        }

        /// <summary>
        /// Filling PublicProperties here lets callers reach its members without a null check on the
        /// container, though its three groups stay null until they are assigned.
        /// </summary>
        public CryptedProject()
        {
            this.PublicProperties = new PublicProperties();
        }
    }

    [Serializable]
    public sealed class PublicProperties
    {
        private UserInformations _userInformations;
        private CompanyInformations _companyInformations;
        private ProjectInformations _projectInformations;

        public UserInformations UserInformations
        {
            get { return _userInformations; }
            set { _userInformations = value; }
        }

        public CompanyInformations CompanyInformations
        {
            get { return _companyInformations; }
            set { _companyInformations = value; }
        }

        public ProjectInformations ProjectInformations
        {
            get { return _projectInformations; }
            set { _projectInformations = value; }
        }
        
    }
}
