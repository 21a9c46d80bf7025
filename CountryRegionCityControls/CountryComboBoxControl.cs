using System;
using System.Reflection;
using System.IO;
using System.Windows.Forms;

namespace CountryRegionCityControls
{
  public partial class CountryComboBoxControl : ComboBox
    {
        public CountryComboBoxControl() : base()
        {
          InitializeComponent();
          this.SelectedValueChanged += new EventHandler(CountryComboBoxControl_SelectedValueChanged);
        }

        # region Protected

        /// <summary>
        /// Runs on every parent change, so the list is rebuilt and any current selection is lost
        /// when the control is moved.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
          // The FillCountryList method is called at the time of the on parentchanged automatically, but you can put it anywhere
          FillCountryList();
          base.OnParentChanged(e);
        }

        # endregion

        public event CountryComboBoxChangedDelegate SelectionChanged;

        private void CountryComboBoxControl_SelectedValueChanged(object sender, EventArgs e) {
          // Interrogates whether any methods have subscribed or not! not , then its going to be null
          // if its not null, then we invoke the delegate and fire it and return back the Country that has been selected in the combo box
            if (SelectionChanged != null) {
              SelectionChanged(new CountryComboBoxEventArgs((Country)this.SelectedItem));
            }
          // This static event reaches every city list in the process, not just the ones on this
          // form, and every region list that is not linked to another country box.
          DetectCountryChange.FireCountryChanged((Country)this.SelectedItem);
        }

        # region Get Current Country Property

        /// <summary>
        /// Null when nothing is selected.
        /// </summary>
        public Country Country
        {
            get
            {
                return (Country)this.SelectedItem;
            }
        }

        # endregion 


        private void FillCountryList()
        {
            // Loading Embedded Country Code from ASSEMBLY , put this in DLL 
            Assembly objAssembly = Assembly.GetExecutingAssembly();
            Stream objStreamData = objAssembly.GetManifestResourceStream("CountryRegionCityControls.CountriesCity.csv");
            // Clearing first keeps repeated parent changes from duplicating entries.
            this.Items.Clear();
            
            // Load CSV File From Embedded Resource
            using (StreamReader objReader = new StreamReader(objStreamData))
            {
                while (objReader.Peek() >= 0)
                {
                    string strReadLine = objReader.ReadLine();
                    string[] strCountryToken = strReadLine.Split(',');
                    // Lines whose code is not an integer or that have fewer than two fields are
                    // skipped silently; quotes around the name are removed.
                    try
                    {
                        this.Items.Add(new Country(Convert.ToInt32(strCountryToken[0]), strCountryToken[1].Replace("\"","")));
                    }
                    catch
                    {
                    }
                }
            } 
        }
    }
}
