/*
 * Passes item storage calls to DataApp.Item and keeps a running item number as JSON of the form
 * {"number": n} in the ItemJson setting. GetItemNumber reads the current number, SaveItemNumber
 * advances it, ResetItemNumber sets it back to 1 and ResetOnDeleteRowItemNumber lowers it by one.
 * Each of them reads the setting, edits the JSON and writes it back.
 */
using Brabetia.Business.Contracts;
using Brabetia.Business.Repo.Extensions;
using Brabetia.Business.ViewModel;
using Brabetia.Data.Entity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace Brabetia.Business.Repo
{
    public class ItemRepo : GenericRepo, IItem
    {
        public void AddToItemTable(ItemViewModel _item)
        {
            DataApp.Item.AddToItemTable(_item.ToItemEntity());
        }

        public ItemViewModel GetItemById(string itemID)
        {
            return DataApp.Item.GetItemById(itemID).ToItemViewModel();
        }

        public List<ItemViewModel> GetItemByInvoiceId(string invoiceID)
        {
            List<ItemViewModel> itemViewModels = new List<ItemViewModel>();
            foreach (Item item in DataApp.Item.GetItemByInvoiceId(invoiceID))
            {
                itemViewModels.Add(item.ToItemViewModel());
            }
            return itemViewModels;
        }

        public List<ItemViewModel> GetItemList()
        {
            List<ItemViewModel> itemViewModels = new List<ItemViewModel>();

            foreach (Item item in DataApp.Item.GetItemList())
            {
                itemViewModels.Add(item.ToItemViewModel());
            }
            return itemViewModels;

        }

        /// <summary>
        /// With no setting yet, the current number is the implied 1, so the first save stores 2 as
        /// a JSON number. Later saves store the incremented value as a JSON string, so 2 becomes
        /// "3"; Convert.ToInt32 of ToString reads either form.
        /// </summary>
        public void SaveItemNumber()
        {
            var json = DataApp.Settings.GetSettingsValue("ItemJson").SettingsValue;
            var numb = 0;
            if (json != null)
            {
                var oldjson = JObject.Parse(json);
                numb = Convert.ToInt32(oldjson["number"].ToString());
                numb++;
                oldjson["number"] = numb.ToString();
                var datanew = JsonConvert.SerializeObject(oldjson);
                DataApp.Settings.UpdateSettingsValue("ItemJson", datanew);
            }
            else
            {
                numb = 2;
                var instertnumber = new JObject();
                instertnumber.Add("number", numb);
                var jsonString = JsonConvert.SerializeObject(instertnumber);
                DataApp.Settings.AddToSettingsValue("ItemJson", jsonString);
            }
        }

        /// <summary>
        /// Returns "1" when the setting has never been written, which matches the 2 that
        /// SaveItemNumber stores next.
        /// </summary>
        public string GetItemNumber()
        {
            var json = DataApp.Settings.GetSettingsValue("ItemJson").SettingsValue;
            var numb = 0;
            if (json != null)
            {
                var oldjson = JObject.Parse(json);
                numb = Convert.ToInt32(oldjson["number"].ToString());
                return numb.ToString();
            }
            else
            {
                numb = 1;
                return numb.ToString();
            }

        }

        public void UpdateItem(ItemViewModel _item)
        {
            DataApp.Item.UpdateItem(_item.ToItemEntity());
        }

        /// <summary>
        /// Does nothing when the setting is missing, because GetItemNumber already reports 1 in
        /// that case.
        /// </summary>
        public void ResetItemNumber()
        {
            var json = DataApp.Settings.GetSettingsValue("ItemJson").SettingsValue;
            var numb = 1;
            if (json != null)
            {
                var oldjson = JObject.Parse(json);
                oldjson["number"] = numb.ToString();

                var jsonString = JsonConvert.SerializeObject(oldjson);
                DataApp.Settings.UpdateSettingsValue("ItemJson", jsonString);
            }
        }

        public void ResetOnDeleteRowItemNumber()
        {
            var json = DataApp.Settings.GetSettingsValue("ItemJson").SettingsValue;
            if (json != null)
            {
                var oldjson = new JObject();
                oldjson = JObject.Parse(json);
                // Parsed as Int16, so a stored number above 32767 throws OverflowException. There
                // is no lower bound: 1 becomes 0 and 0 becomes -1.
                var val = Convert.ToInt16(oldjson["number"].ToString()) - 1;
                oldjson["number"] = val.ToString();
                DataApp.Settings.UpdateSettingsValue("ItemJson", oldjson.ToString());
            }
        }

        public Guid GenerateID()
        {
            return Guid.NewGuid();
        }
    }
}
