/*
 * Holds one region as read from the regions CSV: the code of its country, its own code and a
 * display name. ToString returns the name so that it can be shown as the item text in a combo box.
 */
using System;

namespace CountryRegionCityControls
{
    public class Region
    {
        public Region()
        {
        }

        public Region(int CountryCode,int RegionCode, String Name)
        {
          this.iCountryCode = CountryCode;
          this.iRegionCode = RegionCode;
          this.sRegionName = Name;          
        }

        private int iCountryCode;
        private int iRegionCode;
        private string sRegionName;

        /// <summary>
        /// RegionsComboBox keeps only the CSV rows whose country code equals that of the picked
        /// country.
        /// </summary>
        public int CountryCode
        {
            get
            {
                return iCountryCode;
            }
            set
            {
                iCountryCode = value;
            }
        }

        /// <summary>
        /// The city list matches this value against its CSV in its decimal string form.
        /// </summary>
        public int RegionCode
        {
            get
            {
                return iRegionCode;
            }
            set
            {
                iRegionCode = value;
            }
        }

        public string Name
        {
            get
            {
                return sRegionName;
            }
            set
            {
                sRegionName = value;
            }
        }

        public override string ToString()
        {
            return this.sRegionName;
        }
    }
}
