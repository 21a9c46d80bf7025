/*
 * Static relay through which a region box's picks reach every subscribed city box in the process;
 * the Region can be null when the selection is cleared.
 */
using System;

namespace CountryRegionCityControls
{
 public class RegionChangedEventArgs : EventArgs {
    public Region Region;
    public RegionChangedEventArgs(Region Region) {

      this.Region = Region;
    }
  }

  public delegate void RegionChangedDelegate(RegionChangedEventArgs e);

  public static class DetectRegionChange {

    public static event RegionChangedDelegate RegionChanged;

    // We Pass the object back from the Region Combo
    public static void FireRegionChanged(Region Region) {
      // Does nothing when no handler is subscribed.
      if (RegionChanged != null) RegionChanged(new RegionChangedEventArgs(Region));
    }


  }
}
