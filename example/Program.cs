/*
 * Builds one window with five labelled combo boxes, three from CountryRegionCityControls and two
 * from CountryRegionControls, and runs it. Each Add call stacks a label and its box as one row
 * under the rows already placed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Example
{
    /// <summary>
    /// Puts the country, region and city boxes of both libraries on one form.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms needs the main thread in a single-threaded apartment before any form is
        /// created.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Form form = new Form();
            form.Text = "Country, region and city";
            form.ClientSize = new Size(340, 190);
            Add(form, "Country", new CountryRegionCityControls.CountryComboBoxControl());
            Add(form, "Region", new CountryRegionCityControls.RegionsComboBox());
            Add(form, "City", new CountryRegionCityControls.CitiesComboBox());
            Add(form, "Country (part 2)", new CountryRegionControls.CountryComboBoxControl());
            Add(form, "Region (part 2)", new CountryRegionControls.RegionsComboBox());
            Application.Run(form);
        }

        static void Add(Form form, string text, ComboBox box)
        {
            // Each earlier call added two controls, so Count / 2 is the number of rows already
            // placed; on the third call Count is 4 and top is 10 + 2 * 35 = 80.
            int top = 10 + form.Controls.Count / 2 * 35;
            form.Controls.Add(new Label { Text = text, Location = new Point(10, top + 3), Width = 110 });
            box.Location = new Point(125, top);
            form.Controls.Add(box);
        }
    }
}
