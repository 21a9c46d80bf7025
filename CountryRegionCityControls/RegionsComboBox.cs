using System;
using System.Reflection;
using System.IO;
using System.Windows.Forms;

namespace CountryRegionCityControls
{
    public partial class RegionsComboBox : ComboBox
    {
      public RegionsComboBox() : base()
        {
          InitializeComponent();
          DetectCountryChange.CountryChanged += new CountryChangedDelegate(DetectCountryChange_CountryChanged);          
          this.SelectedValueChanged += new EventHandler(RegionsComboBox_SelectedValueChanged);
        }

        /// <summary>
        /// Passes null to the city list when the selection is cleared.
        /// </summary>
        private void RegionsComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
          DetectRegionChange.FireRegionChanged((Region)SelectedItem);
        }

        private CountryComboBoxControl ccbCountry;

        /// <summary>
        /// Once linked through CountryComboBox, only that box's picks reload the list. A null
        /// country, as when the selection is cleared, empties it, since no country has code -1.
        /// </summary>
        private void DetectCountryChange_CountryChanged(CountryChangedEventArgs e) {
          if (this.ccbCountry != null && e.Country != this.ccbCountry.Country) return;
          this.LoadRegionList(e.Country == null ? -1 : e.Country.Code);
        }

        /// <summary>
        /// Setting this does not subscribe to the country box; the static country event still drives
        /// region loading, but only for picks in this box.
        /// </summary>
        public CountryComboBoxControl CountryComboBox
        {
          get {
            return this.ccbCountry; 
          }
          set {
          this.ccbCountry = value;
          }


        }
        private void ccbCountry_SelectionChanged(CountryComboBoxEventArgs e)
        {
         this.LoadRegionList(e.Country.Code);
        }

        private void LoadRegionList(int CountryCode)
        {
            // Loading Embedded Region Code from ASSEMBLY , put this in DLL 
            Assembly objAssembly = Assembly.GetExecutingAssembly();
            Stream objStreamData = objAssembly.GetManifestResourceStream("CountryRegionCityControls.RegionsCode.csv");
            this.Items.Clear();
            // Clearing the text as well as the items keeps a name from the previous country from
            // staying in the edit box.
            this.Text = "";
            // Load CSV File From Embedded Resource
            using (StreamReader objReader = new StreamReader(objStreamData))
            {
                while (objReader.Peek() >= 0)
                {
                    string strReadLine = objReader.ReadLine();
                    string[] strRegionToken = strReadLine.Split(',');
                    // Unlike the country loader, a malformed line here throws out of the loop and
                    // leaves the list partly filled.
                    if(Convert.ToInt32(strRegionToken[0]) == CountryCode)
                    this.Items.Add(new Region(Convert.ToInt32(strRegionToken[0]), Convert.ToInt32(strRegionToken[1]), strRegionToken[2].Replace("\"", "")));
                }
            } 
        }
    }
}
