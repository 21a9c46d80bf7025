/*
 * Lists the cities of whichever region was last picked, driven by the static region and country
 * change events rather than by a direct link to a region box. The constructor subscribes both
 * handlers and Dispose removes them. A region change reloads the list from the embedded city CSV,
 * and a country change empties it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Windows.Forms;

namespace CountryRegionCityControls
{
    public partial class CitiesComboBox : ComboBox
    {
      public CitiesComboBox() :base()
        {
          InitializeComponent();
          DetectRegionChange.RegionChanged += new RegionChangedDelegate(DetectRegionChange_RegionChanged);          
          DetectCountryChange.CountryChanged += new CountryChangedDelegate(DetectCountryChange_CountryChanged);
        }

      /// <summary>
      /// Clears the old cities and any typed text so they do not outlive the country they belong
      /// to.
      /// </summary>
      private void DetectCountryChange_CountryChanged(CountryChangedEventArgs e) {
        this.Items.Clear();
        this.Text = string.Empty;
      }

      private void DetectRegionChange_RegionChanged(RegionChangedEventArgs e) {
        // A null region, raised when the region selection is cleared, leaves the list empty.
        FillList(e.Region);
      }

      private void FillList(Region Region)
      {
        // Loading Embedded City List from ASSEMBLY , put this in DLL 
        Assembly objAssembly = Assembly.GetExecutingAssembly();
        Stream objStreamData = objAssembly.GetManifestResourceStream("CountryRegionCityControls.Cities.csv");
        this.Items.Clear();
        this.Text = "";
        // Load CSV File From Embedded Resource
        using (StreamReader objReader = new StreamReader(objStreamData))
        {
          while (objReader.Peek() >= 0)
          {
            string strReadLine = objReader.ReadLine();
            // The first field holds one or more region codes separated by semicolons, and the
            // second holds the city name, so "12;15,Springfield" is added for region 12 or region
            // 15.
            string[] strCityToken = strReadLine.Split(',');
            string[] RegionTokens = strCityToken[0].Split(';');
            foreach (string StrRegion in RegionTokens)
            {
             // The match compares strings, so a CSV code written as "012" would not match region
             // code 12.
             if(Region != null && StrRegion == Region.RegionCode.ToString())
             {
              this.Items.Add(strCityToken[1]);
             }
            }
          }
        } 
      }
    }
}
