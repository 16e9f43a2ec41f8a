/*
 * Describes one key-value row with a left indentation; Key and Value start as new objects rather
 * than null, and indentation starts at zero.
 */
namespace CustomListViewPanel
{
    public class UsuallPositionComponent : IPositionComponent
    {

        public PositionComponentItem Key { get; set; }
        public PositionComponentItem Value { get; set; }
        public int IndentationSize { get; set; }
        public UsuallPositionComponent()
        {
            Key = new PositionComponentItem();
            Value = new PositionComponentItem();
            IndentationSize = 0;
        }
    }
}
