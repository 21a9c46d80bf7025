/*
 * Holds a numeric country code and a display name, and ToString returns the name so that a combo
 * box shows it as the item text.
 */
using System;
namespace CountryRegionCityControls
{
    public class Country
    {
        public Country()
        {
        }

        public Country(int Code, String Name)
        {
            this.iCountryCode = Code;
            this.sCountryName = Name;
        }

        private int iCountryCode;
        private String sCountryName;

        public int Code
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

        public string Name
        {
            get
            {
                return sCountryName;
            }
            set
            {
                sCountryName = value;
            }
        }




        /// <summary>
        /// Returns null if the country was built with the empty constructor and Name was never set.
        /// </summary>
        public override string ToString()
        {
            return this.sCountryName;
        }
    }
}
