using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using CommonServiceLocator;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace PersistenceLayer.Tests
{
    /// <summary>
    /// The library composed as its callers compose it: the version service, the provider, and a
    /// service locator that hands out both.
    /// </summary>
    internal static class TestServices
    {
        public static readonly ManagementLevelService ManagementLevelService = new ManagementLevelService();

        public static readonly XmlSerializerProvider Provider = new XmlSerializerProvider(ManagementLevelService);

        static TestServices()
        {
            var locator = new Locator();
            ServiceLocator.SetLocatorProvider(() => locator);
        }

        public static Version MaxVersion
        {
            get { return ManagementLevelService.GetMaxProjectVersionAvailable(); }
        }

        public static ProjectPersistenceService CreateProjectPersistence()
        {
            return new ProjectPersistenceService(Provider, ManagementLevelService);
        }

        /// <summary>
        /// The descriptor as the library writes it at the maximum version, for comparing two descriptors.
        /// </summary>
        public static string ToXml(ProjectDescriptor descriptor)
        {
            return Encoding.UTF8.GetString(ProjectDescriptorHelper.ProjectDescriptorToBytes(descriptor, null, MaxVersion));
        }

        /// <summary>
        /// Each distinct GUID replaced by its order of first appearance: grafcet chart elements get
        /// new ids on every load, while the links between them stay.
        /// </summary>
        public static string WithNumberedGuids(string xml)
        {
            var numbers = new Dictionary<string, int>();
            return Regex.Replace(xml, "[0-9a-f]{8}(-[0-9a-f]{4}){3}-[0-9a-f]{12}", match =>
            {
                if (!numbers.TryGetValue(match.Value, out int number))
                {
                    number = numbers.Count;
                    numbers.Add(match.Value, number);
                }

                return "guid" + number;
            });
        }

        /// <summary>
        /// A fresh folder under the system temporary folder.
        /// </summary>
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "PersistenceLayerTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        private sealed class Locator : ServiceLocatorImplBase
        {
            protected override object DoGetInstance(Type serviceType, string key)
            {
                if (serviceType == typeof(IManagementLevelService))
                {
                    return ManagementLevelService;
                }

                if (serviceType == typeof(ITypeSerializerProvider))
                {
                    return Provider;
                }

                throw new ActivationException(serviceType.FullName);
            }

            protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
            {
                return new[] { DoGetInstance(serviceType, null) };
            }
        }
    }
}
