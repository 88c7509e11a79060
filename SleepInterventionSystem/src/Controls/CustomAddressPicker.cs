/*
 * A two-column Syncfusion picker: the first column picks a category, and the second lists that
 * category's addresses from AddressHelper. Address is the ItemsSource. When the first selection
 * changes, its second entry is swapped for the matching list in Address2.
 * PopulateAddressCollection makes the same swap before preselecting a given address.
 */
using Syncfusion.SfPicker.XForms;
using System;
using System.Collections.ObjectModel;
using SleepInterventionSystem.Helpers;
using System.Linq;

namespace SleepInterventionSystem.Controls
{
    public class CustomAddressPicker : SfPicker
    {
        const string VILLAGE = "农村";
        public ObservableCollection<object> Address { get; set; }
        /// <summary>
        /// Address1 and Address2 are index-aligned: category i in Address1 owns address list i in
        /// Address2.
        /// </summary>
        internal ObservableCollection<object> Address1 { get; set; }
        internal ObservableCollection<ObservableCollection<object>> Address2 { get; set; }
        public CustomAddressPicker()
        {
            Address = new ObservableCollection<object>();
            Address1 = new ObservableCollection<object>() { "城市", VILLAGE };
            Address2 = new ObservableCollection<ObservableCollection<object>>()
            {
                new ObservableCollection<object>(AddressHelper.AddressCity.Values),
                new ObservableCollection<object>(AddressHelper.AddressVillage.Values),
            };

            Address.Add(Address1);
            Address.Add(Address2[0]);

            this.ItemsSource = Address;
            ShowFooter = true;
            ShowHeader = false;            
            ShowColumnHeader = false;
            this.SelectionChanged += CustomAddressPicker_SelectionChanged;
        }

        void CustomAddressPicker_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                var selection = e.NewValue as ObservableCollection<object>;
                if (selection != null && selection.Count > 0)
                {
                    // A one-item selection drops the second column, leaving only the category
                    // column.
                    if (selection.Count == 1)
                    {
                        if (Address.Count == 2)
                        {
                            Address.RemoveAt(1);
                        }
                    }
                    else
                    {
                        // Reference comparison: the second column is replaced only when it is not
                        // already the list for the selected category.
                        if (Address2[Address1.IndexOf(selection[0])] != Address[1])
                        {
                            Address.RemoveAt(1);
                            Address.Add(Address2[Address1.IndexOf(selection[0])]);
                        }

                    }
                }
            }
        }

        public void PopulateAddressCollection(string address)
        {
            int groupIndex = -1;
            // The loop has no break, so if an address appears in both lists the last group wins.
            for (int index = 0; index < Address2.Count; index++)
            {
                if (Address2[index].Contains(address))
                {
                    groupIndex = index;
                }
            }

            if (groupIndex > -1)
            {
                // Reads Address[1], so the second column must be present when this is called.
                if (Address[1] != Address2[groupIndex])
                {
                    Address.RemoveAt(1);
                    Address.Add(Address2[groupIndex]);
                }

                // The selection pairs the category text with the address, one value per column.
                this.SelectedItem = new string[] { Address1[groupIndex].ToString(), address };
            }
        }
    }
}
