using System;
using System.Collections.Generic;
using System.Linq;

namespace TalneZo
{
    public class ServicesMapping
    {
        public bool AllowMapping { get; set; }
        public List<ServiceMapping> ServicesMappingList { get; set; }

        public ServicesMapping()
        {
            this.ServicesMappingList = new List<ServiceMapping>();
        }

        public List<ServiceMapping> GetActiveDocumentItemCodeMappings(string shipper)
        {
            if (!string.IsNullOrEmpty(shipper))
            {
                return ServicesMappingList.Where(map => map.IsActive && string.Equals(map.ShipperId, shipper, StringComparison.OrdinalIgnoreCase) 
                && map.ListDocumentItemCodes?.Count() > 0 && string.Equals(map.ServicePlacement, "gDocumentItems", StringComparison.OrdinalIgnoreCase)).ToList();
            }
            else
            {
                return ServicesMappingList.Where(map => map.IsActive && map.ListDocumentItemCodes?.Count() > 0 
                && string.Equals(map.ServicePlacement, "gDocumentItems", StringComparison.OrdinalIgnoreCase)).ToList();
            }
        }

        public List<ServiceMapping> GetActiveCustomShippingNamesMappings(string shipper)
        {
            if (!string.IsNullOrEmpty(shipper))
            {
                return ServicesMappingList.Where(map => map.IsActive && string.Equals(map.ShipperId, shipper, StringComparison.OrdinalIgnoreCase)
                && map.ListCustomShippingNames?.Count() > 0 && string.Equals(map.ServicePlacement, "gShipperName", StringComparison.OrdinalIgnoreCase)).ToList();
            }
            else
            {
                return ServicesMappingList.Where(map => map.IsActive && map.ListCustomShippingNames?.Count() > 0
                && string.Equals(map.ServicePlacement, "gShipperName", StringComparison.OrdinalIgnoreCase)).ToList();
            }
        }

        public List<ServiceMapping> ReadMappedServicesFromGridView(List<ServiceMapping> currentMappingList)
        {
            if (Program.frm1.dgvServicesMapping.Rows.Count > 0)
            {
                List<ServiceMapping> mappedServices = new List<ServiceMapping>();
                Program.frm1.dgvServicesMapping.EndEdit();

                foreach (System.Windows.Forms.DataGridViewRow row in Program.frm1.dgvServicesMapping.Rows)
                {
                    ServiceMapping service = new ServiceMapping();
                    service.ShipperId = (string)row.Cells["col_shipper_id"].Value;
                    service.ServiceId = (string)row.Cells["col_service_id"].Value;
                    service.ListDocumentItemCodes = new List<string>();
                    string itemCodes = ((string)(row.Cells["col_item_code"].Value))?.Trim();
                    if (!string.IsNullOrEmpty(itemCodes))
                    {
                        bool isMultipleValues = itemCodes.Contains(';');
                        if (isMultipleValues)
                        {
                            service.ListDocumentItemCodes = itemCodes.Split(';')?.Select(x => x?.Trim())?.Where(x => !string.IsNullOrEmpty(x))?.ToList();
                        }
                        else
                        {
                            service.ListDocumentItemCodes.Add(itemCodes);
                        }
                    }
                    service.ListCustomShippingNames = new List<string>();
                    string customShippingNames = ((string)(row.Cells["col_service_custom_name"].Value))?.Trim();
                    if (!string.IsNullOrEmpty(customShippingNames))
                    {
                        bool isMultipleValues = customShippingNames.Contains(';');
                        if (isMultipleValues)
                        {
                            service.ListCustomShippingNames = customShippingNames.Split(';')?.Select(x => x?.Trim())?.Where(x => !string.IsNullOrEmpty(x))?.ToList();
                        }
                        else
                        {
                            service.ListCustomShippingNames.Add(customShippingNames);
                        }
                    }
                    service.ServicePlacement = (string)row.Cells["col_service_place"].Value;
                    service.IsActive = Convert.ToBoolean(row.Cells["col_is_active"].Value);
                    mappedServices.Add(service);
                }
                return mappedServices;
            }
            else
            {
                foreach (ServiceMapping service in currentMappingList)
                {
                    if (!string.IsNullOrEmpty(service.DocumentItemCode))
                    {
                        if (service.ListDocumentItemCodes == null || service.ListDocumentItemCodes.Count() == 0)
                        {
                            service.ListDocumentItemCodes = new List<string>() { service.DocumentItemCode };
                        }
                    }

                    if (!string.IsNullOrEmpty(service.CustomShippingName))
                    {
                        if (service.ListCustomShippingNames == null || service.ListCustomShippingNames.Count() == 0)
                        {
                            service.ListCustomShippingNames = new List<string>() { service.CustomShippingName };
                        }
                    }
                }
            }
            return currentMappingList;
        }
    }

    public class ServiceMapping
    {
        public string ShipperId { get; set; }
        public string ServiceId { get; set; }
        public string ServicePlacement { get; set; }
        public string DocumentItemCode { get; set; }
        public string CustomShippingName { get; set; }
        public List<string> ListDocumentItemCodes { get; set; }
        public List<string> ListCustomShippingNames { get; set; }
        public bool IsActive { get; set; }
    }
}
