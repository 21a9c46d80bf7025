/*
 * Checks both country-box libraries by selecting items by display name and reading back items,
 * events and linked lists. Each test gets fresh boxes that share one form, so they find each
 * other. The CountryRegionCityControls boxes are checked as country to region to city, and the
 * CountryRegionControls pair as country to region. A shared helper checks explicit linking,
 * clearing and disposal for both region boxes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using One = CountryRegionCityControls;
using Two = CountryRegionControls;

// Windows Forms under Mono wants one thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ControlsTests
{
    static void Pick(ComboBox box, string name)
    {
        // FindStringExact returns -1 for a name not listed, which leaves the box with no
        // selection.
        box.SelectedIndex = box.FindStringExact(name);
    }

    static string[] Names(ComboBox box)
    {
        // Items are compared by their ToString text, which is the name shown in the box.
        return box.Items.Cast<object>().Select(item => item.ToString()).ToArray();
    }

    // Once linked, a region box ignores another country box; a cleared country empties it, and a
    // disposed box no longer follows the picks.
    static void CheckLinkClearAndDispose(ComboBox country, ComboBox other, ComboBox region, System.Action link)
    {
        // The second country box sits on a form of its own, so it has a full list to pick from.
        new Form().Controls.Add(other);
        link();
        Pick(country, "Canada");
        Pick(other, "Germany");
        // Canada has 13 regions, so this count shows the later Germany pick in the other box was
        // ignored.
        Assert.Equal(13, region.Items.Count);
        country.SelectedIndex = -1;
        Assert.Empty(region.Items);
        region.Dispose();
        Pick(country, "Canada");
        Assert.Empty(region.Items);
    }

    // The CountryRegionCityControls boxes as the example puts them on a form.
    readonly One.CountryComboBoxControl country = new One.CountryComboBoxControl();
    readonly One.RegionsComboBox region = new One.RegionsComboBox();
    readonly One.CitiesComboBox city = new One.CitiesComboBox();

    /// <summary>
    /// xUnit makes a new instance for every test, so each test starts with unselected boxes on a
    /// new form.
    /// </summary>
    public ControlsTests()
    {
        new Form().Controls.AddRange(new Control[] { country, region, city });
    }

    [Fact]
    public void CountryBoxListsEveryCountryWithoutQuotes()
    {
        // The list holds ten countries, and the first is Australia with code 36.
        Assert.Equal(10, country.Items.Count);
        One.Country first = (One.Country)country.Items[0];
        Assert.Equal(36, first.Code);
        Assert.Equal("Australia", first.Name);
        Assert.Contains("United Kingdom", Names(country));
        Assert.DoesNotContain(Names(country), name => name.Contains("\""));
        // A move to another form reloads the list rather than adding the countries twice.
        new Form().Controls.Add(country);
        Assert.Equal(10, country.Items.Count);
    }

    [Fact]
    public void PickingACountryAnnouncesItOnce()
    {
        var fromBox = new List<One.Country>();
        var fromHub = new List<One.Country>();
        // The box's own event and the static hub event are both watched, to show one pick raises
        // each exactly once.
        country.SelectionChanged += e => fromBox.Add(e.Country);
        One.DetectCountryChange.CountryChanged += e => fromHub.Add(e.Country);
        Pick(country, "Canada");
        Assert.Equal(124, Assert.Single(fromBox).Code);
        // Assert.Same shows the box event, the hub event and the Country property all carry the
        // same instance.
        Assert.Same(fromBox[0], Assert.Single(fromHub));
        Assert.Same(fromBox[0], country.Country);
    }

    [Fact]
    public void RegionBoxListsOnlyThatCountrysRegions()
    {
        Pick(country, "Germany");
        // Germany is picked first so the count below shows its regions were replaced, not added
        // to.
        Pick(country, "Canada");
        Assert.Equal(13, region.Items.Count);
        Assert.All(region.Items.Cast<One.Region>(), r => Assert.Equal(124, r.CountryCode));
        One.Region alberta = region.Items.Cast<One.Region>().Single(r => r.Name == "Alberta");
        Assert.Equal(12409, alberta.RegionCode);
        Assert.DoesNotContain("Bavaria", Names(region));
        CheckLinkClearAndDispose(country, new One.CountryComboBoxControl(), region, () => region.CountryComboBox = country);
    }

    [Fact]
    public void PickingARegionListsItsCities()
    {
        var picked = new List<One.Region>();
        One.DetectRegionChange.RegionChanged += e => picked.Add(e.Region);
        Pick(country, "Canada");
        Pick(region, "Alberta");
        Assert.Equal("Alberta", Assert.Single(picked).Name);
        // Cities keep their listed order, so the arrays are compared in order.
        Assert.Equal(new[] { "Calgary", "Edmonton", "Lloydminster" }, Names(city));
        // Lloydminster is filed under both Saskatchewan and Alberta.
        Pick(region, "Saskatchewan");
        Assert.Equal(new[] { "Regina", "Saskatoon", "Lloydminster" }, Names(city));
        Pick(city, "Lloydminster");
        Assert.Equal("Lloydminster", city.Text);
        // A new country empties the city list and clears the shown text of both the region and the
        // city box.
        Pick(country, "Australia");
        Assert.Empty(city.Items);
        Assert.Equal("", city.Text);
        Assert.Equal("", region.Text);
        // A cleared region empties the list, and a disposed box no longer follows the picks.
        Pick(region, "Queensland");
        region.SelectedIndex = -1;
        Assert.Empty(city.Items);
        city.Dispose();
        Pick(region, "Queensland");
        Assert.Empty(city.Items);
    }

    [Fact]
    public void CountryRegionBoxesListRegionNames()
    {
        // Locals from the second library hide the fields of the same names.
        var country = new Two.CountryComboBoxControl();
        var region = new Two.RegionsComboBox();
        new Form().Controls.AddRange(new Control[] { country, region });
        Assert.Equal(10, country.Items.Count);
        var fromBox = new List<Two.Country>();
        var fromHub = new List<Two.Country>();
        country.SelectionChanged += e => fromBox.Add(e.Country);
        Two.DetectCountryChange.CountryChanged += e => fromHub.Add(e.Country);
        Pick(country, "Canada");
        Assert.Equal(124, Assert.Single(fromBox).Code);
        Assert.Same(fromBox[0], Assert.Single(fromHub));
        Assert.Same(fromBox[0], country.Country);
        Assert.Equal(13, region.Items.Count);
        Assert.Contains("Alberta", Names(region));
        // Monaco has no regions listed, so the region box is left empty.
        Pick(country, "Monaco");
        Assert.Empty(region.Items);
        CheckLinkClearAndDispose(country, new Two.CountryComboBoxControl(), region, () => region.CountryComboBox = country);
    }
}
