namespace ProductLabel
{
    /// <summary>
    /// A text in the label template that is replaced by the value of a label data property.
    /// </summary>
    public class Marker
    {
        public string Text { get; set; }
        public string PropertyName { get; set; }
    }
}
