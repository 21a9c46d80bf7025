using System;
using System.Windows.Forms;
using System.Reflection;                // used to read embedded resources
using System.IO;
using System.ComponentModel;
using System.Drawing;

namespace CountryRegionControls
{
    /// <summary>
    /// This class holds the Country item
    /// Used in CountryComboBoxControl (which inherits from ComboBox)
    /// </summary>
    public class Country
    {
        private int iCountryCode;
        private string sCountryName;

        public Country() { }

        public Country(int Code, string Name)
        {
            iCountryCode = Code;
            sCountryName = Name;
        }

        public int Code
        {
            get { return iCountryCode; }
            set { iCountryCode = value; }
        }

        public string Name
        {
            get { return sCountryName; }
            set { sCountryName = value; }
        }

        /// <summary>
        /// ComboBox shows each item by its ToString, so this is the text the user sees in the list.
        /// </summary>
        public override string ToString()
        {
            return sCountryName;
        }
    }

    /// <summary>
    /// This class holds the event arguments for when the combobox
    /// has been changed
    /// </summary>
    public class CountryComboBoxEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the item selected at the time of the change, which can be null when nothing is
        /// selected.
        /// </summary>
        public Country Country;

        public CountryComboBoxEventArgs(Country Country)
        {
            this.Country = Country;
        }
    }

    /// <summary>
    /// This is the combobox control class
    /// </summary>
    public class CountryComboBoxControl : ComboBox
    {
        public CountryComboBoxControl()
        {
            InitializeComponent();
            this.SelectedValueChanged += new EventHandler(CountryComboBoxControl_SelectedValueChanged);
        }

        /// <summary>
        /// When the parent of this control has changed, one can assume that the 
        /// form has been loaded. This code fills the combobox with the list of countries
        /// </summary>
        /// <param name="e"></param>
        protected override void OnParentChanged(EventArgs e)
        {
            // Fills on every parent change, not just the first. The list is cleared inside
            // FillCountryList, so re-parenting reloads it rather than adding the countries twice.
            FillCountryList();
            base.OnParentChanged(e);
        }

        /// <summary>
        /// Code needed to make an event available for my control
        /// </summary>
        public event CountryComboBoxChangedDelegate SelectionChanged;

        /// <summary>
        /// This fires when item in the combobox has changed.
        /// It fires both the combobox (for backwards compatibility) and DetectCountryChange control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CountryComboBoxControl_SelectedValueChanged(object sender, EventArgs e)
        {
            if (SelectionChanged != null)
                SelectionChanged(new CountryComboBoxEventArgs((Country)this.SelectedItem));
            // DetectCountryChange is static, so every RegionsComboBox in the process reloads from
            // this selection, unless its CountryComboBox property links it to another box.
            DetectCountryChange.FireCountryChanged((Country)this.SelectedItem);
        }

        /// <summary>
        /// Returns the Country currently selected
        /// </summary>
        public Country Country
        {
            get { return (Country)this.SelectedItem; }
        }

        /// <summary>
        /// Populates the combobox from a CSV file embedded in this assembly
        /// </summary>
        private void FillCountryList()
        {
            Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();      // get the current assembly and get countries file
            // The resource name is the assembly's default namespace plus the file name. Renaming
            // either makes the lookup fail.
            System.IO.Stream file = thisExe.GetManifestResourceStream("CountryRegionControls.Countries.csv");

            // This code reads the embedded file one line at a time, split the two values
            // and then add it into the combobox
            string[] Split;
            Items.Clear();      // empty the combobox first
            using (StreamReader r = new StreamReader(file))
            {
                // Peek returns -1 at end of stream, so this reads every line, including a last
                // line with no newline.
                while (r.Peek() >= 0)
                {
                    string line = r.ReadLine();
                    Split = line.Split(',');
                    // Each line is expected as code,"name", e.g. 12,"Some Name" gives Code 12 and
                    // the name with its quotes removed. A line with a non-numeric code or no
                    // second field throws and is skipped by the catch. A comma inside a name cuts
                    // the name at that comma.
                    try { Items.Add(new Country(Convert.ToInt32(Split[0]), Split[1].Replace("\"", ""))); }
                    catch
                    {
                        // most likely on a double entry. Do nothing
                    }
                }
            }
        }


        // designer
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "CountryComboBoxControl";
            this.Size = new Size(200, 22);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// This combobox is used to get the regions/states of a country (also to be called subnation)
    /// </summary>
    public class RegionsComboBox : ComboBox
    {
        private CountryComboBoxControl ccbCountry;

        public RegionsComboBox()
        {
            InitializeComponent();
            // The static event keeps a reference to this control until Dispose removes the handler.
            DetectCountryChange.CountryChanged += new CountryChangedDelegate(DetectCountryChange_CountryChanged);
        }

        private void DetectCountryChange_CountryChanged(CountryChangedEventArgs e)
        {
            // A linked box follows only its own country box; a cleared country (null) matches no
            // code, so it empties the list.
            if (ccbCountry != null && e.Country != ccbCountry.Country) return;
            LoadRegionList(e.Country == null ? -1 : e.Country.Code);
        }

        /// <summary>
        /// Returns/Sets the combobox that this control is going to be populated from.
        /// This will link the two together.
        /// </summary>
        public CountryComboBoxControl CountryComboBox 
        {
            get { return ccbCountry; }
            // Only stores the reference. Region loading is driven by DetectCountryChange, which
            // skips the picks of other country boxes once this is set.
            set { ccbCountry = value; }
        }

         /// <summary>
        /// This has been replaced with DetectCountryChange_CountryChanged
        /// </summary>
        /// <param name="e"></param>
        private void ccbCountry_SelectionChanged(CountryComboBoxEventArgs e)
        {
            LoadRegionList(e.Country.Code);
        }

        /// <summary>
        /// Method to populate the combobox with the region list for the selected country
        /// </summary>
        /// <param name="CountryCode"></param>
        private void LoadRegionList(int CountryCode)
        {
            Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            System.IO.Stream file = thisExe.GetManifestResourceStream("CountryRegionControls.Regions.csv");

            // Clearing before the reload stops the previous country's regions from mixing with the
            // new ones.
            Items.Clear();

            // Set to empty because it will look wrong when changing countries
            this.Text = "";

            // Open and read the embedded regions CSV file
            string[] Split;
            using (StreamReader r = new StreamReader(file))
            {
                while (r.Peek() >= 0)
                {
                    string line = r.ReadLine();
                    Split = line.Split(',');
                    // Each line must start with a numeric country code. There is no catch here, so
                    // a line that fails to convert stops the load, and the regions read up to that
                    // point stay in the list. Only lines whose code matches the country are kept,
                    // so an unknown code leaves the list empty.
                    if(Convert.ToInt32(Split[0]) == CountryCode)
                        Items.Add(Split[1].Replace("\"", ""));
                }
            }
        }

        // designer
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            DetectCountryChange.CountryChanged -= new CountryChangedDelegate(DetectCountryChange_CountryChanged);
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.Name = "RegionsComboBox";
            this.Size = new Size(200, 22);

            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// This class holds the event arguments for when the combobox
    /// has been changed/changing countries
    /// </summary>
    public class CountryChangedEventArgs : EventArgs
    {
        public Country Country;

        public CountryChangedEventArgs(Country Country)
        {
            this.Country = Country;
        }
    }

    /// <summary>
    /// This static class allows for someone to hook in just to detect a country change
    /// </summary>
    public static class DetectCountryChange
    {
        public static event CountryChangedDelegate CountryChanged;
        public static void FireCountryChanged(Country Country)
        {
            // With no listeners attached, the change is silently dropped.
            if(CountryChanged !=null)
                CountryChanged(new CountryChangedEventArgs(Country));
        }
    }

    /// Delegate used to fire change events
    public delegate void CountryChangedDelegate(CountryChangedEventArgs e);
    public delegate void CountryComboBoxChangedDelegate(CountryComboBoxEventArgs e);
}
