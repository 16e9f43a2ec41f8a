namespace CustomListViewPanel
{
    /// <summary>
    /// One component of a position row; PositionView builds the row from its concrete type.
    /// </summary>
    public interface IPositionComponent
    {
        int IndentationSize { get; set; }
    }
}
