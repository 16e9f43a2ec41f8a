/*
 * Describes a row of key-value component pairs with a left indentation, starting with an empty
 * pair dictionary and zero indentation.
 */
using System.Collections.Generic;

namespace CustomListViewPanel
{
    public class SpecificPositionComponent : IPositionComponent
    {
        public Dictionary<PositionComponentItem, PositionComponentItem> Items;
        public int IndentationSize { get; set; }
        public SpecificPositionComponent()
        {
            Items = new Dictionary<PositionComponentItem, PositionComponentItem>();
            IndentationSize = 0;
        }
    }

}
