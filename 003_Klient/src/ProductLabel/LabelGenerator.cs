using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace ProductLabel
{
    /// <summary>
    /// Puts the label data into the template: each marker's text is replaced by the value of its
    /// property (prices with two decimals).
    /// </summary>
    public class LabelGenerator
    {
        private readonly List<Marker> _markers;

        public LabelGenerator(List<Marker> markers)
        {
            _markers = markers;
        }

        public void GetLabel(ILabelData labelData, ref string template)
        {
            foreach (Marker marker in _markers)
            {
                PropertyInfo property = typeof(ILabelData).GetProperty(marker.PropertyName);
                if (property == null)
                {
                    throw new ArgumentException("Nieznany znacznik etykiety: " + marker.PropertyName);
                }
                object value = property.GetValue(labelData, null);
                string text = value is decimal ? ((decimal)value).ToString("0.00", CultureInfo.InvariantCulture) : Convert.ToString(value);
                template = template.Replace(marker.Text, text);
            }
        }
    }
}
