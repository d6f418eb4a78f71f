namespace JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties
{
    /// <summary>
    /// The company behind the project: name, address, phone, web site and logo.
    /// </summary>
    public class CompanyInformations
    {
        public string Name { get; set; }

        public string PhoneNumber { get; set; }

        public string Street { get; set; }

        public string City { get; set; }

        public string ZipCode { get; set; }

        public string State { get; set; }

        public string Country { get; set; }

        public string WebSite { get; set; }

        public string Logo { get; set; }
    }
}
