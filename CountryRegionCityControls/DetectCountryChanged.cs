using System;

namespace CountryRegionCityControls
{
  public class CountryChangedEventArgs : EventArgs {
    public Country Country;
    public CountryChangedEventArgs(Country Country) {

      this.Country = Country;
    }
  }

  public delegate void CountryChangedDelegate(CountryChangedEventArgs e);

  /// <summary>
  /// Static hub that connects a country box to every region and city box without direct references.
  /// </summary>
  public static class DetectCountryChange {

    public static event CountryChangedDelegate CountryChanged;

    // We Pass the object back from the Country Combo
    public static void FireCountryChanged(Country Country) {
      // Handlers are held statically; the region and city boxes remove theirs when disposed.
      if (CountryChanged != null) CountryChanged(new CountryChangedEventArgs(Country));
    }


  }
}
