/*
 * Event arguments and a delegate for the country box's SelectionChanged event, carrying the picked
 * Country.
 */
using System;

namespace CountryRegionCityControls
{
  public class CountryComboBoxEventArgs : EventArgs {
    public Country Country;
    public CountryComboBoxEventArgs(Country Country) {

      this.Country = Country;
    }
  }

  public delegate void CountryComboBoxChangedDelegate(CountryComboBoxEventArgs e);
}
